using System;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// DelayLine: delays the stream on InputPin by DelayValue; the samples held back start as
    /// zeros and carry over from buffer to buffer.
    /// </summary>
    public class TSLDelayLine : TSLObject
    {
        object fLine;

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLDelayLine>( "TSLDelayLine" );
        }

        /// <summary>
        /// The delay, a child object (its settings are reached through its own handle).
        /// </summary>
        public TSLDelayValue DelayValue { get; } = new TSLDelayValue();

        public TSLDelayLine()
        {
            AddSource( "OutputPin" );
            AddSink<object>( "InputPin", AData =>
            {
                if( AData is TSLBuffer<double> AReal )
                    Delay( AReal );

                else if( AData is TSLBuffer<Complex> AComplex )
                    Delay( AComplex );

                else if( AData is TSLBuffer<int> AInteger )
                    Delay( AInteger );
            } );
        }

        /// <summary>
        /// The output is the held-back line followed by the input, cut to the input's length; the
        /// line becomes the last Delay samples of the two. When the delay changes, the line keeps
        /// its newest samples (padded with zeros in front); another kind of data starts a new line.
        /// </summary>
        void Delay<T>( TSLBuffer<T> ABuffer )
        {
            int ADelay = DelayValue.SamplesAt( ABuffer.SampleRate );
            int ALength = ABuffer.Data.Length;
            T[] AAll = new T[ ADelay + ALength ];
            if( fLine is T[] ALine )
            {
                int ACount = Math.Min( ALine.Length, ADelay );
                Array.Copy( ALine, ALine.Length - ACount, AAll, ADelay - ACount, ACount );
            }

            Array.Copy( ABuffer.Data, 0, AAll, ADelay, ALength );
            T[] AOut = new T[ ALength ];
            Array.Copy( AAll, AOut, ALength );
            T[] ANewLine = new T[ ADelay ];
            Array.Copy( AAll, ALength, ANewLine, 0, ADelay );
            fLine = ANewLine;
            Send( "OutputPin", new TSLBuffer<T>( AOut, ABuffer.SampleRate ) );
        }

        public override void Destroy()
        {
            DelayValue.Destroy();
            base.Destroy();
        }
    }

    /// <summary>
    /// The delay of a DelayLine: Samples, or, when UseTime, Time seconds at the sample rate of
    /// each incoming buffer.
    /// </summary>
    public class TSLDelayValue : TSLObject
    {
        /// <summary>
        /// The delay in samples when UseTime is false; 0 by default.
        /// </summary>
        public uint Samples { get; set; }

        /// <summary>
        /// The delay in seconds when UseTime is true; 0 by default. It is turned into samples at
        /// the sample rate of each incoming buffer, rounded to the nearest sample.
        /// </summary>
        public double Time { get; set; }

        /// <summary>
        /// False (the default): the delay is Samples; true: the delay is Time.
        /// </summary>
        public bool UseTime { get; set; }

        public int SamplesAt( double ASampleRate )
        {
            if( UseTime )
                return (int)Math.Max( Math.Round( Time * ASampleRate ), 0 );

            return (int)Samples;
        }
    }
}
