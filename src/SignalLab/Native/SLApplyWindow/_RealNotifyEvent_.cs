/*
 * Turns native real-valued notifications into .NET RealNotifyEvent calls, passing the owner and
 * the double wrapped in RealNotifyEventArgs. AddReff, RemoveReff and CheckReff keep the stored
 * callback and its registration in step with the owner's handler list.
 */
using System;
using System.Windows.Forms;

using Vcl.Native;

using Ixvotix.SignalLab;

namespace Ixvotix.SignalLab.Native.SLApplyWindow
{
	public class _RealNotifyEvent_ : _RealNotifyEventBase_
	{
		public _RealNotifyEvent_( object aOwner ) : base( aOwner )
		{
		}
	
		protected Ixvotix.SignalLab.RealNotifyEvent mCallBack;
		
		/// <summary>
		/// Only P2 reaches the handler. mCallBack is whatever AddReff or RemoveReff last stored.
		/// </summary>
		public override void	Delegate( int P1, double P2 )
		{
			Ixvotix.SignalLab.RealNotifyEventArgs	aArgs = new Ixvotix.SignalLab.RealNotifyEventArgs( P2 );
			mCallBack( mOwner, aArgs );
		}
		
		public void AddReff( int aHandle, string aEventName, Ixvotix.SignalLab.RealNotifyEvent aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}
		
		public void RemoveReff( int aHandle, string aEventName, Ixvotix.SignalLab.RealNotifyEvent aDelegate )
		{
			mCallBack = aDelegate;
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
		}

		/// <summary>
		/// When handlers are present, the registration is cleared and re-added under aHandle.
		/// </summary>
		public void CheckReff( int aHandle, string aEventName, Ixvotix.SignalLab.RealNotifyEvent aDelegate )
		{
			if( ( aDelegate != null ) && (aDelegate.GetInvocationList().GetLength(0) != 0 ) )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}

	}
}
