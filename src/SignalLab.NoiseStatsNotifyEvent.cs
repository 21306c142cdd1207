/*
 * Declares the handler signature for noise-statistics notifications.
 */
namespace Ixvotix
{
namespace SignalLab
{
public delegate void NoiseStatsNotifyEvent(object Sender, NoiseStatsNotifyEventArgs Args);
}
}
