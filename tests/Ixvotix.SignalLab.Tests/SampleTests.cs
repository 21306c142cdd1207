using System;
using System.Collections.Generic;
using System.Numerics;
using OpenWire.Proxy;
using Xunit;

namespace Ixvotix.SignalLab.Tests
{
    public class SampleTests
    {
        const double Rate = 8000;

        // Each source sends its k-th buffer in round k of Pump.
        readonly List<Action<int>> sources = new List<Action<int>>();
        int rounds;

        SourcePin Complexes( params Complex[][] buffers )
        {
            var generator = new GenericComplexGen { SampleRate = Rate };
            Complex[] next = null;
            generator.Generate += ( sender, e ) => { for( int i = 0; i < next.Length; ++i ) e.Buffer[ i ] = next[ i ]; };
            rounds = Math.Max( rounds, buffers.Length );
            sources.Add( k => { if( k < buffers.Length ) { next = buffers[ k ]; generator.BufferSize = next.Length; generator.Pump(); } } );
            return generator.OutputPin;
        }

        // Real buffers: the real parts of a GenericComplexGen through ComplexToReal.
        SourcePin Reals( params double[][] buffers )
        {
            var split = new ComplexToReal();
            Complexes( Array.ConvertAll( buffers, b => Array.ConvertAll( b, x => new Complex( x, 0 ) ) ) ).Connect( split.InputPin );
            return split.RealOutputPin;
        }

        SourcePin Ints( params int[][] buffers )
        {
            var generator = new GenericIntGen { SampleRate = Rate };
            int[] next = null;
            generator.Generate += ( sender, e ) => { for( int i = 0; i < next.Length; ++i ) e.Buffer[ i ] = next[ i ]; };
            rounds = Math.Max( rounds, buffers.Length );
            sources.Add( k => { if( k < buffers.Length ) { next = buffers[ k ]; generator.BufferSize = next.Length; generator.Pump(); } } );
            return generator.OutputPin;
        }

        // Everything that leaves output while the sources are pumped, as a Snapshot keeps it; the
        // sample rate must have come through.
        static Func<T[]> Catch<T>( SourcePin output )
        {
            var snapshot = new Snapshot();
            output.Connect( snapshot.InputPin );
            return () =>
            {
                T[] result = null;
                snapshot.SnapshotTaken += ( sender, e ) =>
                {
                    Assert.Equal( Rate, e.Buffer.SampleRate );
                    result = new T[ e.Buffer.Size ];
                    for( int i = 0; i < result.Length; ++i )
                        result[ i ] = (T)e.Buffer[ i ];
                };
                snapshot.TakeSnapshot();
                return result;
            };
        }

        void Pump()
        {
            for( int k = 0; k < rounds; ++k )
                foreach( var source in sources )
                    source( k );
        }

        T[] Run<T>( SourcePin output )
        {
            var result = Catch<T>( output );
            Pump();
            return result();
        }

        static void Near( Complex[] expected, Complex[] actual )
        {
            Assert.Equal( expected.Length, actual.Length );
            for( int i = 0; i < expected.Length; ++i )
            {
                Assert.Equal( expected[ i ].Real, actual[ i ].Real, 9 );
                Assert.Equal( expected[ i ].Imaginary, actual[ i ].Imaginary, 9 );
            }
        }

        [Fact]
        public void AbsGivesAbsoluteValues()
        {
            var abs = new Abs();
            Reals( new[] { -2, 3, -0.5 } ).Connect( abs.InputPin );
            Assert.Equal( new[] { 2, 3, 0.5 }, Run<double>( abs.OutputPin ) );
        }

        [Fact]
        public void RemoveDCSubtractsTheMeanOfEachBuffer()
        {
            var remove = new RemoveDC();
            Reals( new double[] { 1, 2, 3, 6 }, new double[] { 5, 7 } ).Connect( remove.InputPin );
            Assert.Equal( new double[] { -2, -1, 0, 3, -1, 1 }, Run<double>( remove.OutputPin ) );
        }

