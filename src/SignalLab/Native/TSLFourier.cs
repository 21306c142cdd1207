using System;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Fast Fourier transform over frames of 2^Order samples of the real or complex input.
    /// </summary>
    public class TSLFourier : TSLObject
    {
        readonly TSLFrames fFrames = new TSLFrames();
        int fOrder = 10;

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLFourier>( "TSLFourier" );
        }

        public TSLFourier()
        {
            AddSink<object>( "InputPin", Receive );
            AddSource( "OutputPin" );
            AddSource( "SpectrumOutputPin" );
            AddSource( "FrequencyOutputPin" );
        }

        /// <summary>
        /// The window applied to each frame before the transform; NoWindow by default.
        /// </summary>
        public Ixvotix.SignalLab.ExtendedWindowType WindowType { get; set; } = Ixvotix.SignalLab.ExtendedWindowType.NoWindow;

        /// <summary>
        /// The parameter of the window (see TSLWindows); 0 by default.
        /// </summary>
        public double Alpha { get; set; }

        /// <summary>
        /// The frame (FFT) size is 2^Order; 10 by default. A change drops the samples collected
        /// so far.
        /// </summary>
        public int Order
        {
            get { return fOrder; }
            set
            {
                fOrder = value;
                fFrames.Clear();
            }
        }

        /// <summary>
        /// When set, bin 0 (DC) is zeroed on OutputPin and SpectrumOutputPin and skipped in the
        /// search of the largest bin.
        /// </summary>
        public bool IgnoreDC { get; set; }

        /// <summary>
        /// Samples from the start of one frame to the start of the next; 0 means one frame size
        /// (frames follow each other without overlap).
        /// </summary>
        public uint SamplingWindowStep { get; set; }

        /// <summary>
        /// Kept as a setting only: OnFrequencyResult runs on the thread that pushed the data.
        /// </summary>
        public bool Synchronize { get; set; } = true;

        /// <summary>
        /// Scaling of the transform of N = 2^Order samples: fwNone none, fwSqrtN 1/sqrt(N),
        /// fwN 1/N. InverseFourier with the same Normalization undoes it.
        /// </summary>
        public Ixvotix.SignalLab.FourierNormalization Normalization { get; set; } = Ixvotix.SignalLab.FourierNormalization.fwNone;

        /// <summary>
        /// The factor the forward transform of N samples is scaled by.
        /// </summary>
        public static double ForwardScale( Ixvotix.SignalLab.FourierNormalization ANormalization, int N )
        {
            switch( ANormalization )
            {
                case Ixvotix.SignalLab.FourierNormalization.fwSqrtN:
                    return 1 / Math.Sqrt( N );

                case Ixvotix.SignalLab.FourierNormalization.fwN:
                    return 1.0 / N;

                default:
                    return 1;
            }
        }

        void Receive( object AData )
        {
            double ASampleRate;
            Complex[] ASamples = TSLTransform.ToComplex( AData, out ASampleRate );
            if( ASamples == null )
                return;

            int ASize = 1 << Order;
            int AStep = ( SamplingWindowStep == 0 ) ? ASize : (int)SamplingWindowStep;
            fFrames.Add( ASamples, ASize, AStep, AFrame => Transform( AFrame, ASampleRate ) );
        }

        /// <summary>
        /// Sends the spectrum of one frame: Out the N complex bins, SpectrumOutputPin their
        /// magnitudes, FrequencyOutputPin and OnFrequencyResult the frequency of the largest bin
        /// from 0 (1 with IgnoreDC) to N/2, the highest frequency the frame covers.
        /// </summary>
        void Transform( Complex[] AFrame, double ASampleRate )
        {
            int N = AFrame.Length;
            double[] AWindow = TSLWindows.Create( WindowType, N, Alpha );
            for( int I = 0; I < N; ++I )
                AFrame[ I ] *= AWindow[ I ];

            Complex[] ASpectrum = TSLTransform.Scale( TSLFft.Transform( AFrame, false ), ForwardScale( Normalization, N ) );
            if( IgnoreDC )
                ASpectrum[ 0 ] = Complex.Zero;

            double[] AMagnitudes = TSLTransform.Magnitudes( ASpectrum );
            int AMax = IgnoreDC ? 1 : 0;
            for( int K = AMax; K <= N / 2; ++K )
                if( AMagnitudes[ K ] > AMagnitudes[ AMax ] )
                    AMax = K;

            Send( "OutputPin", new TSLBuffer<Complex>( ASpectrum, ASampleRate ) );
            Send( "SpectrumOutputPin", new TSLBuffer<double>( AMagnitudes, ASampleRate ) );

            double AFrequency = AMax * ASampleRate / N;
            Send( "FrequencyOutputPin", AFrequency );
            _FrequencyEventBase_ AEvent = GetEvent<_FrequencyEventBase_>( "OnFrequencyResult" );
            if( AEvent != null )
                AEvent.Delegate( Handle, AFrequency, ASampleRate / 2 );
        }
    }

    /// <summary>
    /// Inverse fast Fourier transform over frames of 2^Order complex samples; the real parts go
    /// out.
    /// </summary>
    public class TSLInverseFourier : TSLObject
    {
        readonly TSLFrames fFrames = new TSLFrames();
        int fOrder = 10;

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLInverseFourier>( "TSLInverseFourier" );
        }

        public TSLInverseFourier()
        {
            AddSink<TSLBuffer<Complex>>( "InputPin", Receive );
            AddSource( "OutputPin" );
        }

        /// <summary>
        /// The frame (inverse FFT) size is 2^Order; 10 by default. A change drops the samples
        /// collected so far.
        /// </summary>
        public int Order
        {
            get { return fOrder; }
            set
            {
                fOrder = value;
                fFrames.Clear();
            }
        }

        /// <summary>
        /// The Normalization of the Fourier whose output this undoes: the unscaled inverse
        /// transform of N samples is scaled by 1/N for fwNone, 1/sqrt(N) for fwSqrtN and not at
        /// all for fwN, so Fourier then the inverse with the same setting gives the input back.
        /// </summary>
        public Ixvotix.SignalLab.FourierNormalization Normalization { get; set; } = Ixvotix.SignalLab.FourierNormalization.fwNone;

        void Receive( TSLBuffer<Complex> ABuffer )
        {
            int ASize = 1 << Order;
            fFrames.Add( ABuffer.Data, ASize, ASize, AFrame =>
                {
                    double AScale = 1 / ( ASize * TSLFourier.ForwardScale( Normalization, ASize ) );
                    Send( "OutputPin", Output( TSLTransform.Scale( TSLFft.Transform( AFrame, true ), AScale ), ABuffer.SampleRate ) );
                } );
        }

        protected virtual object Output( Complex[] ASamples, double ASampleRate )
        {
            return new TSLBuffer<double>( Array.ConvertAll( ASamples, ASample => ASample.Real ), ASampleRate );
        }
    }

    /// <summary>
    /// InverseFourier with the complex result going out. Its Normalization is not exposed by the
    /// component and stays fwNone, the default of Fourier.
    /// </summary>
    public class TSLInverseComplexFourier : TSLInverseFourier
    {
        public static new void _LoadVCLLibrary_()
        {
            RegisterClass<TSLInverseComplexFourier>( "TSLInverseComplexFourier" );
        }

        protected override object Output( Complex[] ASamples, double ASampleRate )
        {
            return new TSLBuffer<Complex>( ASamples, ASampleRate );
        }
    }
}
