using System;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Base of the pseudo-random generators: a 64-bit xorshift* sequence started from Seed, run on
    /// from one buffer to the next. Setting Seed starts the sequence again, so the same Seed gives
    /// the same samples.
    /// </summary>
    public abstract class TSLRandomBase : TSLGenerator
    {
        uint fSeed;
        ulong fState;

        protected TSLRandomBase()
        {
            Seed = 31192;
        }

        /// <summary>
        /// 31192 by default.
        /// </summary>
        public uint Seed
        {
            get { return fSeed; }
            set
            {
                fSeed = value;
                fState = 0x9E3779B97F4A7C15UL ^ value;
            }
        }

        /// <summary>
        /// The next uniform number in [0, 1).
        /// </summary>
        protected double NextUniform()
        {
            fState ^= fState >> 12;
            fState ^= fState << 25;
            fState ^= fState >> 27;
            return ( ( fState * 0x2545F4914F6CDD1DUL ) >> 11 ) * ( 1.0 / ( 1UL << 53 ) );
        }

        protected abstract double NextSample();

        protected override object Generate()
        {
            double[] AData = new double[ BufferSize ];
            for( int I = 0; I < AData.Length; ++I )
                AData[ I ] = NextSample();

            return new TSLBuffer<double>( AData, SampleRate );
        }
    }

    /// <summary>
    /// Uniform samples in [Low, High).
    /// </summary>
    public class TSLRandomGen : TSLRandomBase
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLRandomGen>( "TSLRandomGen" );
        }

        public double Low { get; set; }

        public double High { get; set; }

        protected override double NextSample()
        {
            return Low + ( High - Low ) * NextUniform();
        }
    }

    /// <summary>
    /// Normal samples with Mean and StdDev (Box-Muller over the uniform sequence, one sample per
    /// pair of uniform numbers).
    /// </summary>
    public class TSLGaussGen : TSLRandomBase
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLGaussGen>( "TSLGaussGen" );
        }

        public double Mean { get; set; }

        public double StdDev { get; set; }

        protected override double NextSample()
        {
            double ARadiusUniform = 1 - NextUniform();
            double AAngleUniform = NextUniform();
            return Mean + StdDev * Math.Sqrt( -2 * Math.Log( ARadiusUniform ) ) * Math.Cos( 2 * Math.PI * AAngleUniform );
        }
    }
}
