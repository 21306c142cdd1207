using System;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Base of the windowed-sinc filters (LowPass, HighPass, BandPass, BandStop). The taps are
    /// designed for the sample rate of the incoming buffers: they are computed when first needed
    /// and again after a setting or the sample rate changed. Before any buffer has arrived they
    /// are designed for <see cref="DefaultSampleRate"/>.
    /// All four derive from one low-pass design h[n] = w[n] 2fc sinc(2fc (n - c)), c = (NumTaps - 1) / 2,
    /// w the window, scaled so the taps sum to 1 (unit gain at DC):
    /// HighPass = all-pass - LowPass, BandPass = LowPass(FreqHigh) - LowPass(FreqLow),
    /// BandStop = all-pass - BandPass, where the all-pass is w[n] sinc(n - c) (a delay of c
    /// samples; with an even NumTaps a half-sample delay that has no gain at the Nyquist frequency).
    /// </summary>
    public abstract class TSLSimpleFilter : TSLTapsFilter
    {
        /// <summary>
        /// The sample rate the taps are designed for before any buffer has arrived: 44100, the
        /// generators' default.
        /// </summary>
        public const double DefaultSampleRate = 44100;

        int fNumTaps = 41;
        WindowType fWindowType = WindowType.WindowKaiser;
        double fAlpha;
        double[] fTaps;
        double fSampleRate = DefaultSampleRate;

        /// <summary>
        /// Number of taps; 41 by default.
        /// </summary>
        public int NumTaps
        {
            get { return fNumTaps; }
            set { fNumTaps = value; Changed(); }
        }

        /// <summary>
        /// The window the ideal response is multiplied with; WindowKaiser by default.
        /// </summary>
        public WindowType WindowType
        {
            get { return fWindowType; }
            set { fWindowType = value; Changed(); }
        }

        /// <summary>
        /// The parameter of the windows that take one (Kaiser's beta, Gaussian's width); 0 by
        /// default, which makes the default Kaiser window rectangular.
        /// </summary>
        public double Alpha
        {
            get { return fAlpha; }
            set { fAlpha = value; Changed(); }
        }

        /// <summary>
        /// Drops the taps, so the next use designs them again.
        /// </summary>
        protected void Changed()
        {
            fTaps = null;
        }

        protected override double[] GetTaps( double ASampleRate )
        {
            if( ASampleRate != fSampleRate )
            {
                fSampleRate = ASampleRate;
                fTaps = null;
            }

            if( fTaps == null )
                fTaps = Design( TSLWindows.Create( fWindowType, fNumTaps, fAlpha ) );

            return fTaps;
        }

        /// <summary>
        /// The taps for the window AWindow, at the current sample rate.
        /// </summary>
        protected abstract double[] Design( double[] AWindow );

        /// <summary>
        /// The windowed low-pass taps for a cutoff of AFrequency Hz, summing to 1.
        /// </summary>
        protected double[] LowPass( double[] AWindow, double AFrequency )
        {
            double AFc = AFrequency / fSampleRate;
            double ACenter = ( AWindow.Length - 1 ) / 2.0;
            double[] ATaps = new double[ AWindow.Length ];
            double ASum = 0;
            for( int I = 0; I < ATaps.Length; ++I )
            {
                ATaps[ I ] = AWindow[ I ] * 2 * AFc * Sinc( 2 * AFc * ( I - ACenter ) );
                ASum += ATaps[ I ];
            }

            if( ASum != 0 )
                for( int I = 0; I < ATaps.Length; ++I )
                    ATaps[ I ] /= ASum;

            return ATaps;
        }

        /// <summary>
        /// The windowed all-pass minus ATaps.
        /// </summary>
        protected static double[] Invert( double[] AWindow, double[] ATaps )
        {
            double ACenter = ( AWindow.Length - 1 ) / 2.0;
            double[] AResult = new double[ ATaps.Length ];
            for( int I = 0; I < ATaps.Length; ++I )
                AResult[ I ] = AWindow[ I ] * Sinc( I - ACenter ) - ATaps[ I ];

            return AResult;
        }

        static double Sinc( double X )
        {
            return ( X == 0 ) ? 1 : Math.Sin( Math.PI * X ) / ( Math.PI * X );
        }

        public static double GetTap( int AHandle, int AIndex )
        {
            TSLSimpleFilter AFilter = Get<TSLSimpleFilter>( AHandle );
            return AFilter.GetTaps( AFilter.fSampleRate )[ AIndex ];
        }
    }

    public class TSLLowPass : TSLSimpleFilter
    {
        double fFrequency;

        /// <summary>
        /// Cutoff frequency in Hz; 0 by default.
        /// </summary>
        public double Frequency
        {
            get { return fFrequency; }
            set { fFrequency = value; Changed(); }
        }

        protected override double[] Design( double[] AWindow )
        {
            return LowPass( AWindow, fFrequency );
        }

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLLowPass>( "TSLLowPass" );
        }
    }

    public class TSLHighPass : TSLSimpleFilter
    {
        double fFrequency;

        /// <summary>
        /// Cutoff frequency in Hz; 0 by default.
        /// </summary>
        public double Frequency
        {
            get { return fFrequency; }
            set { fFrequency = value; Changed(); }
        }

        protected override double[] Design( double[] AWindow )
        {
            return Invert( AWindow, LowPass( AWindow, fFrequency ) );
        }

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLHighPass>( "TSLHighPass" );
        }
    }

    public abstract class TSLBandFilter : TSLSimpleFilter
    {
        double fFreqLow;
        double fFreqHigh;

        /// <summary>
        /// Low cutoff frequency in Hz; 0 by default.
        /// </summary>
        public double FreqLow
        {
            get { return fFreqLow; }
            set { fFreqLow = value; Changed(); }
        }

        /// <summary>
        /// High cutoff frequency in Hz; 0 by default.
        /// </summary>
        public double FreqHigh
        {
            get { return fFreqHigh; }
            set { fFreqHigh = value; Changed(); }
        }

        /// <summary>
        /// The band-pass taps: LowPass(FreqHigh) - LowPass(FreqLow).
        /// </summary>
        protected double[] BandPass( double[] AWindow )
        {
            double[] ALow = LowPass( AWindow, fFreqLow );
            double[] ATaps = LowPass( AWindow, fFreqHigh );
            for( int I = 0; I < ATaps.Length; ++I )
                ATaps[ I ] -= ALow[ I ];

            return ATaps;
        }
    }

    public class TSLBandPass : TSLBandFilter
    {
        protected override double[] Design( double[] AWindow )
        {
            return BandPass( AWindow );
        }

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLBandPass>( "TSLBandPass" );
        }
    }

    public class TSLBandStop : TSLBandFilter
    {
        protected override double[] Design( double[] AWindow )
        {
            return Invert( AWindow, BandPass( AWindow ) );
        }

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLBandStop>( "TSLBandStop" );
        }
    }
}
