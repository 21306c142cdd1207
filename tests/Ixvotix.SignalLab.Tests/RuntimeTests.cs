using Ixvotix.SignalLab.Native;
using Xunit;

namespace Ixvotix.SignalLab.Tests
{
    public class RuntimeTests
    {
        [Fact]
        public void FftOfAnImpulseIsFlatAndInvertsBack()
        {
            var input = new System.Numerics.Complex[ 8 ];
            input[ 0 ] = 1;
            var spectrum = TSLFft.Transform( input, false );
            foreach( var bin in spectrum )
                Assert.Equal( 1.0, bin.Real, 12 );

            var back = TSLFft.Transform( spectrum, true );
            Assert.Equal( 8.0, back[ 0 ].Real, 12 );
            Assert.Equal( 0.0, back[ 3 ].Magnitude, 12 );
        }
    }
}
