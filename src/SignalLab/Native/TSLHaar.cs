using System;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// One level of the Haar transform: CoarseOutputPin the pairwise averages
    /// ( x[2i] + x[2i+1] ) / 2, DetailOutputPin the pairwise half differences
    /// ( x[2i] - x[2i+1] ) / 2. An odd last sample waits for the next buffer.
    /// </summary>
    public class TSLHaar : TSLObject
    {
        double[] fPending = new double[ 0 ];

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLHaar>( "TSLHaar" );
        }

        public TSLHaar()
        {
            AddSink<TSLBuffer<double>>( "InputPin", Receive );
            AddSource( "CoarseOutputPin" );
            AddSource( "DetailOutputPin" );
        }

        void Receive( TSLBuffer<double> ABuffer )
        {
            double[] ASamples = new double[ fPending.Length + ABuffer.Data.Length ];
            fPending.CopyTo( ASamples, 0 );
            ABuffer.Data.CopyTo( ASamples, fPending.Length );

            int ACount = ASamples.Length / 2;
            fPending = new double[ ASamples.Length % 2 ];
            Array.Copy( ASamples, 2 * ACount, fPending, 0, fPending.Length );

            double[] ACoarse = new double[ ACount ];
            double[] ADetail = new double[ ACount ];
            for( int I = 0; I < ACount; ++I )
            {
                ACoarse[ I ] = ( ASamples[ 2 * I ] + ASamples[ 2 * I + 1 ] ) / 2;
                ADetail[ I ] = ( ASamples[ 2 * I ] - ASamples[ 2 * I + 1 ] ) / 2;
            }

            Send( "CoarseOutputPin", new TSLBuffer<double>( ACoarse, ABuffer.SampleRate ) );
            Send( "DetailOutputPin", new TSLBuffer<double>( ADetail, ABuffer.SampleRate ) );
        }
    }

    /// <summary>
    /// The inverse of Haar: from CoarseInputPin c and DetailInputPin d, x[2i] = c[i] + d[i] and
    /// x[2i+1] = c[i] - d[i], once both connected inputs have delivered.
    /// </summary>
    public class TSLInverseHaar : TSLObject
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLInverseHaar>( "TSLInverseHaar" );
        }

        public TSLInverseHaar()
        {
            TSLJoin<double> AJoin = new TSLJoin<double>( () => new TSLPin[] { GetPin( "CoarseInputPin" ), GetPin( "DetailInputPin" ) }, Join );
            AddSink<object>( "CoarseInputPin", AData => AJoin.Receive( 0, AData ) );
            AddSink<object>( "DetailInputPin", AData => AJoin.Receive( 1, AData ) );
            AddSource( "OutputPin" );
        }

        void Join( TSLBuffer<double>[] ABuffers )
        {
            int ACount = TSLJoin<double>.MinLength( ABuffers );
            double[] AOutput = new double[ 2 * ACount ];
            for( int I = 0; I < ACount; ++I )
            {
                double ACoarse = ( ABuffers[ 0 ] != null ) ? ABuffers[ 0 ].Data[ I ] : 0;
                double ADetail = ( ABuffers[ 1 ] != null ) ? ABuffers[ 1 ].Data[ I ] : 0;
                AOutput[ 2 * I ] = ACoarse + ADetail;
                AOutput[ 2 * I + 1 ] = ACoarse - ADetail;
            }

            TSLBuffer<double> AFirst = ABuffers[ 0 ] ?? ABuffers[ 1 ];
            Send( "OutputPin", new TSLBuffer<double>( AOutput, AFirst.SampleRate ) );
        }
    }
}
