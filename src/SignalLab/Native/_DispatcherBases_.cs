namespace Ixvotix.SignalLab.Native
{
	/// <summary>
	/// Native event "OnProgress" style: P1 the handle, P2 the position, P3 the total.
	/// </summary>
	public abstract class _ProgressEventBase_ : _DispatcherBase_
	{
		public _ProgressEventBase_( object aOwner ) : base( aOwner )
		{
		}

		public abstract void Delegate( int P1, long P2, long P3 );
	}

	/// <summary>
	/// Plain notification: P1 the handle.
	/// </summary>
	public abstract class _EventHandlerBase_ : _DispatcherBase_
	{
		public _EventHandlerBase_( object aOwner ) : base( aOwner )
		{
		}

		public abstract void Delegate( int P1 );
	}

	/// <summary>
	/// Error: P2 the message, P3 the error code, P4 Handled (written back by the dispatcher).
	/// </summary>
	public abstract class _ErrorEventBase_ : _DispatcherBase_
	{
		public _ErrorEventBase_( object aOwner ) : base( aOwner )
		{
		}

		public abstract void Delegate( int P1, string P2, int P3, ref bool P4 );
	}

	/// <summary>
	/// One real value: P2.
	/// </summary>
	public abstract class _RealNotifyEventBase_ : _DispatcherBase_
	{
		public _RealNotifyEventBase_( object aOwner ) : base( aOwner )
		{
		}

		public abstract void Delegate( int P1, double P2 );
	}

	/// <summary>
	/// Frequency result: P2 the frequency, P3 the highest frequency covered.
	/// </summary>
	public abstract class _FrequencyEventBase_ : _DispatcherBase_
	{
		public _FrequencyEventBase_( object aOwner ) : base( aOwner )
		{
		}

		public abstract void Delegate( int P1, double P2, double P3 );
	}

	/// <summary>
	/// Complex value: P2 real, P3 imaginary, P4 magnitude.
	/// </summary>
	public abstract class _ComplexNotifyEventBase_ : _DispatcherBase_
	{
		public _ComplexNotifyEventBase_( object aOwner ) : base( aOwner )
		{
		}

		public abstract void Delegate( int P1, double P2, double P3, double P4 );
	}

	/// <summary>
	/// Snapshot: P2 the handle of the native buffer taken.
	/// </summary>
	public abstract class _SnapshotEventBase_ : _DispatcherBase_
	{
		public _SnapshotEventBase_( object aOwner ) : base( aOwner )
		{
		}

		public abstract void Delegate( int P1, int P2 );
	}

	/// <summary>
	/// Bin mask opportunity: P2 the handle of the results, P3 written back by the dispatcher.
	/// </summary>
	public abstract class _BinMaskOpportunityEventBase_ : _DispatcherBase_
	{
		public _BinMaskOpportunityEventBase_( object aOwner ) : base( aOwner )
		{
		}

		public abstract void Delegate( int P1, int P2, ref bool P3 );
	}

	/// <summary>
	/// Noise statistics: P2 the handle of the results.
	/// </summary>
	public abstract class _NoiseStatsNotifyEventBase_ : _DispatcherBase_
	{
		public _NoiseStatsNotifyEventBase_( object aOwner ) : base( aOwner )
		{
		}

		public abstract void Delegate( int P1, int P2 );
	}
}
