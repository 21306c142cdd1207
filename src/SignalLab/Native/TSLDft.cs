using System;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Discrete Fourier transform of each real or complex buffer, whatever its length; unscaled.
    /// </summary>
    public class TSLDft : TSLObject
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLDft>( "TSLDft" );
        }

        public TSLDft()
        {
            AddSink<object>( "InputPin", Receive );
            AddSource( "OutputPin" );
            AddSource( "SpectrumOutputPin" );
        }

        /// <summary>
        /// The window applied to each buffer before the transform; Rectangular by default.
        /// </summary>
        public Ixvotix.SignalLab.WindowType WindowType { get; set; } = Ixvotix.SignalLab.WindowType.Rectangular;

        /// <summary>
        /// The parameter of the window (see TSLWindows); 0 by default.
        /// </summary>
        public double Alpha { get; set; }

        /// <summary>
        /// When set, bin 0 (DC) is zeroed on both outputs.
        /// </summary>
        public bool IgnoreDC { get; set; }

        /// <summary>
        /// Out the complex bins, SpectrumOutputPin their magnitudes.
        /// </summary>
        void Receive( object AData )
        {
            double ASampleRate;
            Complex[] ASamples = TSLTransform.ToComplex( AData, out ASampleRate );
            if( ASamples == null )
                return;

            double[] AWindow = TSLWindows.Create( WindowType, ASamples.Length, Alpha );
            Complex[] AWindowed = new Complex[ ASamples.Length ];
            for( int I = 0; I < ASamples.Length; ++I )
                AWindowed[ I ] = ASamples[ I ] * AWindow[ I ];

            Complex[] ASpectrum = TSLTransform.Dft( AWindowed, false );
            if( IgnoreDC && ASpectrum.Length > 0 )
                ASpectrum[ 0 ] = Complex.Zero;

            Send( "OutputPin", new TSLBuffer<Complex>( ASpectrum, ASampleRate ) );
            Send( "SpectrumOutputPin", new TSLBuffer<double>( TSLTransform.Magnitudes( ASpectrum ), ASampleRate ) );
        }
    }

    /// <summary>
    /// Inverse of Dft over each complex buffer (scaled by 1/N); the real parts go out.
    /// </summary>
    public class TSLInverseDft : TSLObject
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLInverseDft>( "TSLInverseDft" );
        }

        public TSLInverseDft()
        {
            AddSink<TSLBuffer<Complex>>( "InputPin", Receive );
            AddSource( "OutputPin" );
        }

        void Receive( TSLBuffer<Complex> ABuffer )
        {
            Complex[] ASamples = TSLTransform.Scale( TSLTransform.Dft( ABuffer.Data, true ), 1.0 / ABuffer.Data.Length );
            Send( "OutputPin", Output( ASamples, ABuffer.SampleRate ) );
        }

        protected virtual object Output( Complex[] ASamples, double ASampleRate )
        {
            return new TSLBuffer<double>( Array.ConvertAll( ASamples, ASample => ASample.Real ), ASampleRate );
        }
    }

    /// <summary>
    /// InverseDft with the complex result going out.
    /// </summary>
    public class TSLInverseComplexDft : TSLInverseDft
    {
        public static new void _LoadVCLLibrary_()
        {
            RegisterClass<TSLInverseComplexDft>( "TSLInverseComplexDft" );
        }

        protected override object Output( Complex[] ASamples, double ASampleRate )
        {
            return new TSLBuffer<Complex>( ASamples, ASampleRate );
        }
    }
}
