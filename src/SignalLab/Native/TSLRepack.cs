using System;
using System.Collections.Generic;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Repack: regroups the incoming samples into buffers of exactly BufferSize, keeping the rest
    /// for the next buffer; a buffer of another kind drops what was kept of the previous kind.
    /// </summary>
    public class TSLRepack : TSLObject
    {
        object fPending;

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLRepack>( "TSLRepack" );
        }

        /// <summary>
        /// Samples in each outgoing buffer; 1024 by default (below 1, 1).
        /// </summary>
        public int BufferSize { get; set; } = 1024;

        public TSLRepack()
        {
            AddSource( "OutputPin" );
            AddSink<object>( "InputPin", AData =>
            {
                if( AData is TSLBuffer<double> AReal )
                    Repack( AReal );

                else if( AData is TSLBuffer<Complex> AComplex )
                    Repack( AComplex );

                else if( AData is TSLBuffer<int> AInteger )
                    Repack( AInteger );
            } );
        }

        void Repack<T>( TSLBuffer<T> ABuffer )
        {
            List<T> APending = fPending as List<T>;
            if( APending == null )
                fPending = APending = new List<T>();

            APending.AddRange( ABuffer.Data );
            int ASize = Math.Max( BufferSize, 1 );
            while( APending.Count >= ASize )
            {
                T[] AData = APending.GetRange( 0, ASize ).ToArray();
                APending.RemoveRange( 0, ASize );
                Send( "OutputPin", new TSLBuffer<T>( AData, ABuffer.SampleRate ) );
            }
        }
    }
}
