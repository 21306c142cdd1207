/*
 * Declares the handler signature for complex-value notifications.
 */
namespace Ixvotix
{
namespace SignalLab
{
public delegate void ComplexNotifyEvent( object Sender, ComplexNotifyEventArgs Args );
}
}
