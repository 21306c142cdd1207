using System;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// The window functions of Fourier, Dft, ApplyWindow and the filters: symmetric windows of
    /// ASize points (the first and the last point are the ends of the window).
    /// </summary>
    public static class TSLWindows
    {
        /// <summary>
        /// A window of the filters, Fourier and Dft. AAlpha is Gaussian's alpha and Kaiser's beta;
        /// the other windows ignore it.
        /// </summary>
        public static double[] Create( Ixvotix.SignalLab.WindowType AType, int ASize, double AAlpha )
        {
            switch( AType )
            {
                case Ixvotix.SignalLab.WindowType.Hamming:
                    return Cosine( ASize, 0.54, 0.46, 0 );

                case Ixvotix.SignalLab.WindowType.Hann:
                    return Cosine( ASize, 0.5, 0.5, 0 );

                case Ixvotix.SignalLab.WindowType.Blackman:
                    return Cosine( ASize, 0.42, 0.5, 0.08 );

                case Ixvotix.SignalLab.WindowType.Gaussian:
                    return Gaussian( ASize, AAlpha );

                case Ixvotix.SignalLab.WindowType.WindowKaiser:
                    return Kaiser( ASize, AAlpha );

                default:
                    return Cosine( ASize, 1, 0, 0 );
            }
        }

        /// <summary>
        /// A window of FourierBase and ApplyWindow; NoWindow is all ones.
        /// </summary>
        public static double[] Create( Ixvotix.SignalLab.ExtendedWindowType AType, int ASize, double AAlpha )
        {
            switch( AType )
            {
                case Ixvotix.SignalLab.ExtendedWindowType.Hamming:
                    return Create( Ixvotix.SignalLab.WindowType.Hamming, ASize, AAlpha );

                case Ixvotix.SignalLab.ExtendedWindowType.Hann:
                    return Create( Ixvotix.SignalLab.WindowType.Hann, ASize, AAlpha );

                case Ixvotix.SignalLab.ExtendedWindowType.Blackman:
                    return Create( Ixvotix.SignalLab.WindowType.Blackman, ASize, AAlpha );

                case Ixvotix.SignalLab.ExtendedWindowType.Gaussian:
                    return Create( Ixvotix.SignalLab.WindowType.Gaussian, ASize, AAlpha );

                case Ixvotix.SignalLab.ExtendedWindowType.Kaiser:
                    return Create( Ixvotix.SignalLab.WindowType.WindowKaiser, ASize, AAlpha );

                default:
                    return Create( Ixvotix.SignalLab.WindowType.Rectangular, ASize, AAlpha );
            }
        }

        /// <summary>
        /// A0 - A1 cos( 2 pi n / ( N - 1 ) ) + A2 cos( 4 pi n / ( N - 1 ) ).
        /// </summary>
        static double[] Cosine( int ASize, double A0, double A1, double A2 )
        {
            double[] AWindow = new double[ ASize ];
            for( int I = 0; I < ASize; ++I )
            {
                double AAngle = 2 * Math.PI * Position( I, ASize );
                AWindow[ I ] = A0 - A1 * Math.Cos( AAngle ) + A2 * Math.Cos( 2 * AAngle );
            }

            return AWindow;
        }

        /// <summary>
        /// exp( -1/2 ( AAlpha x )^2 ) with x from -1 to 1 over the window: the larger AAlpha, the
        /// narrower the window (AAlpha 0 gives all ones).
        /// </summary>
        static double[] Gaussian( int ASize, double AAlpha )
        {
            double[] AWindow = new double[ ASize ];
            for( int I = 0; I < ASize; ++I )
            {
                double X = AAlpha * ( 2 * Position( I, ASize ) - 1 );
                AWindow[ I ] = Math.Exp( -0.5 * X * X );
            }

            return AWindow;
        }

        /// <summary>
        /// I0( ABeta sqrt( 1 - x^2 ) ) / I0( ABeta ) with x from -1 to 1 over the window (ABeta 0
        /// gives all ones).
        /// </summary>
        static double[] Kaiser( int ASize, double ABeta )
        {
            double[] AWindow = new double[ ASize ];
            double ADenominator = BesselI0( ABeta );
            for( int I = 0; I < ASize; ++I )
            {
                double X = 2 * Position( I, ASize ) - 1;
                AWindow[ I ] = BesselI0( ABeta * Math.Sqrt( Math.Max( 0, 1 - X * X ) ) ) / ADenominator;
            }

            return AWindow;
        }

        /// <summary>
        /// n / ( N - 1 ), from 0 to 1; a window of one point sits in the middle.
        /// </summary>
        static double Position( int AIndex, int ASize )
        {
            return ( ASize > 1 ) ? (double)AIndex / ( ASize - 1 ) : 0.5;
        }

        /// <summary>
        /// The modified Bessel function of the first kind, order 0, by its power series.
        /// </summary>
        static double BesselI0( double X )
        {
            double ASum = 1;
            double ATerm = 1;
            double AHalf = X / 2;
            for( int K = 1; K < 500 && ATerm > ASum * 1e-17; ++K )
            {
                ATerm *= ( AHalf / K ) * ( AHalf / K );
                ASum += ATerm;
            }

            return ASum;
        }
    }
}
