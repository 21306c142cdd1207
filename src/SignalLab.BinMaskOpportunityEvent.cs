/*
 * Declares the handler signature for bin-mask opportunity notifications.
 */
namespace Ixvotix
{
namespace SignalLab
{
public delegate void BinMaskOpportunityEvent( object Sender, BinMaskOpportunityEventArgs Args );
}
}
