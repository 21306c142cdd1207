using System;

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Handler signature for events that pass ErrorEventArgs data.
	/// </summary>
	public delegate void ErrorEvent( object Sender, ErrorEventArgs Args );

	/// <summary>
	/// Handler signature for events that pass RealNotifyEventArgs data.
	/// </summary>
	public delegate void RealNotifyEvent( object Sender, RealNotifyEventArgs Args );

	/// <summary>
	/// Event data for progress: Position is how far the work got, Total how far it goes (0 when
	/// there is no end).
	/// </summary>
	public class ProgressEventArgs : EventArgs
	{
		public long Position
		{
			get
			{
				return _m_Position;
			}
		}

		public long Total
		{
			get
			{
				return _m_Total;
			}
		}

		public ProgressEventArgs( long _a_Position, long _a_Total )
		{
			_m_Position = _a_Position;
			_m_Total = _a_Total;
		}

		long _m_Position;
		long _m_Total;
	}

	/// <summary>
	/// Event data for an error. A handler may set Handled; the dispatcher writes it back to the
	/// native side.
	/// </summary>
	public class ErrorEventArgs : EventArgs
	{
		public string Message
		{
			get
			{
				return _m_Message;
			}
		}

		public int ErrorCode
		{
			get
			{
				return _m_ErrorCode;
			}
		}

		public bool Handled
		{
			get
			{
				return _m_Handled;
			}
			set
			{
				_m_Handled = value;
			}
		}

		public ErrorEventArgs( string _a_Message, int _a_ErrorCode, bool _a_Handled )
		{
			_m_Message = _a_Message;
			_m_ErrorCode = _a_ErrorCode;
			_m_Handled = _a_Handled;
		}

		string _m_Message;
		int _m_ErrorCode;
		bool _m_Handled;
	}

	/// <summary>
	/// Event data carrying one real value.
	/// </summary>
	public class RealNotifyEventArgs : EventArgs
	{
		public double Value
		{
			get
			{
				return _m_Value;
			}
		}

		public RealNotifyEventArgs( double _a_Value )
		{
			_m_Value = _a_Value;
		}

		double _m_Value;
	}
}
