using System;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// The power |X|^2 (or the magnitude |X|) of each sample of a complex buffer.
    /// </summary>
    public class TSLPowerSpectrum : TSLObject
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLPowerSpectrum>( "TSLPowerSpectrum" );
        }

        public TSLPowerSpectrum()
        {
            AddSink<TSLBuffer<Complex>>( "InputPin", Receive );
            AddSource( "OutputPin" );
        }

        /// <summary>
        /// When set, only the first half of each buffer (N / 2 samples, the non-negative
        /// frequencies of a spectrum) is processed and sent.
        /// </summary>
        public bool ProcessHalf { get; set; }

        /// <summary>
        /// When set, |X| is sent instead of |X|^2.
        /// </summary>
        public bool Magnitude { get; set; }

        void Receive( TSLBuffer<Complex> ABuffer )
        {
            double[] AOutput = new double[ ProcessHalf ? ABuffer.Data.Length / 2 : ABuffer.Data.Length ];
            for( int I = 0; I < AOutput.Length; ++I )
                AOutput[ I ] = Magnitude ? ABuffer.Data[ I ].Magnitude : ABuffer.Data[ I ].Magnitude * ABuffer.Data[ I ].Magnitude;

            Send( "OutputPin", new TSLBuffer<double>( AOutput, ABuffer.SampleRate ) );
        }
    }
}
