namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Shared by the event dispatchers: AddReffInt puts the dispatcher in the native event slot
    /// (nothing while the handle is 0; CheckReff binds it later) and ClearReff empties the slot.
    /// </summary>
    public class _DispatcherBase_
    {
        protected object mOwner;

        public _DispatcherBase_( object aOwner )
        {
            mOwner = aOwner;
        }

        protected void AddReffInt( int aHandle, string aEventName )
        {
            TSLObject AObject = Vcl.Native.Access.Find<TSLObject>( aHandle );
            if( AObject != null )
                AObject.SetEvent( aEventName, this );
        }

        public void ClearReff( int aHandle, string aEventName )
        {
            TSLObject AObject = Vcl.Native.Access.Find<TSLObject>( aHandle );
            if( AObject != null )
                AObject.ClearEvent( aEventName );
        }
    }
}
