using System;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Running median: each output sample is the median of the last Mask input samples, the
    /// current one included, across buffer boundaries. Before Mask samples have arrived the
    /// missing older samples count as 0.
    /// </summary>
    public class TSLMedian : TSLSampleFilter<double, double>
    {
        double[] fHistory = new double[ 0 ];

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLMedian>( "TSLMedian" );
        }

        /// <summary>
        /// Samples the median is taken over (at least 1); 3 by default. For an even Mask the median is the mean
        /// of the two middle values. A change keeps the newest samples of the history.
        /// </summary>
        public int Mask { get; set; } = 3;

        protected override double[] Process( double[] AData )
        {
            if( fHistory.Length != Mask )
            {
                double[] AHistory = new double[ Mask ];
                int ACount = Math.Min( Mask, fHistory.Length );
                Array.Copy( fHistory, fHistory.Length - ACount, AHistory, Mask - ACount, ACount );
                fHistory = AHistory;
            }

            double[] AResult = new double[ AData.Length ];
            double[] ASorted = new double[ Mask ];
            for( int I = 0; I < AData.Length; ++I )
            {
                Array.Copy( fHistory, 1, fHistory, 0, Mask - 1 );
                fHistory[ Mask - 1 ] = AData[ I ];
                Array.Copy( fHistory, ASorted, Mask );
                Array.Sort( ASorted );
                AResult[ I ] = ( ASorted[ ( Mask - 1 ) / 2 ] + ASorted[ Mask / 2 ] ) / 2;
            }

            return AResult;
        }
    }
}
