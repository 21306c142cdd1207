using System;
using System.Collections.Generic;
using Xunit;

namespace Ixvotix.SignalLab.Tests
{
    public class NoiseStatsTests
    {
        const int Size = 4096;
        const double Rate = 32768;

        // A sum of sines (bin, amplitude) over Size samples plus Gaussian noise of the given
        // standard deviation (the same noise shape every time).
        static double[] Signal( double noise, params double[] binsAndAmplitudes )
        {
            var random = new Random( 7 );
            var data = new double[ Size ];
            for( int i = 0; i < Size; ++i )
            {
                double gauss = Math.Sqrt( -2 * Math.Log( 1 - random.NextDouble() ) ) * Math.Cos( 2 * Math.PI * random.NextDouble() );
                data[ i ] = noise * gauss;
                for( int t = 0; t < binsAndAmplitudes.Length; t += 2 )
                    data[ i ] += binsAndAmplitudes[ t + 1 ] * Math.Sin( 2 * Math.PI * binsAndAmplitudes[ t ] * i / Size );
            }

            return data;
        }

        // Sends each signal as one buffer: GenericComplexGen -> ComplexToReal -> NoiseStats.
        static void Feed( NoiseStats stats, params double[][] signals )
        {
            using( var gen = new GenericComplexGen() )
            using( var toReal = new ComplexToReal() )
            {
                double[] current = null;
                gen.SampleRate = Rate;
                gen.BufferSize = Size;
                gen.Generate += ( s, a ) => { for( int i = 0; i < a.Buffer.Size; ++i ) a.Buffer[ i ] = current[ i ]; };
                gen.OutputPin.Connect( toReal.InputPin );
                toReal.RealOutputPin.Connect( stats.InputPin );
                foreach( var signal in signals )
                {
                    current = signal;
                    gen.Pump();
                }
            }
        }

        [Fact]
        public void MeasuresAToneWithItsSecondHarmonicAndNoise()
        {
            using( var stats = new NoiseStats() )
            {
                var snr = new List<double>();
                stats.Calculate += ( s, a ) =>
                {
                    Assert.Equal( 125u, a.Stats.FundBin );
                    Assert.InRange( a.Stats.Fundamental, -6.1, -5.9 );
                    Assert.InRange( a.Stats[ 1 ], -46.2, -45.8 );
                    Assert.InRange( a.Stats.THD, -40.2, -39.8 );
                    Assert.Equal( ( a.Stats.SINAD - 1.76 ) / 6.02, a.Stats.ENOB, 9 );
                    Assert.Equal( a.Stats.Fundamental - a.Stats.SNR, a.Stats.IntNoiseFloor, 9 );
                    snr.Add( a.Stats.SNR );
                };

                // 1 kHz at 32768 Hz is bin 125 of 4096; 2 kHz is bin 250.
                Feed( stats, Signal( 1e-4, 125, 0.5, 250, 0.005 ), Signal( 1e-3, 125, 0.5, 250, 0.005 ) );

                Assert.Equal( 2, snr.Count );
                Assert.InRange( snr[ 0 ], 65, 77 );
                Assert.True( snr[ 1 ] < snr[ 0 ] - 15, snr[ 0 ] + " then " + snr[ 1 ] );
            }
        }

        [Theory]
        [InlineData( 100.3, 3, new uint[] { 100, 201, 301 } )]
        [InlineData( 99.7, 3, new uint[] { 100, 199, 299 } )]
        [InlineData( 1500.2, 3, new uint[] { 1500, 1096, 405 } )] // 3000.4 and 4500.6 fold about bin 2048
        public void LocatesTheFundamentalAndItsHarmonicsBeforeTheMaskOpportunity( double bin, int numHarmonics, uint[] harmonicBins )
        {
            using( var stats = new NoiseStats() )
            {
                stats.NumHarmonics = numHarmonics;
                int events = 0;
                stats.BinMaskOpportunity += ( s, a ) =>
                {
                    ++events;
                    Assert.Equal( (uint)Math.Round( bin ), a.Harmonics.FundBin );
                    Assert.InRange( a.Harmonics.FundBinFractional, bin - 0.01, bin + 0.01 );
                    Assert.Equal( numHarmonics, a.Harmonics.NumHarmonics );
                    for( uint i = 0; i < harmonicBins.Length; ++i )
                        Assert.Equal( harmonicBins[ i ], a.Harmonics[ i ] );
                };

                Feed( stats, Signal( 0, bin, 0.5 ) );

                Assert.Equal( 1, events );
            }
        }

        [Fact]
        public void BinsMaskedAroundASpurFromTheOpportunityRaiseTheSNR()
        {
            using( var stats = new NoiseStats() )
            {
                var snr = new List<double>();
                var spurBin = new List<uint>();
                bool mask = false;
                stats.BinMaskOpportunity += ( s, a ) =>
                {
                    var binMask = ( (NoiseStats)s ).BinMask;
                    binMask.Clear();
                    if( !mask )
                        return;

                    for( int b = 299; b <= 301; ++b )
                        binMask.Add( b );

                    a.EnableBinMask = true;
                };
                stats.Calculate += ( s, a ) => { snr.Add( a.Stats.SNR ); spurBin.Add( a.Stats.SFDRBin ); };
                var signal = Signal( 1e-4, 125, 0.5, 300, 0.01 );

                Feed( stats, signal );
                mask = true;
                Feed( stats, signal );

                Assert.Equal( 300u, spurBin[ 0 ] );
                Assert.NotEqual( 300u, spurBin[ 1 ] );
                Assert.True( snr[ 1 ] > snr[ 0 ] + 20, snr[ 0 ] + " then " + snr[ 1 ] );
            }
        }

        [Theory]
        [InlineData( true, null, true )]   // no handler: Enabled decides
        [InlineData( false, null, false )]
        [InlineData( true, false, false )] // the handler's EnableBinMask decides
        [InlineData( false, true, true )]
        public void TheMaskAppliesWhenEnableBinMaskIsLeftSet( bool enabled, bool? handlerEnables, bool masked )
        {
            using( var stats = new NoiseStats() )
            {
                stats.BinMask.Enabled = enabled;
                stats.BinMask.Add( 300 );
                if( handlerEnables != null )
                    stats.BinMaskOpportunity += ( s, a ) =>
                    {
                        Assert.Equal( enabled, a.EnableBinMask );
                        a.EnableBinMask = handlerEnables.Value;
                    };

                uint spurBin = 0;
                stats.Calculate += ( s, a ) => spurBin = a.Stats.SFDRBin;

                Feed( stats, Signal( 1e-4, 125, 0.5, 300, 0.01 ) );

                Assert.Equal( masked, spurBin != 300 );
            }
        }
    }
}
