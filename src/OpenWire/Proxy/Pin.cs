using System;
using Ixvotix.SignalLab.Native;

namespace OpenWire.Proxy
{
    /// <summary>
    /// Stands for the pin Name of a component and finds the native pin through the component's
    /// handle each time it is used, so two proxies of one name are the same pin.
    /// </summary>
    public class Pin : IDisposable
    {
        protected readonly Vcl.IVclContainer fOwner;
        protected readonly string fName;
        readonly int fIndex;

        public Pin( Vcl.IVclContainer owner, string name ) : this( owner, name, -1 )
        {
        }

        /// <summary>
        /// The new proxy takes over the connections of other.
        /// </summary>
        public Pin( Vcl.IVclContainer owner, string name, Pin other ) : this( owner, name )
        {
            TakeOver( other );
        }

        internal void TakeOver( Pin other )
        {
            TSLPin AOther = ( other == null ) ? null : other.Native;
            TSLPin ANative = Native;
            if( AOther == null || ANative == null || AOther == ANative )
                return;

            foreach( TSLPin ALink in AOther.Links )
            {
                AOther.Disconnect( ALink );
                ANative.Connect( ALink );
            }
        }

        protected Pin( Vcl.IVclContainer owner, string name, int index )
        {
            fOwner = owner;
            fName = name;
            fIndex = index;
        }

        protected TSLPin Native
        {
            get
            {
                TSLObject AObject = Vcl.Native.Access.Find<TSLObject>( fOwner.Get_Own_Handle() );
                if( AObject == null )
                    return null;

                if( fIndex < 0 )
                    return AObject.GetPin( fName );

                TSLPinList AList = AObject.GetPinList( fName );
                return ( fIndex < AList.Count ) ? AList[ fIndex ] : null;
            }
        }

        TSLPin Required
        {
            get
            {
                TSLPin ANative = Native;
                if( ANative == null )
                    throw new InvalidOperationException( "Pin " + fName + " has no native object" );

                return ANative;
            }
        }

        /// <summary>
        /// Joins this pin with another: data sent by either reaches the other when it receives.
        /// </summary>
        public void Connect( Pin other )
        {
            Required.Connect( other.Required );
        }

        public void Disconnect( Pin other )
        {
            Required.Disconnect( other.Required );
        }

        public bool IsConnected
        {
            get
            {
                TSLPin ANative = Native;
                return ANative != null && ANative.IsConnected;
            }
        }

        public static void OWPinRegister( Pin APin )
        {
            if( APin != null )
                APin.OWPinRegister();
        }

        public static void OWPinDeleted( Pin APin )
        {
            if( APin != null )
                APin.OWPinDeleted();
        }

        public static void OWPinRegister( PinListOwner APins )
        {
        }

        public static void OWPinDeleted( PinListOwner APins )
        {
            if( APins != null )
                for( int I = 0; I < APins.Count; ++I )
                    APins[ I ].OWPinDeleted();
        }

        /// <summary>
        /// The native pin is made with its object; nothing more is needed to register it.
        /// </summary>
        public void OWPinRegister()
        {
        }

        /// <summary>
        /// A deleted pin leaves every connection it had.
        /// </summary>
        public void OWPinDeleted()
        {
            TSLPin ANative = Native;
            if( ANative != null )
                ANative.DisconnectAll();
        }

        public void Dispose()
        {
        }
    }

    public class SourcePin : Pin
    {
        public SourcePin( Vcl.IVclContainer owner, string name ) : base( owner, name )
        {
        }

        public SourcePin( Vcl.IVclContainer owner, string name, SourcePin other ) : base( owner, name, other )
        {
        }
    }

    public class SinkPin : Pin
    {
        public SinkPin( Vcl.IVclContainer owner, string name ) : base( owner, name )
        {
        }

        public SinkPin( Vcl.IVclContainer owner, string name, SinkPin other ) : base( owner, name, other )
        {
        }

        internal SinkPin( Vcl.IVclContainer owner, string name, int index ) : base( owner, name, index )
        {
        }
    }

    /// <summary>
    /// A pin that both receives a value and sends one.
    /// </summary>
    public class StatePin : Pin
    {
        public StatePin( Vcl.IVclContainer owner, string name ) : base( owner, name )
        {
        }

        public StatePin( Vcl.IVclContainer owner, string name, StatePin other ) : base( owner, name, other )
        {
        }
    }

    /// <summary>
    /// A list of sink pins (two by default) reached by index; Count adds or removes pins.
    /// </summary>
    public class PinListOwner : IDisposable
    {
        readonly Vcl.IVclContainer fOwner;
        readonly string fName;

        public PinListOwner( Vcl.IVclContainer owner, string name )
        {
            fOwner = owner;
            fName = name;
        }

        /// <summary>
        /// The pins of other move over with their connections.
        /// </summary>
        public PinListOwner( Vcl.IVclContainer owner, string name, PinListOwner other ) : this( owner, name )
        {
            if( other == null || other.Native == null || Native == null || other.Native == Native )
                return;

            Count = other.Count;
            for( int I = 0; I < Count; ++I )
                new SinkPin( owner, name, I ).TakeOver( other[ I ] );
        }

        TSLPinList Native
        {
            get
            {
                TSLObject AObject = Vcl.Native.Access.Find<TSLObject>( fOwner.Get_Own_Handle() );
                return ( AObject == null ) ? null : AObject.GetPinList( fName );
            }
        }

        public SinkPin this[ int index ]
        {
            get
            {
                if( index < 0 || index >= Count )
                    throw new ArgumentOutOfRangeException( "index" );

                return new SinkPin( fOwner, fName, index );
            }
        }

        public int Count
        {
            get
            {
                TSLPinList ANative = Native;
                return ( ANative == null ) ? 0 : ANative.Count;
            }
            set { Native.Count = value; }
        }

        public void Dispose()
        {
        }
    }
}
