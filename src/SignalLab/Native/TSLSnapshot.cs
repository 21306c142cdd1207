using System;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Snapshot: passes everything from InputPin to OutputPin and keeps the last SnapShotSize
    /// samples of the buffers that went through; TakeSnapshot, or any data on SnapshotPin (the
    /// clock), raises OnSnapshot with a copy of them.
    /// </summary>
    public class TSLSnapshot : TSLObject
    {
        TSLObject fKept;

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLSnapshot>( "TSLSnapshot" );
        }

        /// <summary>
        /// Samples kept for the snapshot; 1024 by default.
        /// </summary>
        public int SnapShotSize { get; set; } = 1024;

        public TSLSnapshot()
        {
            AddSource( "OutputPin" );
            AddSink<object>( "InputPin", Receive );
            AddSink<object>( "SnapshotPin", AClock => TakeSnapshot() );
        }

        void Receive( object AData )
        {
            if( AData is TSLBuffer<double> AReal )
                Keep( AReal );

            else if( AData is TSLBuffer<Complex> AComplex )
                Keep( AComplex );

            else if( AData is TSLBuffer<int> AInteger )
                Keep( AInteger );

            Send( "OutputPin", AData );
        }

        /// <summary>
        /// The kept samples become the last SnapShotSize of the old ones followed by the new ones;
        /// a buffer of another kind starts over.
        /// </summary>
        void Keep<T>( TSLBuffer<T> ABuffer )
        {
            T[] AOld = ( fKept is TSLBuffer<T> AKept ) ? AKept.Data : new T[ 0 ];
            int ACount = Math.Min( Math.Max( SnapShotSize, 0 ), AOld.Length + ABuffer.Data.Length );
            int AFromNew = Math.Min( ACount, ABuffer.Data.Length );
            T[] AData = new T[ ACount ];
            Array.Copy( AOld, AOld.Length - ( ACount - AFromNew ), AData, 0, ACount - AFromNew );
            Array.Copy( ABuffer.Data, ABuffer.Data.Length - AFromNew, AData, ACount - AFromNew, AFromNew );
            fKept = new TSLBuffer<T>( AData, ABuffer.SampleRate );
        }

        static TSLObject Copy<T>( TSLBuffer<T> ABuffer )
        {
            return new TSLBuffer<T>( (T[])ABuffer.Data.Clone(), ABuffer.SampleRate );
        }

        /// <summary>
        /// Raises OnSnapshot with a copy of the kept samples (so a handler may change it); nothing
        /// happens before any buffer went through.
        /// </summary>
        public static void TakeSnapshot( int AHandle )
        {
            Get<TSLSnapshot>( AHandle ).TakeSnapshot();
        }

        void TakeSnapshot()
        {
            _SnapshotEventBase_ AEvent = GetEvent<_SnapshotEventBase_>( "OnSnapshot" );
            if( AEvent == null || fKept == null )
                return;

            TSLObject ABuffer;
            if( fKept is TSLBuffer<double> AReal )
                ABuffer = Copy( AReal );

            else if( fKept is TSLBuffer<Complex> AComplex )
                ABuffer = Copy( AComplex );

            else
                ABuffer = Copy( (TSLBuffer<int>)fKept );

            AEvent.Delegate( Handle, ABuffer.Handle );
            ABuffer.Destroy();
        }
    }
}
