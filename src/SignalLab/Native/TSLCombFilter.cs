using System;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Comb filter with its delay line kept across buffers (zeros before the first sample).
    /// </summary>
    public class TSLCombFilter : TSLSampleFilter<double, double>
    {
        double[] fLine = new double[ 0 ];
        CombFeed fLineFeed;
        int fPosition;

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLCombFilter>( "TSLCombFilter" );
        }

        /// <summary>
        /// Weight of the delayed sample; 0 by default.
        /// </summary>
        public double Coefficient { get; set; }

        /// <summary>
        /// Delay in samples; 1000 by default. 0 is taken as 1. A change of Delay or Feed starts the
        /// delay line again from zeros.
        /// </summary>
        public uint Delay { get; set; } = 1000;

        /// <summary>
        /// Forwards: y[n] = x[n] + Coefficient x[n - Delay]; Backwards: y[n] = x[n] + Coefficient
        /// y[n - Delay] (an echo train). Forwards by default.
        /// </summary>
        public CombFeed Feed { get; set; } = CombFeed.Forwards;

        protected override double[] Process( double[] AData )
        {
            int ADelay = (int)Math.Max( Delay, 1 );
            if( fLine.Length != ADelay || fLineFeed != Feed )
            {
                fLine = new double[ ADelay ];
                fLineFeed = Feed;
                fPosition = 0;
            }

            double[] AResult = new double[ AData.Length ];
            for( int I = 0; I < AData.Length; ++I )
            {
                AResult[ I ] = AData[ I ] + Coefficient * fLine[ fPosition ];
                fLine[ fPosition ] = ( Feed == CombFeed.Forwards ) ? AData[ I ] : AResult[ I ];
                fPosition = ( fPosition + 1 ) % ADelay;
            }

            return AResult;
        }
    }
}