        [Theory]
        [InlineData( RealApplyOperation.Add, 9, 1.5 )]
        [InlineData( RealApplyOperation.Subtract, 3, -4.5 )]
        [InlineData( RealApplyOperation.Multiply, 18, -4.5 )]
        [InlineData( RealApplyOperation.Divide, 2, -0.5 )]
        public void ApplyRealConstAppliesValue( RealApplyOperation operation, double first, double second )
        {
            var apply = new ApplyRealConst { Value = 3, ApplyOperation = operation };
            Reals( new[] { 6, -1.5 } ).Connect( apply.InputPin );
            Assert.Equal( new[] { first, second }, Run<double>( apply.OutputPin ) );
        }

        [Fact]
        public void ApplyRealConstDividesByZeroAsFloatingPoint()
        {
            var apply = new ApplyRealConst { Value = 0, ApplyOperation = RealApplyOperation.Divide };
            Reals( new double[] { 1, -1, 0 } ).Connect( apply.InputPin );
            Assert.Equal( new[] { double.PositiveInfinity, double.NegativeInfinity, double.NaN }, Run<double>( apply.OutputPin ) );
        }

        [Theory]
        [InlineData( IntApplyOperation.Add, 3, 10, -4 )]
        [InlineData( IntApplyOperation.Subtract, 3, 4, -10 )]
        [InlineData( IntApplyOperation.Multiply, 3, 21, -21 )]
        [InlineData( IntApplyOperation.Divide, 3, 2, -2 )]
        [InlineData( IntApplyOperation.Divide, 0, 0, 0 )]
        public void ApplyIntConstAppliesValueTruncatingAndGivingZeroForDivisionByZero( IntApplyOperation operation, int value, int first, int second )
        {
            var apply = new ApplyIntConst { Value = value, ApplyOperation = operation };
            Ints( new[] { 7, -7 } ).Connect( apply.InputPin );
            Assert.Equal( new[] { first, second }, Run<int>( apply.OutputPin ) );
        }

        [Theory]
        [InlineData( ComplexApplyOperation.Add, 4, 6 )]
        [InlineData( ComplexApplyOperation.Subtract, 2, 2 )]
        [InlineData( ComplexApplyOperation.Multiply, -5, 10 )]
        [InlineData( ComplexApplyOperation.Divide, 2.2, -0.4 )]
        public void ApplyComplexConstAppliesValue( ComplexApplyOperation operation, double real, double imaginary )
        {
            var apply = new ApplyComplexConst { RealValue = 1, ImagValue = 2, ApplyOperation = operation };
            Complexes( new[] { new Complex( 3, 4 ) } ).Connect( apply.InputPin );
            Near( new[] { new Complex( real, imaginary ) }, Run<Complex>( apply.OutputPin ) );
        }

        [Theory]
        [InlineData( false )]
        [InlineData( true )]
        public void ConjugateConjugatesAndFlipReverses( bool flip )
        {
            var conjugate = new Conjugate { Flip = flip };
            Complexes( new[] { new Complex( 1, 2 ), new Complex( 3, -4 ) } ).Connect( conjugate.InputPin );
            var expected = new[] { new Complex( 1, -2 ), new Complex( 3, 4 ) };
            if( flip )
                Array.Reverse( expected );

            Assert.Equal( expected, Run<Complex>( conjugate.OutputPin ) );
        }

        [Theory]
        [InlineData( LdBMode.Db, 20, 40 )]
        [InlineData( LdBMode.PowerDb, 10, 20 )]
        public void RealTodBGivesDecibelsOfEachMode( LdBMode mode, double first, double second )
        {
            var dB = new RealTodB { Mode = mode };
            Reals( new double[] { 10, -100 } ).Connect( dB.InputPin );
            Near( new Complex[] { first, second }, Array.ConvertAll( Run<double>( dB.OutputPin ), x => (Complex)x ) );
        }

