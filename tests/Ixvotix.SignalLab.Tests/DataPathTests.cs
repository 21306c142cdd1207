using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Stubs;
using Xunit;

namespace Ixvotix.SignalLab.Tests
{
    public class DataPathTests
    {
        // A generator whose Generate handler writes 1..BufferSize.
        static GenericIntGen Counter( int size, double sampleRate = 44100 )
        {
            var generator = new GenericIntGen { BufferSize = size, SampleRate = sampleRate };
            generator.Generate += ( sender, e ) =>
            {
                for( int i = 0; i < e.Buffer.Size; ++i )
                    e.Buffer[ i ] = i + 1;
            };
            return generator;
        }

        // The buffers a GenericInt receives, as arrays.
        static List<int[]> Received( GenericInt sink )
        {
            var received = new List<int[]>();
            sink.ProcessData += ( sender, e ) => received.Add( Enumerable.Range( 0, e.Buffer.Size ).Select( i => e.Buffer[ i ] ).ToArray() );
            return received;
        }

        static IEnumerable<int> Counting( int size, int count ) => Enumerable.Repeat( Enumerable.Range( 1, size ), count ).SelectMany( x => x );

        [Fact]
        public void GeneratedBuffersReachGenericInt()
        {
            var generator = Counter( 5 );
            var sink = new GenericInt();
            object sender = null;
            sink.ProcessData += ( s, e ) => sender = s;
            var received = Received( sink );
            generator.OutputPin.Connect( sink.InputPin );

            for( int i = 0; i < 3; ++i )
                generator.Pump();

            Assert.Equal( 3, received.Count );
            Assert.All( received, buffer => Assert.Equal( new[] { 1, 2, 3, 4, 5 }, buffer ) );
            Assert.Same( sink, sender );
        }

        [Fact]
        public void GenericComplexProcessesAndSendsData()
        {
            var generator = new GenericComplexGen { BufferSize = 3, SampleRate = 1000 };
            generator.Generate += ( s, e ) =>
            {
                for( int i = 0; i < e.Buffer.Size; ++i )
                    e.Buffer[ i ] = new Complex( i, 1 );
            };
            var conjugate = new GenericComplex();
            conjugate.ProcessData += ( s, e ) =>
            {
                var output = new ComplexBuffer( e.Buffer.Size ) { SampleRate = e.Buffer.SampleRate };
                for( int i = 0; i < output.Size; ++i )
                    output[ i ] = Complex.Conjugate( e.Buffer[ i ] );
                conjugate.SendData( output );
            };
            var sink = new GenericComplex();
            ComplexBuffer received = null;
            sink.ProcessData += ( s, e ) => received = e.Buffer;
            generator.OutputPin.Connect( conjugate.InputPin );
            conjugate.OutputPin.Connect( sink.InputPin );

            generator.Pump();

            Assert.Equal( new[] { new Complex( 0, -1 ), new Complex( 1, -1 ), new Complex( 2, -1 ) }, Enumerable.Range( 0, received.Size ).Select( i => received[ i ] ) );
            Assert.Equal( 1000, received.SampleRate );
        }

        [Fact]
        public void RepackMakesBuffersOfBufferSize()
        {
            var generator = Counter( 256 );
            var repack = new Repack { BufferSize = 100 };
            var sink = new GenericInt();
            var received = Received( sink );
            generator.OutputPin.Connect( repack.InputPin );
            repack.OutputPin.Connect( sink.InputPin );

            for( int i = 0; i < 3; ++i )
                generator.Pump();

            Assert.Equal( 7, received.Count );
            Assert.All( received, buffer => Assert.Equal( 100, buffer.Length ) );
            Assert.Equal( Counting( 256, 3 ).Take( 700 ), received.SelectMany( x => x ) );
        }

        [Theory]
        [InlineData( false )]
        [InlineData( true )]
        public void DelayLineDelaysBySamplesOrTime( bool useTime )
        {
            var generator = Counter( 16, 1000 );
            var delay = new DelayLine();
            if( useTime )
            {
                delay.DelayValue.UseTime = true;
                delay.DelayValue.Time = 0.01;
            }
            else
                delay.DelayValue.Samples = 10;

            var sink = new GenericInt();
            var received = Received( sink );
            generator.OutputPin.Connect( delay.InputPin );
            delay.OutputPin.Connect( sink.InputPin );

            generator.Pump();
            generator.Pump();

            Assert.Equal( Enumerable.Repeat( 0, 10 ).Concat( Counting( 16, 2 ) ).Take( 32 ), received.SelectMany( x => x ) );
        }

