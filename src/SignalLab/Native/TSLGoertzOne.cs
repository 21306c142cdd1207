using System;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// The DFT value of each real or complex buffer at one frequency, by the Goertzel recursion:
    /// X = sum x[n] exp( -i w n ) with w = 2 pi Frequency / SampleRate, unscaled. Out sends X
    /// (a Complex), SpectrumOutputPin |X| (a double), OnCalculate the real and imaginary parts
    /// and the magnitude.
    /// </summary>
    public class TSLGoertzOne : TSLObject
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLGoertzOne>( "TSLGoertzOne" );
        }

        public TSLGoertzOne()
        {
            AddSink<object>( "InputPin", Receive );
            AddSource( "OutputPin" );
            AddSource( "SpectrumOutputPin" );
        }

        /// <summary>
        /// The frequency in Hz at which the DFT is taken.
        /// </summary>
        public double Frequency { get; set; }

        void Receive( object AData )
        {
            double ASampleRate;
            Complex[] ASamples = TSLTransform.ToComplex( AData, out ASampleRate );
            if( ASamples == null )
                return;

            // s[n] = x[n] + 2 cos( w ) s[n-1] - s[n-2], run one step past the end with x[N] = 0;
            // then X = exp( -i w N ) ( s[N] - exp( -i w ) s[N-1] ).
            double W = 2 * Math.PI * Frequency / ASampleRate;
            double ACoefficient = 2 * Math.Cos( W );
            Complex S1 = Complex.Zero;
            Complex S2 = Complex.Zero;
            foreach( Complex ASample in ASamples )
            {
                Complex S = ASample + ACoefficient * S1 - S2;
                S2 = S1;
                S1 = S;
            }

            Complex ALast = ACoefficient * S1 - S2;
            Complex AValue = Complex.FromPolarCoordinates( 1, -W * ASamples.Length ) * ( ALast - Complex.FromPolarCoordinates( 1, -W ) * S1 );

            Send( "OutputPin", AValue );
            Send( "SpectrumOutputPin", AValue.Magnitude );
            _ComplexNotifyEventBase_ AEvent = GetEvent<_ComplexNotifyEventBase_>( "OnCalculate" );
            if( AEvent != null )
                AEvent.Delegate( Handle, AValue.Real, AValue.Imaginary, AValue.Magnitude );
        }
    }
}
