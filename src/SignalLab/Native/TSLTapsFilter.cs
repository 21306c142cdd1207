using System;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Base of the native FIR filters (Fir and the windowed-sinc filters): convolves each real
    /// buffer arriving on InputPin with the taps and sends the result, at the same sample rate,
    /// out of OutputPin. The last samples of each buffer are kept, so a stream cut into buffers
    /// gives the same output as one long buffer.
    /// </summary>
    public abstract class TSLTapsFilter : TSLObject
    {
        double[] fHistory = new double[ 0 ];

        protected TSLTapsFilter()
        {
            AddSink<TSLBuffer<double>>( "InputPin", Process );
            AddSource( "OutputPin" );
        }

        /// <summary>
        /// The taps to filter a buffer of the given sample rate with.
        /// </summary>
        protected abstract double[] GetTaps( double ASampleRate );

        void Process( TSLBuffer<double> ABuffer )
        {
            double[] ATaps = GetTaps( ABuffer.SampleRate );
            fHistory = Resize( fHistory, Math.Max( 0, ATaps.Length - 1 ) );
            int AKept = fHistory.Length;

            // The kept samples followed by the new ones.
            double[] AInput = new double[ AKept + ABuffer.Data.Length ];
            Array.Copy( fHistory, AInput, AKept );
            Array.Copy( ABuffer.Data, 0, AInput, AKept, ABuffer.Data.Length );

            double[] AOutput = new double[ ABuffer.Data.Length ];
            for( int I = 0; I < AOutput.Length; ++I )
            {
                double ASum = 0;
                for( int J = 0; J < ATaps.Length; ++J )
                    ASum += ATaps[ J ] * AInput[ AKept + I - J ];

                AOutput[ I ] = ASum;
            }

            Array.Copy( AInput, AInput.Length - AKept, fHistory, 0, AKept );
            Send( "OutputPin", new TSLBuffer<double>( AOutput, ABuffer.SampleRate ) );
        }

        /// <summary>
        /// The most recent ASize samples of AHistory (oldest first), zeros where it has fewer.
        /// </summary>
        internal static double[] Resize( double[] AHistory, int ASize )
        {
            if( AHistory.Length == ASize )
                return AHistory;

            double[] AResult = new double[ ASize ];
            int ACount = Math.Min( ASize, AHistory.Length );
            Array.Copy( AHistory, AHistory.Length - ACount, AResult, ASize - ACount, ACount );
            return AResult;
        }
    }
}