        [Fact]
        public void SwitchPassesDataOnlyWhileEnabled()
        {
            var generator = Counter( 4 );
            var gate = new Switch { Enabled = false };
            var control = new ValueSource();
            var sink = new GenericInt();
            var received = Received( sink );
            generator.OutputPin.Connect( gate.InputPin );
            gate.OutputPin.Connect( sink.InputPin );
            control.OutputPin.Connect( gate.EnabledPin );

            generator.Pump();
            Assert.Empty( received );

            gate.Enabled = true;
            generator.Pump();
            Assert.Single( received );

            control.Send( false );
            generator.Pump();
            Assert.Single( received );
            Assert.False( gate.Enabled );

            control.Send( true );
            generator.Pump();
            Assert.Equal( 2, received.Count );
        }

        [Fact]
        public void SnapshotPassesDataAndReportsTheLastSamples()
        {
            var generator = Counter( 5 );
            var snapshot = new Snapshot { SnapShotSize = 8 };
            var clock = new ValueSource();
            var taken = new List<object[]>();
            snapshot.SnapshotTaken += ( s, e ) => taken.Add( Enumerable.Range( 0, e.Buffer.Size ).Select( i => e.Buffer[ i ] ).ToArray() );
            var sink = new GenericInt();
            var received = Received( sink );
            generator.OutputPin.Connect( snapshot.InputPin );
            snapshot.OutputPin.Connect( sink.InputPin );
            clock.OutputPin.Connect( snapshot.SnapshotPin );

            for( int i = 0; i < 3; ++i )
                generator.Pump();
            snapshot.TakeSnapshot();
            clock.Send( true );

            Assert.Equal( 3, received.Count );
            Assert.Equal( 2, taken.Count );
            Assert.All( taken, values => Assert.Equal( new object[] { 3, 4, 5, 1, 2, 3, 4, 5 }, values ) );
        }

        [Fact]
        public void HandlerAddedBeforeTheNativeObjectExistsFires()
        {
            var snapshot = new Snapshot( 0 );
            int taken = 0;
            snapshot.SnapshotTaken += ( s, e ) => ++taken;
            snapshot.MakeVCLInstance( false );
            var generator = Counter( 4 );
            generator.OutputPin.Connect( snapshot.InputPin );

            generator.Pump();
            snapshot.TakeSnapshot();

            Assert.Equal( 1, taken );

            // Rebuilt through an add-range after its native object was released.
            snapshot.VCL_PopulateStorage( true );
            snapshot.MakeVCLInstance( true );
            generator.OutputPin.Connect( snapshot.InputPin );
            generator.Pump();
            snapshot.TakeSnapshot();

            Assert.Equal( 2, taken );
        }

        [Fact]
        public void ARemovedHandlerIsNoLongerCalled()
        {
            var generator = new GenericIntGen { BufferSize = 1 };
            var calls = new List<string>();
            IntegerGenerateEvent first = ( s, e ) => calls.Add( "first" );
            IntegerGenerateEvent second = ( s, e ) => calls.Add( "second" );
            generator.Generate += first;
            generator.Generate += second;

            generator.Generate -= second;
            generator.Pump();
            generator.Generate -= first;
            generator.Pump();
            generator.Generate += second;
            generator.Pump();

            Assert.Equal( new[] { "first", "second" }, calls );
        }

        [Fact]
        public void OneSourceFeedsEveryConnectedSinkUntilDisconnected()
        {
            var generator = Counter( 3 );
            var first = new GenericInt();
            var second = new GenericInt();
            var toFirst = Received( first );
            var toSecond = Received( second );
            generator.OutputPin.Connect( first.InputPin );
            generator.OutputPin.Connect( second.InputPin );

            generator.Pump();
            generator.OutputPin.Disconnect( second.InputPin );
            generator.Pump();

            Assert.Equal( 2, toFirst.Count );
            Assert.Single( toSecond );
        }

        [Fact]
        public void DataOfAKindAComponentDoesNotTakeIsIgnored()
        {
            var generator = new GenericComplexGen { BufferSize = 4 };
            generator.Generate += ( s, e ) => e.Buffer[ 0 ] = 1;
            var sink = new GenericInt();
            var received = Received( sink );
            generator.OutputPin.Connect( sink.InputPin );

            generator.Pump();

            Assert.Empty( received );
        }
    }
}
