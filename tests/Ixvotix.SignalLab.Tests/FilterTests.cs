using System;
using System.Linq;
using Xunit;

namespace Ixvotix.SignalLab.Tests
{
    public class FilterTests
    {
        static SignalGen Source( int bufferSize, double frequency = 0, double amplitude = 1 )
        {
            return new SignalGen { SignalType = SignalType.Tone, SampleRate = 8000, BufferSize = bufferSize, Frequency = frequency, Amplitude = amplitude };
        }

        /// <summary>
        /// Runs pump with a Snapshot of the last size samples on output, and returns them.
        /// </summary>
        static double[] Capture( OpenWire.Proxy.SourcePin output, int size, Action pump )
        {
            var snapshot = new Snapshot { SnapShotSize = size };
            output.Connect( snapshot.InputPin );
            pump();
            double[] result = null;
            snapshot.SnapshotTaken += ( sender, e ) => result = Enumerable.Range( 0, e.Buffer.Size ).Select( i => (double)e.Buffer[ i ] ).ToArray();
            snapshot.TakeSnapshot();
            return result;
        }

        static SimpleFilter Make( string kind )
        {
            SimpleFilter filter =
                ( kind == "LowPass" ) ? new LowPass { Frequency = 1000 } :
                ( kind == "HighPass" ) ? new HighPass { Frequency = 1000 } :
                ( kind == "BandPass" ) ? new BandPass { FreqLow = 800, FreqHigh = 1200 } :
                (SimpleFilter)new BandStop { FreqLow = 800, FreqHigh = 1200 };

            filter.NumTaps = 101;
            filter.WindowType = WindowType.Hamming;
            return filter;
        }

        [Theory]
        [InlineData( "LowPass", 200, 1 )]
        [InlineData( "LowPass", 3000, 0 )]
        [InlineData( "HighPass", 200, 0 )]
        [InlineData( "HighPass", 3000, 1 )]
        [InlineData( "BandPass", 200, 0 )]
        [InlineData( "BandPass", 1000, 1 )]
        [InlineData( "BandPass", 3000, 0 )]
        [InlineData( "BandStop", 200, 1 )]
        [InlineData( "BandStop", 1000, 0 )]
        [InlineData( "BandStop", 3000, 1 )]
        public void WindowedSincFiltersPassOrCutATone( string kind, double frequency, double amplitude )
        {
            var tone = Source( 1024, frequency );
            var filter = Make( kind );
            tone.OutputPin.Connect( filter.InputPin );

            // The second buffer, past the filter's start-up.
            double[] output = Capture( filter.OutputPin, 512, () => { tone.Pump(); tone.Pump(); } );

            Assert.InRange( output.Max( Math.Abs ), amplitude - 0.05, amplitude + 0.05 );
        }

        [Fact]
        public void LowPassTapsAreSymmetricSumToOneAndFollowNumTaps()
        {
            var filter = new LowPass { Frequency = 1000 };
            foreach( int count in new[] { 41, 21 } )
            {
                filter.NumTaps = count;
                double[] taps = Enumerable.Range( 0, count ).Select( i => filter[ i ] ).ToArray();

                Assert.Equal( 1, taps.Sum(), 9 );
                Assert.Equal( taps, taps.Reverse(), new Tolerance() );
                Assert.True( taps[ count / 2 ] > taps[ 0 ] );
            }
        }

        [Fact]
        public void TapsAreDesignedForTheSampleRateOfTheIncomingBuffers()
        {
            var source = Source( 16 );
            var filter = new LowPass { Frequency = 1000, WindowType = WindowType.Rectangular };
            source.OutputPin.Connect( filter.InputPin );

            // Before any buffer: 44100 Hz, so the centre tap is near 2 x 1000 / 44100.
            Assert.InRange( filter[ 20 ], 0.03, 0.05 );
            source.Pump();
            // After an 8000 Hz buffer: near 2 x 1000 / 8000.
            Assert.InRange( filter[ 20 ], 0.2, 0.3 );
        }

        [Fact]
        public void AStreamCutIntoBuffersGivesTheSameOutputAsOneLongBuffer()
        {
            var whole = Source( 1000, 440 );
            var pieces = Source( 100, 440 );
            var filterWhole = new LowPass { Frequency = 1000 };
            var filterPieces = new LowPass { Frequency = 1000 };
            whole.OutputPin.Connect( filterWhole.InputPin );
            pieces.OutputPin.Connect( filterPieces.InputPin );

            double[] expected = Capture( filterWhole.OutputPin, 1000, whole.Pump );
            double[] actual = Capture( filterPieces.OutputPin, 1000, () => { for( int i = 0; i < 10; ++i ) pieces.Pump(); } );

            Assert.Equal( expected, actual, new Tolerance() );
        }

