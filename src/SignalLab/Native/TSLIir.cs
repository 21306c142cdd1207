using System;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// IIR filter with the coefficients in Taps, pairs (A[i], B[i]):
    /// A is the feedforward side (the numerator, b coefficients), B the feedback side (the
    /// denominator, a coefficients), as in H(z) = sum A[i] z^-i / sum B[i] z^-i:
    /// B[0] y[n] = sum over i of A[i] x[n - i] - sum over i >= 1 of B[i] y[n - i].
    /// B[0] = 0 counts as 1. So the pairs (1, 1), (0, -0.5) give y[n] = x[n] + 0.5 y[n - 1].
    /// The last inputs and outputs are kept across buffers.
    /// </summary>
    public class TSLIir : TSLObject
    {
        double[] fA = new double[ 0 ];
        double[] fB = new double[ 0 ];
        double[] fInputs = new double[ 0 ];
        double[] fOutputs = new double[ 0 ];

        public TSLDualReals Taps { get; } = new TSLDualReals();

        public TSLIir()
        {
            AddSink<TSLBuffer<double>>( "InputPin", Process );
            AddSource( "OutputPin" );
            Taps.OnChange = () => { fA = Taps.AValues.ToArray(); fB = Taps.BValues.ToArray(); };
        }

        void Process( TSLBuffer<double> ABuffer )
        {
            int AOrder = Math.Max( 0, fA.Length - 1 );
            double AScale = ( fA.Length == 0 || fB[ 0 ] == 0 ) ? 1 : fB[ 0 ];

            // The kept inputs and outputs, oldest first, followed by the new ones.
            double[] AInput = new double[ AOrder + ABuffer.Data.Length ];
            double[] AOutput = new double[ AInput.Length ];
            Array.Copy( TSLTapsFilter.Resize( fInputs, AOrder ), AInput, AOrder );
            Array.Copy( TSLTapsFilter.Resize( fOutputs, AOrder ), AOutput, AOrder );
            Array.Copy( ABuffer.Data, 0, AInput, AOrder, ABuffer.Data.Length );

            for( int N = AOrder; N < AInput.Length; ++N )
            {
                double ASum = 0;
                for( int I = 0; I < fA.Length; ++I )
                    ASum += fA[ I ] * AInput[ N - I ];

                for( int I = 1; I < fB.Length; ++I )
                    ASum -= fB[ I ] * AOutput[ N - I ];

                AOutput[ N ] = ASum / AScale;
            }

            fInputs = new double[ AOrder ];
            fOutputs = new double[ AOrder ];
            Array.Copy( AInput, AInput.Length - AOrder, fInputs, 0, AOrder );
            Array.Copy( AOutput, AOutput.Length - AOrder, fOutputs, 0, AOrder );

            double[] AData = new double[ ABuffer.Data.Length ];
            Array.Copy( AOutput, AOrder, AData, 0, AData.Length );
            Send( "OutputPin", new TSLBuffer<double>( AData, ABuffer.SampleRate ) );
        }

        public override void Destroy()
        {
            Taps.Destroy();
            base.Destroy();
        }

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLIir>( "TSLIir" );
        }
    }
}
