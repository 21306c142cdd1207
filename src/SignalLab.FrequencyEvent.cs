/*
 * Declares the handler signature for frequency notifications.
 */
namespace Ixvotix
{
namespace SignalLab
{
public delegate void FrequencyEvent( object Sender, FrequencyEventArgs Args );
}
}
