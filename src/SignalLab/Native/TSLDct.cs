using System;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Orthonormal DCT-II of each buffer: X[k] = s(k) sum x[n] cos( pi ( n + 1/2 ) k / N ), with
    /// s(0) = sqrt( 1 / N ) and s(k) = sqrt( 2 / N ) otherwise.
    /// </summary>
    public class TSLDct : TSLObject
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLDct>( "TSLDct" );
        }

        public TSLDct()
        {
            AddSink<TSLBuffer<double>>( "InputPin", ABuffer => Send( "OutputPin", new TSLBuffer<double>( Transform( ABuffer.Data ), ABuffer.SampleRate ) ) );
            AddSource( "OutputPin" );
        }

        /// <summary>
        /// True where the inverse is taken.
        /// </summary>
        protected virtual bool Inverse
        {
            get { return false; }
        }

        /// <summary>
        /// The DCT-II, or for the inverse the DCT-III with the same scaling.
        /// </summary>
        double[] Transform( double[] AInput )
        {
            bool AInverse = Inverse;
            int N = AInput.Length;
            double[] AResult = new double[ N ];
            for( int I = 0; I < N; ++I )
                for( int J = 0; J < N; ++J )
                {
                    int ASample = AInverse ? I : J;
                    int K = AInverse ? J : I;
                    double AScale = Math.Sqrt( ( K == 0 ? 1.0 : 2.0 ) / N );
                    AResult[ I ] += AScale * AInput[ J ] * Math.Cos( Math.PI * ( ASample + 0.5 ) * K / N );
                }

            return AResult;
        }
    }

    /// <summary>
    /// The inverse of Dct over each buffer.
    /// </summary>
    public class TSLInverseDct : TSLDct
    {
        public static new void _LoadVCLLibrary_()
        {
            RegisterClass<TSLInverseDct>( "TSLInverseDct" );
        }

        protected override bool Inverse
        {
            get { return true; }
        }
    }
}
