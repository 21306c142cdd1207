/*
 * Defines the handler signature for snapshot notifications: a sender plus an arguments object that
 * carries a buffer.
 */
namespace Ixvotix
{
namespace SignalLab
{
public delegate void SnapshotEvent( object Sender, SnapshotEventArgs Args );
}
}
