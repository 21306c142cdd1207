using System;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// The analytic signal of frames of BufferSize real samples: the spectrum of the frame with
    /// the negative frequencies removed and the positive ones doubled, transformed back. Out
    /// carries the analytic signal x + i H(x), ShiftedOutputPin its imaginary part H(x), the
    /// signal shifted by 90 degrees (a cosine becomes a sine).
    /// </summary>
    public class TSLHilbert : TSLObject
    {
        readonly TSLFrames fFrames = new TSLFrames();
        int fBufferSize = 1024;

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLHilbert>( "TSLHilbert" );
        }

        public TSLHilbert()
        {
            AddSink<TSLBuffer<double>>( "InputPin", Receive );
            AddSource( "OutputPin" );
            AddSource( "ShiftedOutputPin" );
        }

        /// <summary>
        /// Samples in each frame; 1024 by default. A change drops the samples collected so far.
        /// </summary>
        public int BufferSize
        {
            get { return fBufferSize; }
            set
            {
                fBufferSize = value;
                fFrames.Clear();
            }
        }

        void Receive( TSLBuffer<double> ABuffer )
        {
            double ASampleRate;
            fFrames.Add( TSLTransform.ToComplex( ABuffer, out ASampleRate ), BufferSize, BufferSize, AFrame =>
                {
                    int N = AFrame.Length;
                    Complex[] ASpectrum = TSLTransform.Dft( AFrame, false );
                    for( int K = 1; 2 * K < N; ++K )
                    {
                        ASpectrum[ K ] *= 2;
                        ASpectrum[ N - K ] = Complex.Zero;
                    }

                    Complex[] AAnalytic = TSLTransform.Scale( TSLTransform.Dft( ASpectrum, true ), 1.0 / N );
                    Send( "OutputPin", new TSLBuffer<Complex>( AAnalytic, ASampleRate ) );
                    Send( "ShiftedOutputPin", new TSLBuffer<double>( Array.ConvertAll( AAnalytic, AValue => AValue.Imaginary ), ASampleRate ) );
                } );
        }
    }
}
