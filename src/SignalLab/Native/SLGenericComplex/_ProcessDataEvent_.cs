using System;

using Ixvotix.SignalLab;

namespace Ixvotix.SignalLab.Native.SLGenericComplex
{
	public class _ProcessDataEvent_ : _DispatcherBase_
	{
		public _ProcessDataEvent_() : base( null )
		{
		}

		/// <summary>
		/// P1 is the handle of the native object, whose owner component becomes the sender. P2 is
		/// the handle of the native buffer, which the ComplexBuffer view holds from here on.
		/// </summary>
		public void Delegate( int P1, int P2 )
		{
			ComplexProcessDataEventArgs aArgs = new ComplexProcessDataEventArgs( new ComplexBuffer( true, P2 ) );

			mCallBack( mOwner, aArgs );
		}

		/// <summary>
		/// Only one delegate is stored; a later AddReff replaces the earlier callback. A live handle
		/// gives the owner component.
		/// </summary>
		public void AddReff( int aHandle, String aEventName, ComplexProcessDataEvent aDelegate )
		{
			mCallBack = aDelegate;
			TSLObject aObject = Vcl.Native.Access.Find<TSLObject>( aHandle );
			if ( aObject != null )
				mOwner = aObject.Owner;

			AddReffInt( aHandle, aEventName );
		}

		/// <summary>
		/// The registration is cleared only when the delegate is null.
		/// </summary>
		public void RemoveReff( int aHandle, String aEventName, ComplexProcessDataEvent aDelegate )
		{
			mCallBack = aDelegate;
			if ( aDelegate == null )
			{
				ClearReff( aHandle, aEventName );
			}
		}

		/// <summary>
		/// Re-registers only for a delegate with at least one target.
		/// </summary>
		public void CheckReff( int aHandle, String aEventName, ComplexProcessDataEvent aDelegate )
		{
			if ( aDelegate != null && aDelegate.GetInvocationList().GetLength(0) != 0 )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}

		protected ComplexProcessDataEvent mCallBack;
	}
}
