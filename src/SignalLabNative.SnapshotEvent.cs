/*
 * Bridges a native event to a managed SnapshotEvent delegate. Registration stores the delegate and
 * hooks the named event on a handle. Each native callback wraps its second argument in a new
 * GenericBuffer and invokes the stored delegate with the owner as sender.
 */
using System;

namespace Ixvotix
{
namespace SignalLab
{
namespace Native
{
namespace SLSnapshot
{
	public class _SnapshotEvent_ : _SnapshotEventBase_
	{
			protected Ixvotix.SignalLab.SnapshotEvent mCallBack;

			public _SnapshotEvent_(Object  aOwner):base( aOwner)
			{
			}

      /// <summary>
      /// P1 is not used; only P2 reaches the arguments, through a GenericBuffer constructed with
      /// true.
      /// </summary>
      public override void Delegate( int P1, int P2 ) {
        Ixvotix.SignalLab.SnapshotEventArgs EventParams = new Ixvotix.SignalLab.SnapshotEventArgs( new GenericBuffer( true, P2 ) );
        mCallBack( mOwner, EventParams );
      }
      
      public void AddReff( int aHandle, string aEventName, Ixvotix.SignalLab.SnapshotEvent aDelegate )
			{
				 mCallBack = aDelegate;
				 AddReffInt( aHandle, aEventName );
    }

      /// <summary>
      /// The stored delegate is replaced either way, but the native hook is cleared only when the
      /// new delegate is null.
      /// </summary>
      public void RemoveReff( int aHandle, string aEventName, Ixvotix.SignalLab.SnapshotEvent aDelegate )
			{
				  mCallBack = aDelegate;
				  if( aDelegate == null )
            ClearReff( aHandle, aEventName );
      }
      
      public void CheckReff( int aHandle, string aEventName, Ixvotix.SignalLab.SnapshotEvent aDelegate )
			{
				  // Re-hooks by clearing and then adding, so a non-empty delegate ends with a
				  // fresh registration.
				  if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
          {
            ClearReff( aHandle, aEventName );
				    AddReff( aHandle, aEventName, aDelegate );
          }
      }
	}
}
}
}
}
