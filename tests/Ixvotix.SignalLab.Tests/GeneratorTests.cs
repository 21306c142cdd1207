using System;
using System.Linq;
using Xunit;

namespace Ixvotix.SignalLab.Tests
{
    public class GeneratorTests
    {
        /// <summary>
        /// Pumps through a Snapshot on AOutput and returns the last ASize samples and their rate.
        /// </summary>
        internal static double[] Capture( OpenWire.Proxy.SourcePin AOutput, int ASize, Action APump, out double ASampleRate )
        {
            var snapshot = new Snapshot { SnapShotSize = ASize };
            AOutput.Connect( snapshot.InputPin );
            APump();
            GenericBuffer buffer = null;
            snapshot.SnapshotTaken += ( sender, args ) => buffer = args.Buffer;
            snapshot.TakeSnapshot();
            ASampleRate = ( buffer == null ) ? 0 : buffer.SampleRate;
            return ( buffer == null ) ? new double[ 0 ] : Enumerable.Range( 0, buffer.Size ).Select( i => (double)buffer[ i ] ).ToArray();
        }

        internal static double[] Capture( OpenWire.Proxy.SourcePin AOutput, int ASize, Action APump )
        {
            double sampleRate;
            return Capture( AOutput, ASize, APump, out sampleRate );
        }

        [Fact]
        public void SignalGenToneRunsOnAcrossBuffers()
        {
            var gen = new SignalGen { SampleRate = 8000, BufferSize = 100, Frequency = 1000, Amplitude = 2, Offset = 1, SignalType = SignalType.Tone, Phase = 0.5 };

            double sampleRate;
            double[] samples = Capture( gen.OutputPin, 200, () => { gen.Pump(); gen.Pump(); }, out sampleRate );

            Assert.Equal( 8000, sampleRate );
            Assert.Equal( 200, samples.Length );
            for( int n = 0; n < 200; ++n )
                Assert.Equal( 1 + 2 * Math.Sin( 2 * Math.PI * 1000 * n / 8000 + 0.5 ), samples[ n ], 9 );

            Assert.Equal( ( 0.5 + 2 * Math.PI * 1000 * 200 / 8000 ) % ( 2 * Math.PI ), gen.CurrentPhase, 9 );
        }

        // One period is 8 samples; Phase pi/8 puts sample n at (2n + 1)/16 of the period.
        [Theory]
        [InlineData( SignalType.DC, 0, new[] { 3.0, 3, 3, 3, 3, 3, 3, 3 } )]
        [InlineData( SignalType.Square, 0, new[] { 3.0, 3, 3, 3, -1, -1, -1, -1 } )]
        [InlineData( SignalType.Triangle, 0.5, new[] { -0.5, 0.5, 1.5, 2.5, 2.5, 1.5, 0.5, -0.5 } )]
        [InlineData( SignalType.Triangle, 0.25, new[] { 0.0, 2, 8.0 / 3, 2, 4.0 / 3, 2.0 / 3, 0, -2.0 / 3 } )]
        [InlineData( SignalType.ChainSaw, 0, new[] { -0.75, -0.25, 0.25, 0.75, 1.25, 1.75, 2.25, 2.75 } )]
        [InlineData( SignalType.Jaehne, 0, new[] { 1.098135348655, 1.855110186861, 2.883088130366, 2.343117909694, -0.48190225071, 0.326220293216, 2.807978586247, -0.99759091241 } )]
        public void SignalGenShapes( SignalType type, double asymmetry, double[] expected )
        {
            var gen = new SignalGen { SampleRate = 8, BufferSize = 8, Frequency = 1, Amplitude = 2, Offset = 1, SignalType = type, Asymmetry = asymmetry, Phase = Math.PI / 8 };

            double[] samples = Capture( gen.OutputPin, 8, gen.Pump );

            for( int n = 0; n < 8; ++n )
                Assert.Equal( expected[ n ], samples[ n ], 9 );
        }

        [Fact]
        public void FrequencyPinSetsFrequency()
        {
            var gen = new SignalGen { Frequency = 100 };
            var source = new Stubs.ValueSource();
            source.OutputPin.Connect( gen.FrequencyPin );

            source.Send( 2000.0 );

            Assert.Equal( 2000, gen.Frequency );
        }

        [Fact]
        public void RandomGenIsUniformAndRepeatsItsSeedAcrossBuffers()
        {
            var whole = new RandomGen { Low = -1, High = 1, Seed = 7, BufferSize = 8192 };
            var halves = new RandomGen { Low = -1, High = 1, Seed = 7, BufferSize = 4096 };

            double[] samples = Capture( whole.OutputPin, 8192, whole.Pump );
            double[] again = Capture( halves.OutputPin, 8192, () => { halves.Pump(); halves.Pump(); } );

            Assert.Equal( 8192, samples.Length );
            Assert.All( samples, x => Assert.InRange( x, -1, 0.9999999999 ) );
            Assert.InRange( samples.Average(), -0.05, 0.05 );
            Assert.Equal( samples, again );
        }

        [Fact]
        public void GaussGenHasItsMeanAndDeviation()
        {
            var gen = new GaussGen { Mean = 5, StdDev = 2, BufferSize = 8192 };

            double[] samples = Capture( gen.OutputPin, 8192, gen.Pump );

            double mean = samples.Average();
            double deviation = Math.Sqrt( samples.Select( x => ( x - mean ) * ( x - mean ) ).Average() );
            Assert.InRange( mean, 4.75, 5.25 );
            Assert.InRange( deviation, 1.9, 2.1 );
        }
    }
}
