using System.Collections.Generic;
using Xunit;

namespace Ixvotix.SignalLab.Tests
{
    public class CommonTests
    {
        static RandomGen Constant( double value )
        {
            return new RandomGen { Low = value, High = value, BufferSize = 16 };
        }

        static List<double> Meter( OpenWire.Proxy.SourcePin source )
        {
            var values = new List<double>();
            var meter = new RMSMeter();
            meter.ValueChange += ( sender, args ) => values.Add( args.Value );
            source.Connect( meter.InputPin );
            return values;
        }

        [Fact]
        public void MultiInputBaseSendsOnceEveryInputDelivered()
        {
            var positive = Constant( 5 );
            var negative = Constant( 2 );
            var subtract = new Subtract();
            positive.OutputPin.Connect( subtract.PositiveInputPin );
            negative.OutputPin.Connect( subtract.NegativeInputPin );
            var values = Meter( subtract.OutputPin );

            positive.Pump();
            Assert.Empty( values );
            negative.Pump();

            Assert.Equal( new[] { 3.0 }, values.ToArray() );
        }

        [Fact]
        public void GeneratorSettingsMadeBeforeTheNativeObjectReachIt()
        {
            var gen = new RandomGen( 0 );
            gen.SampleRate = 8000;
            gen.BufferSize = 16;

            gen.MakeVCLInstance( false );

            Assert.NotEqual( 0, gen.Get_Own_Handle() );
            Assert.Equal( 8000, gen.SampleRate );
            Assert.Equal( 16, gen.BufferSize );
        }
    }
}