        [Fact]
        public void ToSquareGivesHighAtOrAboveLevel()
        {
            var square = new ToSquare { Level = 0.5, High = 1, Low = -1 };
            Reals( new[] { 0.2, 0.5, 0.9 } ).Connect( square.InputPin );
            Assert.Equal( new double[] { -1, 1, 1 }, Run<double>( square.OutputPin ) );
        }

        [Theory]
        [InlineData( true, 3, -3, 1 )]
        [InlineData( false, 2, -2, 1 )]
        public void RealToIntRoundsOrTruncates( bool round, int first, int second, int third )
        {
            var toInt = new RealToInt { Round = round };
            Reals( new[] { 2.5, -2.7, 1.2 } ).Connect( toInt.InputPin );
            Assert.Equal( new[] { first, second, third }, Run<int>( toInt.OutputPin ) );
        }

        [Fact]
        public void IntToRealConverts()
        {
            var toReal = new IntToReal();
            Ints( new[] { 3, -4 } ).Connect( toReal.InputPin );
            Assert.Equal( new double[] { 3, -4 }, Run<double>( toReal.OutputPin ) );
        }

        [Fact]
        public void RealToComplexJoinsRealAndImaginaryParts()
        {
            var join = new RealToComplex();
            Reals( new double[] { 1, 2 } ).Connect( join.RealInputPin );
            Reals( new double[] { 3, 4 } ).Connect( join.ImagInputPin );
            Assert.Equal( new[] { new Complex( 1, 3 ), new Complex( 2, 4 ) }, Run<Complex>( join.OutputPin ) );
        }

        [Fact]
        public void ComplexToRealSplitsRealAndImaginaryParts()
        {
            var split = new ComplexToReal();
            Complexes( new[] { new Complex( 1, 2 ), new Complex( 3, -4 ) } ).Connect( split.InputPin );
            var real = Catch<double>( split.RealOutputPin );
            var imaginary = Catch<double>( split.ImagOutputPin );
            Pump();
            Assert.Equal( new double[] { 1, 3 }, real() );
            Assert.Equal( new double[] { 2, -4 }, imaginary() );
        }

        [Fact]
        public void PolarToCartGivesCartesianForm()
        {
            var polar = new PolarToCart();
            Reals( new double[] { 2 } ).Connect( polar.MagnInputPin );
            Reals( new[] { Math.PI / 2 } ).Connect( polar.PhaseInputPin );
            Near( new[] { new Complex( 0, 2 ) }, Run<Complex>( polar.OutputPin ) );
        }

        [Fact]
        public void MedianGivesRunningMediansAcrossBuffers()
        {
            var median = new Median { Mask = 3 };
            Reals( new double[] { 1, 9 }, new double[] { 2, 8, 3 } ).Connect( median.InputPin );
            Assert.Equal( new double[] { 0, 1, 2, 8, 3 }, Run<double>( median.OutputPin ) );
        }

        [Theory]
        [InlineData( CombFeed.Forwards, 0 )]
        [InlineData( CombFeed.Backwards, 0.25 )]
        public void CombFilterFeedsForwardsOrBackAcrossBuffers( CombFeed feed, double last )
        {
            var comb = new CombFilter { Feed = feed, Delay = 2, Coefficient = 0.5 };
            Reals( new double[] { 1, 0, 0 }, new double[] { 0, 0 } ).Connect( comb.InputPin );
            Assert.Equal( new[] { 1, 0, 0.5, 0, last }, Run<double>( comb.OutputPin ) );
        }

        [Fact]
        public void AddOfThreeInputsSumsThem()
        {
            var add = new Add();
            add.InputPins.Count = 3;
            Reals( new double[] { 1, 2 } ).Connect( add.InputPins[ 0 ] );
            Reals( new double[] { 10, 20 } ).Connect( add.InputPins[ 1 ] );
            Reals( new double[] { 100, 200 } ).Connect( add.InputPins[ 2 ] );
            Assert.Equal( new double[] { 111, 222 }, Run<double>( add.OutputPin ) );
        }

