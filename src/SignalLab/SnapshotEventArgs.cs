/*
 * Carries the buffer delivered with a snapshot notification; the buffer is fixed at construction
 * and exposed read-only.
 */
namespace Ixvotix
{
namespace SignalLab
{
  public class SnapshotEventArgs : System.EventArgs 
	{
    private GenericBuffer _m_Buffer;

    public GenericBuffer Buffer
    {
      get { return _m_Buffer; }
    }

    public SnapshotEventArgs( GenericBuffer _a_Buffer )
    {
      _m_Buffer = _a_Buffer;
    }
	 
  }
}
}
