using System;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Radix-2 fast Fourier transform, unscaled in both directions; the length must be a power
    /// of two.
    /// </summary>
    public static class TSLFft
    {
        public static Complex[] Transform( Complex[] AInput, bool AInverse )
        {
            int N = AInput.Length;
            if( ( N & ( N - 1 ) ) != 0 )
                throw new ArgumentException( "FFT size must be a power of two" );

            Complex[] A = (Complex[])AInput.Clone();
            for( int I = 1, J = 0; I < N; ++I )
            {
                int Bit = N >> 1;
                for( ; ( J & Bit ) != 0; Bit >>= 1 )
                    J ^= Bit;

                J ^= Bit;
                if( I < J )
                {
                    Complex T = A[ I ];
                    A[ I ] = A[ J ];
                    A[ J ] = T;
                }
            }

            for( int Len = 2; Len <= N; Len <<= 1 )
            {
                double Angle = 2 * Math.PI / Len * ( AInverse ? 1 : -1 );
                Complex WLen = new Complex( Math.Cos( Angle ), Math.Sin( Angle ) );
                for( int I = 0; I < N; I += Len )
                {
                    Complex W = Complex.One;
                    for( int J = 0; J < Len / 2; ++J )
                    {
                        Complex U = A[ I + J ];
                        Complex V = A[ I + J + Len / 2 ] * W;
                        A[ I + J ] = U + V;
                        A[ I + J + Len / 2 ] = U - V;
                        W *= WLen;
                    }
                }
            }

            return A;
        }
    }
}