        [Fact]
        public void FirAveragesNeighboursAcrossABufferBoundary()
        {
            var source = Source( 4, amplitude: 0 );
            var fir = new Fir();
            fir.Taps.Add( 0.5 );
            fir.Taps.Add( 0.5 );
            source.OutputPin.Connect( fir.InputPin );

            double[] output = Capture( fir.OutputPin, 8, () =>
            {
                source.Offset = 1;
                source.Pump();
                source.Offset = 3;
                source.Pump();
            } );

            Assert.Equal( new[] { 0.5, 1, 1, 1, 2, 3, 3, 3 }, output );
        }

        [Fact]
        public void FirKeepsItsTapsUntilEndUpdate()
        {
            var source = Source( 2, amplitude: 0 );
            source.Offset = 1;
            var fir = new Fir();
            fir.Taps.Add( 1 );
            source.OutputPin.Connect( fir.InputPin );

            double[] output = Capture( fir.OutputPin, 4, () =>
            {
                fir.Taps.BeginUpdate();
                fir.Taps.Clear();
                fir.Taps.Add( 2 );
                source.Pump();
                fir.Taps.EndUpdate();
                source.Pump();
            } );

            Assert.Equal( 1, fir.Taps.Count );
            Assert.Equal( new double[] { 1, 1, 2, 2 }, output );
        }

        [Fact]
        public void IirWithOnePoleGivesTheExponentialImpulseResponse()
        {
            var source = Source( 1, amplitude: 0 );
            var iir = new Iir();
            // y[n] = x[n] - (-0.5) y[n-1]: A is the feedforward side, B the feedback side.
            iir.Taps.Add( 1, 1 );
            iir.Taps.Add( 0, -0.5 );
            source.OutputPin.Connect( iir.InputPin );

            double[] output = Capture( iir.OutputPin, 5, () =>
            {
                source.Offset = 1;
                source.Pump();
                source.Offset = 0;
                source.BufferSize = 4;
                source.Pump();
            } );

            Assert.Equal( new[] { 1, 0.5, 0.25, 0.125, 0.0625 }, output );
        }

        [Fact]
        public void AssignedTapsAndBinMaskAreCopiesOfTheirSource()
        {
            Func<CommonRealFilter, double[]> filtered = filter =>
            {
                var source = Source( 16, 1000 );
                source.OutputPin.Connect( filter.InputPin );
                return Capture( filter.OutputPin, 16, source.Pump );
            };
            var fir1 = new Fir();
            foreach( double tap in new[] { 0.5, -0.25, 0.125, 1 } )
                fir1.Taps.Add( tap );
            var fir2 = new Fir();
            fir2.Taps.Add( 1 );
            var iir1 = new Iir();
            iir1.Taps.Add( 0.2, 1 );
            iir1.Taps.Add( 0.3, -0.5 );
            iir1.Taps.Add( 0.1, 0.25 );
            var iir2 = new Iir();
            var stats1 = new NoiseStats();
            stats1.BinMask.Enabled = true;
            stats1.BinMask.Add( 300 );
            stats1.BinMask.Add( 301 );
            var stats2 = new NoiseStats();

            fir2.Taps = fir1.Taps;
            iir2.Taps = iir1.Taps;
            stats2.BinMask = stats1.BinMask;
            double[] firOutput = filtered( fir1 );
            fir1.Taps.Clear();

            Assert.Equal( 4, fir2.Taps.Count );
            Assert.Equal( firOutput, filtered( fir2 ) );
            Assert.Equal( filtered( iir1 ), filtered( iir2 ) );
            Assert.NotEqual( new double[ 16 ], filtered( iir2 ) );
            Assert.True( stats2.BinMask.Enabled );
            Assert.Equal( new[] { 300, 301 }, new[] { stats2.BinMask[ 0 ], stats2.BinMask[ 1 ] } );
        }

        class Tolerance : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals( double x, double y ) => Math.Abs( x - y ) < 1e-9;
            public int GetHashCode( double value ) => 0;
        }
    }
}
