namespace Ixvotix.SignalLab
{
  /// <summary>
  /// Carries the integer buffer that arrived at a GenericInt to its handlers.
  /// </summary>
  public class IntegerProcessDataEventArgs : System.EventArgs
  {
    private IntegerBuffer _m_Buffer;

    public IntegerBuffer Buffer
    {
      get { return _m_Buffer; }
    }

    public IntegerProcessDataEventArgs( IntegerBuffer _a_Buffer )
    {
      _m_Buffer = _a_Buffer;
    }
  }

  /// <summary>
  /// Carries the complex buffer that arrived at a GenericComplex to its handlers.
  /// </summary>
  public class ComplexProcessDataEventArgs : System.EventArgs
  {
    private ComplexBuffer _m_Buffer;

    public ComplexBuffer Buffer
    {
      get { return _m_Buffer; }
    }

    public ComplexProcessDataEventArgs( ComplexBuffer _a_Buffer )
    {
      _m_Buffer = _a_Buffer;
    }
  }

  /// <summary>
  /// Carries the empty integer buffer of BufferSize that a GenericIntGen handler fills; the
  /// filled buffer goes out of OutputPin.
  /// </summary>
  public class IntegerGenerateEventArgs : System.EventArgs
  {
    private IntegerBuffer _m_Buffer;

    public IntegerBuffer Buffer
    {
      get { return _m_Buffer; }
    }

    public IntegerGenerateEventArgs( IntegerBuffer _a_Buffer )
    {
      _m_Buffer = _a_Buffer;
    }
  }

  /// <summary>
  /// Carries the empty complex buffer of BufferSize that a GenericComplexGen handler fills; the
  /// filled buffer goes out of OutputPin.
  /// </summary>
  public class ComplexGenerateEventArgs : System.EventArgs
  {
    private ComplexBuffer _m_Buffer;

    public ComplexBuffer Buffer
    {
      get { return _m_Buffer; }
    }

    public ComplexGenerateEventArgs( ComplexBuffer _a_Buffer )
    {
      _m_Buffer = _a_Buffer;
    }
  }

  public delegate void IntegerProcessDataEvent( object Sender, IntegerProcessDataEventArgs Args );

  public delegate void ComplexProcessDataEvent( object Sender, ComplexProcessDataEventArgs Args );

  public delegate void IntegerGenerateEvent( object Sender, IntegerGenerateEventArgs Args );

  public delegate void ComplexGenerateEvent( object Sender, ComplexGenerateEventArgs Args );
}
