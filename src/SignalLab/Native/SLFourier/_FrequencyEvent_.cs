/*
 * Bridges a native frequency callback to a managed FrequencyEvent delegate. Delegate wraps two of
 * the native arguments in FrequencyEventArgs and invokes the stored callback with the owner.
 * AddReff, RemoveReff and CheckReff set that callback and attach or clear the native hookup.
 */
using System;
using Ixvotix;

using System.Windows.Forms;
using Microsoft.VisualC;
using Vcl;

using Ixvotix.SignalLab.Native;

using Ixvotix.SignalLab;
		
namespace Ixvotix.SignalLab.Native.SLFourier
{
	public class _FrequencyEvent_ : _FrequencyEventBase_
	{
		public _FrequencyEvent_( Object aOwner ) : base( aOwner )
		{
		}
		#region override 
		public override void Delegate( int P1, double P2, double P3 )
		{
			// P1 is not passed on; P2 becomes Frequency and P3 becomes MaxFrequency.
			FrequencyEventArgs aArgs = new FrequencyEventArgs( P2, P3 );

			mCallBack( mOwner, aArgs );
		}
		#endregion 

		public void AddReff( int aHandle, String aEventName, FrequencyEvent aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );

		}
		
		public void RemoveReff( int aHandle, String aEventName, FrequencyEvent aDelegate )
		{
			// The callback is replaced even when it is not null, but the hookup is cleared only
			// when the new delegate is null.
			mCallBack = aDelegate;
			if ( aDelegate == null )
			{
				ClearReff( aHandle, aEventName ); 
			}
						
		}
		public void CheckReff( int aHandle, String aEventName, FrequencyEvent aDelegate )
		{
			// Only a non-null delegate is reattached, and the hookup is cleared before AddReff
			// adds it again.
			if ( aDelegate != null && aDelegate.GetInvocationList().GetLength(0) != 0 )
			{
				ClearReff( aHandle, aEventName ); 
				AddReff( aHandle, aEventName, aDelegate );
			}
		}

		protected FrequencyEvent mCallBack;
	}
}
