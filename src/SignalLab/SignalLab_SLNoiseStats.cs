/*
 * Adapts native event callbacks for the noise statistics component into managed events. Each
 * adapter turns the raw integer arguments into result wrapper objects inside an EventArgs object.
 * It then invokes the stored managed delegate with the owner as the sender. For the bin-mask
 * opportunity event, the handler's choice in EnableBinMask is copied back into the native ref
 * parameter. AddReff, RemoveReff and CheckReff keep the stored delegate and the native
 * registration in step.
 */
using System;
using System.Design;
using System.Windows.Forms;

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// EnableBinMask starts at the value the native caller supplied, and a handler may change it.
	/// </summary>
	public class	BinMaskOpportunityEventArgs : EventArgs
	{
		HarmonicBinResults _m_Harmonics;
		private bool _m_EnableBinMask;

		public HarmonicBinResults	Harmonics { get{ return _m_Harmonics; } }
		public bool	EnableBinMask
		{
			get
			{
				return _m_EnableBinMask;
			}

			set
			{
				_m_EnableBinMask = value;
			}
		}

		public BinMaskOpportunityEventArgs( HarmonicBinResults _a_Harmonics, bool _a_EnableBinMask )
		{
			_m_Harmonics = _a_Harmonics;
			_m_EnableBinMask = _a_EnableBinMask;
		}
	}

	public class	NoiseStatsNotifyEventArgs : EventArgs
	{
		NoiseStatResults _m_Stats;

		public NoiseStatResults	Stats { get{ return _m_Stats; } }

		public NoiseStatsNotifyEventArgs( NoiseStatResults _a_Stats )
		{
			_m_Stats = _a_Stats;
		}
	}
}
namespace Ixvotix.SignalLab.Native.SLNoiseStats
{
	public class _BinMaskOpportunityEvent_ : _BinMaskOpportunityEventBase_
	{
		protected BinMaskOpportunityEvent mCallBack;

		public _BinMaskOpportunityEvent_( object aOwner ) : base( aOwner )
		{
		}

		public override void	Delegate( int P1, int P2, ref bool P3 ) 
		{
			// P2 is wrapped as the harmonic results, and P3 seeds EnableBinMask.
			BinMaskOpportunityEventArgs aSLEventArgs = new BinMaskOpportunityEventArgs( new HarmonicBinResults( P2 ), P3 );
			mCallBack( mOwner, aSLEventArgs );
			// Copied back through the ref parameter so the native caller sees the handler's
			// decision.
			P3 = aSLEventArgs.EnableBinMask;
		}	

		public void	AddReff( int aHandle, string aEventName, BinMaskOpportunityEvent aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		public void	RemoveReff( int aHandle, string aEventName, BinMaskOpportunityEvent aDelegate )
		{
			// Stores the remaining delegate chain; the native registration is removed only when no
			// handler is left.
			mCallBack = aDelegate;
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
		}

		public void	CheckReff( int aHandle, string aEventName, BinMaskOpportunityEvent aDelegate )
		{
			// Re-registers only a non-empty delegate: it clears first so AddReff does not register
			// twice.
			if( aDelegate != null && ( aDelegate.GetInvocationList().GetLength(0) != 0 ) )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}

	public class	_NoiseStatsNotifyEvent_ : _NoiseStatsNotifyEventBase_
	{
		protected NoiseStatsNotifyEvent mCallBack;

		public _NoiseStatsNotifyEvent_( object aOwner ) : base( aOwner )
		{
		}

		public override void	Delegate( int P1, int P2 ) 
		{
			// P2 is wrapped as the noise statistics passed to the handler.
			NoiseStatsNotifyEventArgs aSLEventArgs = new NoiseStatsNotifyEventArgs( new NoiseStatResults( P2 ) );
			mCallBack( mOwner, aSLEventArgs );
		}	

		public void	AddReff( int aHandle, string aEventName, NoiseStatsNotifyEvent aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		public void	RemoveReff( int aHandle, string aEventName, NoiseStatsNotifyEvent aDelegate )
		{
			mCallBack = aDelegate;
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
		}

		public void	CheckReff( int aHandle, string aEventName, NoiseStatsNotifyEvent aDelegate )
		{
			if( aDelegate != null && ( aDelegate.GetInvocationList().GetLength(0) != 0 ) )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}
}