        [Fact]
        public void MultiplyMultipliesItsInputs()
        {
            var multiply = new Multiply();
            Reals( new double[] { 2, 3 } ).Connect( multiply.InputPins[ 0 ] );
            Reals( new double[] { 4, -5 } ).Connect( multiply.InputPins[ 1 ] );
            Assert.Equal( new double[] { 8, -15 }, Run<double>( multiply.OutputPin ) );
        }

        [Fact]
        public void AnInputThatIsNotConnectedLeavesTheOthersAsTheyAre()
        {
            var multiply = new Multiply();
            Reals( new double[] { 2, 3 } ).Connect( multiply.InputPins[ 1 ] );
            Assert.Equal( new double[] { 2, 3 }, Run<double>( multiply.OutputPin ) );
        }

        [Fact]
        public void AddComplexSumsItsInputs()
        {
            var add = new AddComplex();
            Complexes( new[] { new Complex( 1, 1 ) } ).Connect( add.InputPins[ 0 ] );
            Complexes( new[] { new Complex( 2, -3 ) } ).Connect( add.InputPins[ 1 ] );
            Assert.Equal( new[] { new Complex( 3, -2 ) }, Run<Complex>( add.OutputPin ) );
        }

        [Fact]
        public void MultiplyComplexMultipliesItsInputs()
        {
            var multiply = new MultiplyComplex();
            Complexes( new[] { new Complex( 1, 1 ) } ).Connect( multiply.InputPins[ 0 ] );
            Complexes( new[] { new Complex( 1, -1 ) } ).Connect( multiply.InputPins[ 1 ] );
            Assert.Equal( new[] { new Complex( 2, 0 ) }, Run<Complex>( multiply.OutputPin ) );
        }

        [Fact]
        public void SubtractGivesPositiveMinusNegativeOverTheShorterInput()
        {
            var subtract = new Subtract();
            Reals( new double[] { 5, 7, 9 } ).Connect( subtract.PositiveInputPin );
            Reals( new double[] { 2, 10 } ).Connect( subtract.NegativeInputPin );
            Assert.Equal( new double[] { 3, -3 }, Run<double>( subtract.OutputPin ) );
        }

        [Fact]
        public void SubtractComplexGivesPositiveMinusNegative()
        {
            var subtract = new SubtractComplex();
            Complexes( new[] { new Complex( 3, 4 ) } ).Connect( subtract.PositiveInputPin );
            Complexes( new[] { new Complex( 1, 1 ) } ).Connect( subtract.NegativeInputPin );
            Assert.Equal( new[] { new Complex( 2, 3 ) }, Run<Complex>( subtract.OutputPin ) );
        }

        [Fact]
        public void DivideDividesAndByZeroGivesInfinityOrNaN()
        {
            var divide = new Divide();
            Reals( new double[] { 6, 1, -1, 0 } ).Connect( divide.DivisibleInputPin );
            Reals( new double[] { 3, 0, 0, 0 } ).Connect( divide.DividerInputPin );
            Assert.Equal( new[] { 2, double.PositiveInfinity, double.NegativeInfinity, double.NaN }, Run<double>( divide.OutputPin ) );
        }

        [Fact]
        public void DivideComplexDividesAndByZeroGivesNaN()
        {
            var divide = new DivideComplex();
            Complexes( new[] { new Complex( 3, 4 ), Complex.One } ).Connect( divide.DivisibleInputPin );
            Complexes( new[] { new Complex( 1, 2 ), Complex.Zero } ).Connect( divide.DividerInputPin );
            var result = Run<Complex>( divide.OutputPin );
            Near( new[] { new Complex( 2.2, -0.4 ) }, new[] { result[ 0 ] } );
            Assert.True( double.IsNaN( result[ 1 ].Real ) && double.IsNaN( result[ 1 ].Imaginary ) );
        }
    }
}
