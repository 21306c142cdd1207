using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Ixvotix.SignalLab.Tests
{
    public class MeterFileTests : IDisposable
    {
        readonly List<string> files = new List<string>();

        string NewFile()
        {
            string name = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString( "N" ) + ".sl" );
            files.Add( name );
            return name;
        }

        public void Dispose()
        {
            foreach( string name in files )
                File.Delete( name );
        }

        static SignalGen Tone( int bufferSize )
        {
            return new SignalGen { SampleRate = 8000, BufferSize = bufferSize, Frequency = 1000, Amplitude = 1, SignalType = SignalType.Tone };
        }

        /// <summary>
        /// Logs ABuffers buffers of AGen into a new file and returns its name and the samples sent.
        /// </summary>
        string Log( SignalGen gen, int buffers, out double[] samples )
        {
            var logger = new Logger { FileName = NewFile() };
            gen.OutputPin.Connect( logger.InputPin );
            samples = GeneratorTests.Capture( gen.OutputPin, buffers * gen.BufferSize, () => { for( int i = 0; i < buffers; ++i ) gen.Pump(); } );
            logger.Enabled = false;
            return logger.FileName;
        }

        [Fact]
        public void RMSMeterMeasuresEachBuffer()
        {
            var gen = Tone( 1024 );
            var meter = new RMSMeter();
            gen.OutputPin.Connect( meter.InputPin );
            var values = new List<double>();
            meter.ValueChange += ( sender, args ) => values.Add( args.Value );

            gen.Pump();

            Assert.Single( values );
            Assert.InRange( values[ 0 ], 0.707 * 0.99, 0.707 * 1.01 );
        }

        [Fact]
        public void LoggerRecordsWhileEnabledAndClosesItsFile()
        {
            var gen = Tone( 256 );
            var logger = new Logger();
            var fileName = new Stubs.ValueSource();
            var enable = new Stubs.ValueSource();
            gen.OutputPin.Connect( logger.InputPin );
            fileName.OutputPin.Connect( logger.FileNamePin );
            enable.OutputPin.Connect( logger.EnablePin );
            int closed = 0;
            long progress = 0;
            logger.FileClose += ( sender, args ) => ++closed;
            logger.Progress += ( sender, args ) => progress = args.Position;
            string first = NewFile();

            fileName.Send( first );
            for( int i = 0; i < 4; ++i )
                gen.Pump();

            Assert.Equal( 4 * 256, logger.Logged );
            Assert.Equal( 4 * 256, progress );
            fileName.Send( NewFile() );
            Assert.Equal( 1, closed );
            Assert.Equal( 16 + 4 * 256 * 8, new FileInfo( first ).Length );
            gen.Pump();
            enable.Send( false );
            Assert.Equal( 2, closed );
            Assert.Equal( 256, logger.Logged );
        }

        [Fact]
        public void LoggerStopsAtCeiling()
        {
            var gen = Tone( 256 );
            var logger = new Logger { FileName = NewFile(), Ceiling = 1000 };
            gen.OutputPin.Connect( logger.InputPin );
            int closed = 0;
            logger.FileClose += ( sender, args ) => ++closed;

            for( int i = 0; i < 5; ++i )
                gen.Pump();

            Assert.Equal( 1000, logger.Logged );
            Assert.Equal( 1, closed );
            Assert.Equal( 1000, new Player { FileName = logger.FileName }.SamplesCount );
        }

        [Fact]
        public void PlayerPlaysTheLoggedFileFromItsCurrentSample()
        {
            double[] logged;
            string name = Log( Tone( 256 ), 4, out logged );
            var player = new Player { BufferSize = 256 };
            var fileName = new Stubs.ValueSource();
            fileName.OutputPin.Connect( player.FileNamePin );
            fileName.Send( name );

            double sampleRate;
            double[] played = GeneratorTests.Capture( player.OutputPin, 4 * 256, () => { for( int i = 0; i < 4; ++i ) player.Pump(); }, out sampleRate );
            player.CurrentSample = 500;
            double[] seeked = GeneratorTests.Capture( player.OutputPin, 256, player.Pump );

            Assert.Equal( 1024, player.SamplesCount );
            Assert.Equal( 8000, sampleRate );
            Assert.Equal( logged, played );
            Assert.Equal( logged.Skip( 500 ).Take( 256 ), seeked );
            Assert.Equal( 756, player.CurrentSample );

            player.VCL_PopulateStorage( true );
            player.CurrentSample = 300;
            player.MakeVCLInstance( false );

            Assert.Equal( logged.Skip( 300 ).Take( 256 ), GeneratorTests.Capture( player.OutputPin, 256, player.Pump ) );
        }

        // The file holds 1 + 0.2 n for n = 0..9; playing starts at sample 8, four samples a pump,
        // twice; -1 stands for a zero.
        [Theory]
        [InlineData( PlayerMode.Stop, new[] { 8, 9 } )]
        [InlineData( PlayerMode.Repeat, new[] { 8, 9, 0, 1, 2, 3, 4, 5 } )]
        [InlineData( PlayerMode.Zero, new[] { 8, 9, -1, -1, -1, -1, -1, -1 } )]
        public void PlayerModesAtTheEndOfTheFile( PlayerMode mode, int[] expected )
        {
            double[] logged;
            string name = Log( new SignalGen { SampleRate = 10, BufferSize = 10, Frequency = 1, Amplitude = 1, Offset = 2, SignalType = SignalType.ChainSaw }, 1, out logged );
            var player = new Player { FileName = name, BufferSize = 4, Mode = mode, CurrentSample = 8 };

            double[] played = GeneratorTests.Capture( player.OutputPin, 8, () => { player.Pump(); player.Pump(); } );

            Assert.Equal( expected.Select( n => n < 0 ? 0 : 1 + 0.2 * n ), played, new DoubleComparer() );
        }

        [Theory]
        [InlineData( "" )]
        [InlineData( "no-such-directory/x.sl" )]
        public void LoggerReportsAFileItCannotWrite( string name )
        {
            var gen = Tone( 16 );
            var logger = new Logger { FileName = name == "" ? "" : Path.Combine( Path.GetTempPath(), name ) };
            gen.OutputPin.Connect( logger.InputPin );
            var errors = new List<string>();
            logger.Error += ( sender, args ) => errors.Add( args.Message );

            gen.Pump();
            gen.Pump();

            Assert.Single( errors );
            Assert.Equal( 0, logger.Logged );
        }

        [Theory]
        [InlineData( false )]
        [InlineData( true )]
        public void PlayerReportsAMissingOrForeignFile( bool exists )
        {
            string name = NewFile();
            if( exists )
                File.WriteAllText( name, "not a signal" );

            var player = new Player { FileName = name };
            var errors = new List<int>();
            player.Error += ( sender, args ) => errors.Add( args.ErrorCode );

            double[] played = GeneratorTests.Capture( player.OutputPin, 16, player.Pump );

            Assert.Equal( new[] { exists ? 3 : 2 }, errors );
            Assert.Empty( played );
        }

        class DoubleComparer : IEqualityComparer<double>
        {
            public bool Equals( double x, double y ) { return Math.Abs( x - y ) < 1e-9; }
            public int GetHashCode( double x ) { return 0; }
        }
    }
}
