using System;
using System.Collections.Generic;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Base of every native object: its handle in the Vcl.Native.Access table, its pins and its
    /// event slots. Settings are plain C# properties under the names the wrappers pass to Access.
    /// </summary>
    public class TSLObject
    {
        static readonly Dictionary<string, Func<TSLObject>> fClasses = new Dictionary<string, Func<TSLObject>>();

        readonly Dictionary<string, TSLPin> fPins = new Dictionary<string, TSLPin>();
        readonly Dictionary<string, TSLPinList> fPinLists = new Dictionary<string, TSLPinList>();
        readonly Dictionary<string, object> fEvents = new Dictionary<string, object>();
        int fHandle;

        /// <summary>
        /// The component that opened this object, for dispatchers made without an owner (those of
        /// the Generic components) to pass as the sender.
        /// </summary>
        public object Owner;

        /// <summary>
        /// Taken on first use, so buffers and other objects that never cross to the managed side
        /// stay out of the table.
        /// </summary>
        public int Handle
        {
            get
            {
                if( fHandle == 0 )
                    fHandle = Vcl.Native.Access.Register( this );

                return fHandle;
            }
        }

        /// <summary>
        /// Registers a native class under the name(s) the wrappers open it by.
        /// </summary>
        protected static void RegisterClass<T>( params string[] ANames ) where T : TSLObject, new()
        {
            lock( fClasses )
                foreach( string AName in ANames )
                    fClasses[ AName ] = () => new T();
        }

        public static TSLObject Create( string AClassName )
        {
            Func<TSLObject> ACreate;
            lock( fClasses )
                if( !fClasses.TryGetValue( AClassName, out ACreate ) )
                    throw new ArgumentException( "No native class " + AClassName );

            return ACreate();
        }

        public static void Destroy( int AHandle )
        {
            TSLObject AObject = Vcl.Native.Access.Find<TSLObject>( AHandle );
            if( AObject != null )
                AObject.Destroy();
        }

        /// <summary>
        /// The object behind a handle, for the static accessors the wrappers call.
        /// </summary>
        public static T Get<T>( int AHandle ) where T : TSLObject
        {
            T AObject = Vcl.Native.Access.Find<T>( AHandle );
            if( AObject == null )
                throw new InvalidOperationException( "No " + typeof( T ).Name + " behind handle " + AHandle );

            return AObject;
        }

        /// <summary>
        /// Unlinks the pins and leaves the handle table. Overrides release files and such first.
        /// </summary>
        public virtual void Destroy()
        {
            foreach( TSLPin APin in fPins.Values )
                APin.DisconnectAll();

            foreach( TSLPinList AList in fPinLists.Values )
                AList.Count = 0;

            fEvents.Clear();
            if( fHandle != 0 )
                Vcl.Native.Access.Unregister( fHandle );

            fHandle = 0;
        }

        /// <summary>
        /// Copies the values of another object of the same class into the one behind AHandle (a
        /// child property assigned from another component's); either handle may be 0.
        /// </summary>
        public static void Assign( int AHandle, int ASourceHandle )
        {
            TSLObject AObject = Vcl.Native.Access.Find<TSLObject>( AHandle );
            TSLObject ASource = Vcl.Native.Access.Find<TSLObject>( ASourceHandle );
            if( AObject != null && ASource != null && AObject != ASource )
                AObject.Assign( ASource );
        }

        /// <summary>
        /// Objects with values of their own override this to copy them from ASource.
        /// </summary>
        protected virtual void Assign( TSLObject ASource )
        {
        }

        #region Pins
        protected TSLPin AddSource( string AName )
        {
            return fPins[ AName ] = new TSLPin( null );
        }

        /// <summary>
        /// A sink (or state) pin that takes data of type T; data of any other kind is ignored.
        /// </summary>
        protected TSLPin AddSink<T>( string AName, Action<T> AReceive )
        {
            return fPins[ AName ] = new TSLPin( AData => { if( AData is T ) AReceive( (T)AData ); } );
        }

        protected TSLPinList AddSinkList( string AName, int ACount, Action<int, object> AReceive )
        {
            TSLPinList AList = new TSLPinList( AReceive );
            AList.Count = ACount;
            return fPinLists[ AName ] = AList;
        }

        public TSLPin GetPin( string AName )
        {
            TSLPin APin;
            fPins.TryGetValue( AName, out APin );
            return APin;
        }

        public TSLPinList GetPinList( string AName )
        {
            TSLPinList AList;
            fPinLists.TryGetValue( AName, out AList );
            return AList;
        }

        protected void Send( string APinName, object AData )
        {
            fPins[ APinName ].Send( AData );
        }
        #endregion

        #region Events
        public void SetEvent( string AEventName, object ADispatcher )
        {
            fEvents[ AEventName ] = ADispatcher;
        }

        public void ClearEvent( string AEventName )
        {
            fEvents.Remove( AEventName );
        }

        /// <summary>
        /// The dispatcher bound to an event slot, or null while the slot is empty.
        /// </summary>
        protected T GetEvent<T>( string AEventName ) where T : class
        {
            object ADispatcher;
            fEvents.TryGetValue( AEventName, out ADispatcher );
            return ADispatcher as T;
        }
        #endregion
    }

    /// <summary>
    /// A native pin. Data sent from it reaches every linked pin that receives; a pin that both
    /// receives and sends is a state pin.
    /// </summary>
    public class TSLPin
    {
        readonly List<TSLPin> fLinks = new List<TSLPin>();
        readonly Action<object> fReceive;

        public TSLPin( Action<object> AReceive )
        {
            fReceive = AReceive;
        }

        public bool IsConnected
        {
            get { return fLinks.Count > 0; }
        }

        public TSLPin[] Links
        {
            get { return fLinks.ToArray(); }
        }

        public void Send( object AData )
        {
            foreach( TSLPin ALink in fLinks.ToArray() )
                if( ALink.fReceive != null )
                    ALink.fReceive( AData );
        }

        public void Connect( TSLPin AOther )
        {
            if( AOther == this || fLinks.Contains( AOther ) )
                return;

            fLinks.Add( AOther );
            AOther.fLinks.Add( this );
        }

        public void Disconnect( TSLPin AOther )
        {
            fLinks.Remove( AOther );
            AOther.fLinks.Remove( this );
        }

        public void DisconnectAll()
        {
            foreach( TSLPin ALink in fLinks.ToArray() )
                Disconnect( ALink );
        }
    }

    /// <summary>
    /// A list of sink pins (InputPins); each reports its index with the data it receives.
    /// </summary>
    public class TSLPinList
    {
        readonly List<TSLPin> fPins = new List<TSLPin>();
        readonly Action<int, object> fReceive;

        public TSLPinList( Action<int, object> AReceive )
        {
            fReceive = AReceive;
        }

        public TSLPin this[ int AIndex ]
        {
            get { return fPins[ AIndex ]; }
        }

        public int Count
        {
            get { return fPins.Count; }
            set
            {
                while( fPins.Count > value )
                {
                    fPins[ fPins.Count - 1 ].DisconnectAll();
                    fPins.RemoveAt( fPins.Count - 1 );
                }

                while( fPins.Count < value )
                {
                    int AIndex = fPins.Count;
                    fPins.Add( new TSLPin( AData => fReceive( AIndex, AData ) ) );
                }
            }
        }
    }

    /// <summary>
    /// A buffer of samples of one kind (double, Complex or int) with its sample rate.
    /// </summary>
    public class TSLBuffer<T> : TSLObject
    {
        public T[] Data;
        public double SampleRate;

        public TSLBuffer( T[] AData, double ASampleRate )
        {
            Data = AData;
            SampleRate = ASampleRate;
        }
    }

    /// <summary>
    /// Joins the inputs of a multi-input component: once every connected input has delivered a
    /// buffer since the last output, the buffers are handed on together, by input index, with
    /// null where an input is not connected.
    /// </summary>
    public class TSLJoin<T>
    {
        readonly Func<TSLPin[]> fInputs;
        readonly Action<TSLBuffer<T>[]> fOutput;
        TSLBuffer<T>[] fReceived = new TSLBuffer<T>[ 0 ];

        public TSLJoin( Func<TSLPin[]> AInputs, Action<TSLBuffer<T>[]> AOutput )
        {
            fInputs = AInputs;
            fOutput = AOutput;
        }

        public void Receive( int AIndex, object AData )
        {
            TSLBuffer<T> ABuffer = AData as TSLBuffer<T>;
            if( ABuffer == null )
                return;

            TSLPin[] AInputs = fInputs();
            if( fReceived.Length != AInputs.Length )
                Array.Resize( ref fReceived, AInputs.Length );

            fReceived[ AIndex ] = ABuffer;
            for( int I = 0; I < AInputs.Length; ++I )
                if( AInputs[ I ].IsConnected && fReceived[ I ] == null )
                    return;

            TSLBuffer<T>[] AReady = fReceived;
            fReceived = new TSLBuffer<T>[ AInputs.Length ];
            fOutput( AReady );
        }

        /// <summary>
        /// The length every output has: the shortest of the joined buffers.
        /// </summary>
        public static int MinLength( TSLBuffer<T>[] ABuffers )
        {
            int ALength = int.MaxValue;
            foreach( TSLBuffer<T> ABuffer in ABuffers )
                if( ABuffer != null )
                    ALength = Math.Min( ALength, ABuffer.Data.Length );

            return ALength;
        }
    }
}
