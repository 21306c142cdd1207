/*
 * Declares the handler signature for progress notifications.
 */
namespace Ixvotix
{
namespace SignalLab
{
public delegate void ProgressEvent(object Sender, ProgressEventArgs Args);
}
}
