using System;
using System.Collections.Generic;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// What the transforms share: reading real or complex buffers, and the discrete Fourier
    /// transform of any length (TSLFft for powers of two, the direct sum otherwise), unscaled.
    /// </summary>
    public static class TSLTransform
    {
        /// <summary>
        /// The samples of a real or complex buffer as complex values, or null for any other data.
        /// </summary>
        public static Complex[] ToComplex( object AData, out double ASampleRate )
        {
            TSLBuffer<Complex> AComplex = AData as TSLBuffer<Complex>;
            if( AComplex != null )
            {
                ASampleRate = AComplex.SampleRate;
                return AComplex.Data;
            }

            TSLBuffer<double> AReal = AData as TSLBuffer<double>;
            ASampleRate = ( AReal != null ) ? AReal.SampleRate : 0;
            if( AReal == null )
                return null;

            return Array.ConvertAll( AReal.Data, AValue => new Complex( AValue, 0 ) );
        }

        public static Complex[] Dft( Complex[] AInput, bool AInverse )
        {
            int N = AInput.Length;
            if( N > 0 && ( N & ( N - 1 ) ) == 0 )
                return TSLFft.Transform( AInput, AInverse );

            Complex[] AResult = new Complex[ N ];
            double ASign = AInverse ? 1 : -1;
            for( int K = 0; K < N; ++K )
            {
                Complex ASum = Complex.Zero;
                for( int I = 0; I < N; ++I )
                    ASum += AInput[ I ] * Complex.FromPolarCoordinates( 1, ASign * 2 * Math.PI * ( (long)K * I % N ) / N );

                AResult[ K ] = ASum;
            }

            return AResult;
        }

        public static double[] Magnitudes( Complex[] AValues )
        {
            return Array.ConvertAll( AValues, AValue => AValue.Magnitude );
        }

        public static Complex[] Scale( Complex[] AValues, double AFactor )
        {
            return Array.ConvertAll( AValues, AValue => AValue * AFactor );
        }
    }

    /// <summary>
    /// Collects the incoming samples into frames of Size samples; a frame starts every Step
    /// samples, so frames overlap when Step is below Size and samples are skipped when it is above.
    /// The samples wait across buffers until a frame is full.
    /// </summary>
    public class TSLFrames
    {
        readonly List<Complex> fPending = new List<Complex>();
        int fSkip;

        /// <summary>
        /// Adds the samples and hands each frame they complete to AFrame.
        /// </summary>
        public void Add( Complex[] ASamples, int ASize, int AStep, Action<Complex[]> AFrame )
        {
            if( fPending.Count > ASize )
                Clear();

            foreach( Complex ASample in ASamples )
            {
                if( fSkip > 0 )
                {
                    --fSkip;
                    continue;
                }

                fPending.Add( ASample );
                if( fPending.Count < ASize )
                    continue;

                Complex[] AFrameData = fPending.ToArray();
                if( AStep >= ASize )
                {
                    fPending.Clear();
                    fSkip = AStep - ASize;
                }
                else
                    fPending.RemoveRange( 0, AStep );

                AFrame( AFrameData );
            }
        }

        public void Clear()
        {
            fPending.Clear();
            fSkip = 0;
        }
    }
}
