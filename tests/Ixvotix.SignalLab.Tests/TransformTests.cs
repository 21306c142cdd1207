using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Xunit;

namespace Ixvotix.SignalLab.Tests
{
    public class TransformTests
    {
        const double Tolerance = 1e-9;

        /// <summary>
        /// Amplitude 1 at 8000 Hz in buffers of 1024 samples: 1000 Hz falls on bin 128 of a
        /// 1024-point FFT.
        /// </summary>
        static SignalGen Tone( double frequency, double phase = 0, double offset = 0, int bufferSize = 1024 )
        {
            return new SignalGen { SignalType = SignalType.Tone, Frequency = frequency, Phase = phase, Offset = offset, Amplitude = 1, SampleRate = 8000, BufferSize = bufferSize };
        }

        static double[] ToneSamples( int count, double phase = 0 )
        {
            return Enumerable.Range( 0, count ).Select( i => Math.Sin( 2 * Math.PI * 1000 * i / 8000 + phase ) ).ToArray();
        }

        static RandomGen Constant( double value, int size )
        {
            return new RandomGen { Low = value, High = value, BufferSize = size };
        }

        static GenericComplexGen ComplexSource( params Complex[] values )
        {
            var gen = new GenericComplexGen { BufferSize = values.Length, SampleRate = 8000 };
            gen.Generate += ( sender, args ) => { for( int i = 0; i < values.Length; ++i ) args.Buffer[ i ] = values[ i ]; };
            return gen;
        }

        static OpenWire.Proxy.SourcePin Real( GenericComplexGen gen )
        {
            var toReal = new ComplexToReal();
            gen.OutputPin.Connect( toReal.InputPin );
            return toReal.RealOutputPin;
        }

        /// <summary>
        /// The last size samples that left the pin, read through a Snapshot.
        /// </summary>
        static Func<T[]> Capture<T>( OpenWire.Proxy.SourcePin pin, int size )
        {
            var snapshot = new Snapshot { SnapShotSize = size };
            T[] taken = new T[ 0 ];
            snapshot.SnapshotTaken += ( sender, args ) => taken = Enumerable.Range( 0, args.Buffer.Size ).Select( i => (T)args.Buffer[ i ] ).ToArray();
            pin.Connect( snapshot.InputPin );
            return () => { snapshot.TakeSnapshot(); return taken; };
        }

        static void Close( IEnumerable<double> expected, IEnumerable<double> actual, double tolerance = Tolerance )
        {
            Assert.Equal( expected.Count(), actual.Count() );
            foreach( var pair in expected.Zip( actual, ( e, a ) => new { e, a } ) )
                Assert.InRange( pair.a, pair.e - tolerance, pair.e + tolerance );
        }

        static void Close( IEnumerable<Complex> expected, IEnumerable<Complex> actual )
        {
            Close( expected.Select( c => c.Real ), actual.Select( c => c.Real ) );
            Close( expected.Select( c => c.Imaginary ), actual.Select( c => c.Imaginary ) );
        }

        [Fact]
        public void FourierFindsTheToneFrequencyAndItsSpectrumPeaksAtItsBin()
        {
            var gen = Tone( 1000 );
            var fourier = new Fourier { Order = 10 };
            gen.OutputPin.Connect( fourier.InputPin );
            var spectrum = Capture<double>( fourier.SpectrumOutputPin, 1024 );
            var results = new List<FrequencyEventArgs>();
            fourier.FrequencyResult += ( sender, args ) => results.Add( args );

            gen.Pump();

            var result = Assert.Single( results );
            Assert.InRange( result.Frequency, 1000 - 8000.0 / 1024, 1000 + 8000.0 / 1024 );
            Assert.Equal( 4000, result.MaxFrequency );
            double[] magnitudes = spectrum().Take( 512 ).ToArray();
            Assert.Equal( 128, Array.IndexOf( magnitudes, magnitudes.Max() ) );
        }

        [Theory]
        [InlineData( false, 0 )]
        [InlineData( true, 1000 )]
        public void FourierSkipsTheDCBinWithIgnoreDC( bool ignoreDC, double expected )
        {
            var gen = Tone( 1000, offset: 5 );
            var fourier = new Fourier { IgnoreDC = ignoreDC };
            gen.OutputPin.Connect( fourier.InputPin );
            double frequency = -1;
            fourier.FrequencyResult += ( sender, args ) => frequency = args.Frequency;

            gen.Pump();

            Assert.Equal( expected, frequency, 6 );
        }

        [Fact]
        public void FourierFrequencyOutputPinDrivesSignalGenFrequency()
        {
            var gen = Tone( 1000 );
            var fourier = new Fourier();
            var follower = new SignalGen();
            gen.OutputPin.Connect( fourier.InputPin );
            fourier.FrequencyOutputPin.Connect( follower.FrequencyPin );

            gen.Pump();

            Assert.Equal( 1000, follower.Frequency, 6 );
        }

        [Theory]
        [InlineData( FourierNormalization.fwNone, 512 )]
        [InlineData( FourierNormalization.fwSqrtN, 16 )]
        [InlineData( FourierNormalization.fwN, 0.5 )]
        public void FourierNormalizationScalesTheSpectrum( FourierNormalization normalization, double peak )
        {
            var gen = Tone( 1000 );
            var fourier = new Fourier { Normalization = normalization };
            gen.OutputPin.Connect( fourier.InputPin );
            var spectrum = Capture<double>( fourier.SpectrumOutputPin, 1024 );

            gen.Pump();

            Assert.Equal( peak, spectrum()[ 128 ], 9 );
        }

        [Theory]
        [InlineData( FourierNormalization.fwNone )]
        [InlineData( FourierNormalization.fwSqrtN )]
        [InlineData( FourierNormalization.fwN )]
        public void InverseFourierReturnsTheToneForTheSameOrderAndNormalization( FourierNormalization normalization )
        {
            var gen = Tone( 1000, bufferSize: 256 );
            var fourier = new Fourier { Order = 9, Normalization = normalization };
            var inverse = new InverseFourier { Order = 9, Normalization = normalization };
            gen.OutputPin.Connect( fourier.InputPin );
            fourier.OutputPin.Connect( inverse.InputPin );
            var output = Capture<double>( inverse.OutputPin, 512 );

            gen.Pump();
            gen.Pump();

            Close( ToneSamples( 512 ), output() );
        }

        [Fact]
        public void InverseComplexFourierReturnsTheTone()
        {
            var gen = Tone( 1000 );
            var fourier = new Fourier();
            var inverse = new InverseComplexFourier();
            gen.OutputPin.Connect( fourier.InputPin );
            fourier.OutputPin.Connect( inverse.InputPin );
            var output = Capture<Complex>( inverse.OutputPin, 1024 );

            gen.Pump();

            Close( ToneSamples( 1024 ).Select( x => new Complex( x, 0 ) ), output() );
        }

        [Theory]
        [InlineData( 64, 1, 0u, 4 )]
        [InlineData( 64, 1, 8u, 7 )]
        [InlineData( 64, 1, 32u, 2 )]
        [InlineData( 24, 2, 0u, 3 )]
        public void FourierTakesFramesEverySamplingWindowStepAcrossBuffers( int bufferSize, int pumps, uint step, int frames )
        {
            var gen = Tone( 1000, bufferSize: bufferSize );
            var fourier = new Fourier { Order = 4, SamplingWindowStep = step };
            gen.OutputPin.Connect( fourier.InputPin );
            int count = 0;
            fourier.FrequencyResult += ( sender, args ) => ++count;

            for( int i = 0; i < pumps; ++i )
                gen.Pump();

            Assert.Equal( frames, count );
        }

        [Fact]
        public void DftOfAnImpulseIsAllOnes()
        {
            var gen = ComplexSource( 1, 0, 0, 0 );
            var dft = new Dft();
            gen.OutputPin.Connect( dft.InputPin );
            var output = Capture<Complex>( dft.OutputPin, 4 );

            gen.Pump();

            Close( Enumerable.Repeat( Complex.One, 4 ), output() );
        }

        [Fact]
        public void InverseDftInvertsDft()
        {
            var gen = new RandomGen { Low = -1, High = 1, BufferSize = 6 };
            var input = Capture<double>( gen.OutputPin, 6 );
            var dft = new Dft();
            var inverse = new InverseDft();
            gen.OutputPin.Connect( dft.InputPin );
            dft.OutputPin.Connect( inverse.InputPin );
            var output = Capture<double>( inverse.OutputPin, 6 );

            gen.Pump();

            Close( input(), output() );
        }

        [Fact]
        public void InverseComplexDftInvertsDft()
        {
            Complex[] values = { new Complex( 1, 2 ), new Complex( -3, 0.5 ), new Complex( 0, -1 ), new Complex( 2, 2 ), new Complex( 0.25, 4 ) };
            var gen = ComplexSource( values );
            var dft = new Dft();
            var inverse = new InverseComplexDft();
            gen.OutputPin.Connect( dft.InputPin );
            dft.OutputPin.Connect( inverse.InputPin );
            var output = Capture<Complex>( inverse.OutputPin, 5 );

            gen.Pump();

            Close( values, output() );
        }

        [Fact]
        public void DctIsTheOrthonormalDctII()
        {
            var gen = Constant( 1, 4 );
            var dct = new Dct();
            gen.OutputPin.Connect( dct.InputPin );
            var output = Capture<double>( dct.OutputPin, 4 );

            gen.Pump();

            Close( new[] { 2.0, 0, 0, 0 }, output() );
        }

        [Fact]
        public void InverseDctReturnsTheInputOfDct()
        {
            var gen = new RandomGen { Low = -1, High = 1, BufferSize = 7 };
            var input = Capture<double>( gen.OutputPin, 7 );
            var dct = new Dct();
            var inverse = new InverseDct();
            gen.OutputPin.Connect( dct.InputPin );
            dct.OutputPin.Connect( inverse.InputPin );
            var output = Capture<double>( inverse.OutputPin, 7 );

            gen.Pump();

            Close( input(), output() );
        }

        [Fact]
        public void HaarGivesPairwiseAveragesAndHalfDifferences()
        {
            var gen = ComplexSource( 1, 3, 5, 9 );
            var haar = new Haar();
            Real( gen ).Connect( haar.InputPin );
            var coarse = Capture<double>( haar.CoarseOutputPin, 2 );
            var detail = Capture<double>( haar.DetailOutputPin, 2 );

            gen.Pump();

            Close( new[] { 2.0, 7 }, coarse() );
            Close( new[] { -1.0, -2 }, detail() );
        }

        [Fact]
        public void HaarKeepsAnOddLastSampleForTheNextBuffer()
        {
            var gen = ComplexSource( 1, 3, 5 );
            var haar = new Haar();
            Real( gen ).Connect( haar.InputPin );
            var coarse = Capture<double>( haar.CoarseOutputPin, 3 );

            gen.Pump();
            gen.Pump();

            Close( new[] { 2.0, 3, 4 }, coarse() );
        }

        [Fact]
        public void InverseHaarReturnsTheInputOfHaar()
        {
            var gen = new RandomGen { Low = -1, High = 1, BufferSize = 8 };
            var input = Capture<double>( gen.OutputPin, 8 );
            var haar = new Haar();
            var inverse = new InverseHaar();
            gen.OutputPin.Connect( haar.InputPin );
            haar.CoarseOutputPin.Connect( inverse.CoarseInputPin );
            haar.DetailOutputPin.Connect( inverse.DetailInputPin );
            var output = Capture<double>( inverse.OutputPin, 8 );

            gen.Pump();

            Close( input(), output() );
        }

        [Fact]
        public void HilbertShiftsACosineIntoASine()
        {
            var gen = Tone( 1000, phase: Math.PI / 2 );
            var hilbert = new Hilbert { BufferSize = 1024 };
            gen.OutputPin.Connect( hilbert.InputPin );
            var shifted = Capture<double>( hilbert.ShiftedOutputPin, 1024 );
            var analytic = Capture<Complex>( hilbert.OutputPin, 1024 );

            gen.Pump();

            Close( ToneSamples( 1024 ), shifted() );
            Close( ToneSamples( 1024, Math.PI / 2 ), analytic().Select( c => c.Real ) );
        }

        [Fact]
        public void GoertzOneMeasuresItsFrequencyOnly()
        {
            var gen = Tone( 1000 );
            var atTone = new GoertzOne { Frequency = 1000 };
            var elsewhere = new GoertzOne { Frequency = 1500 };
            gen.OutputPin.Connect( atTone.InputPin );
            gen.OutputPin.Connect( elsewhere.InputPin );
            ComplexNotifyEventArgs result = null;
            double elsewhereMagnitude = -1;
            atTone.Calculate += ( sender, args ) => result = args;
            elsewhere.Calculate += ( sender, args ) => elsewhereMagnitude = args.SpectrumValue;

            gen.Pump();

            Assert.Equal( 512, result.SpectrumValue, 6 );
            Assert.Equal( -512, result.ImaginaryValue, 6 );
            Assert.InRange( elsewhereMagnitude, 0, result.SpectrumValue / 1000 );
        }

        [Theory]
        [InlineData( false, false, new[] { 25.0, 1 } )]
        [InlineData( true, false, new[] { 5.0, 1 } )]
        [InlineData( false, true, new[] { 25.0 } )]
        public void PowerSpectrumGivesPowerOrMagnitude( bool magnitude, bool processHalf, double[] expected )
        {
            var gen = ComplexSource( new Complex( 3, 4 ), 1 );
            var power = new PowerSpectrum { Magnitude = magnitude, ProcessHalf = processHalf };
            gen.OutputPin.Connect( power.InputPin );
            var output = Capture<double>( power.OutputPin, 2 );

            gen.Pump();

            Close( expected, output() );
        }

        [Fact]
        public void ApplyWindowWithHannOnOnesGivesTheHannWindowOnce()
        {
            var gen = Constant( 1, 8 );
            var window = new ApplyWindow { WindowType = ExtendedWindowType.Hann };
            gen.OutputPin.Connect( window.InputPin );
            var output = Capture<double>( window.OutputPin, 8 );
            var calculated = new List<double>();
            window.WindowCalculated += ( sender, args ) => calculated.Add( args.Value );

            gen.Pump();
            gen.Pump();

            double[] hann = Enumerable.Range( 0, 8 ).Select( i => 0.5 - 0.5 * Math.Cos( 2 * Math.PI * i / 7 ) ).ToArray();
            Close( hann, output() );
            Assert.Equal( hann.Average(), Assert.Single( calculated ), 9 );
        }

        /// <summary>
        /// Every window is symmetric with 1 in the middle; the ends tell them apart (Gaussian:
        /// exp( -Alpha^2 / 2 ), Kaiser: 1 / I0( Alpha ), I0( 2.5 ) = 3.28983914...).
        /// </summary>
        [Theory]
        [InlineData( ExtendedWindowType.NoWindow, 1 )]
        [InlineData( ExtendedWindowType.Hamming, 0.08 )]
        [InlineData( ExtendedWindowType.Hann, 0 )]
        [InlineData( ExtendedWindowType.Blackman, 0 )]
        [InlineData( ExtendedWindowType.Gaussian, 0.04393693362340742 )]
        [InlineData( ExtendedWindowType.Kaiser, 0.3039662294153687 )]
        public void WindowsAreSymmetricPeakInTheMiddleAndDifferAtTheEnds( ExtendedWindowType type, double end )
        {
            var gen = Constant( 1, 9 );
            var window = new ApplyWindow { WindowType = type, Alpha = 2.5 };
            gen.OutputPin.Connect( window.InputPin );
            var output = Capture<double>( window.OutputPin, 9 );

            gen.Pump();

            double[] w = output();
            Close( w.Reverse(), w );
            Assert.Equal( 1, w[ 4 ], 9 );
            Assert.Equal( end, w[ 0 ], 9 );
        }

        [Theory]
        [InlineData( WindowType.Rectangular, ExtendedWindowType.NoWindow )]
        [InlineData( WindowType.Hamming, ExtendedWindowType.Hamming )]
        [InlineData( WindowType.Hann, ExtendedWindowType.Hann )]
        [InlineData( WindowType.Blackman, ExtendedWindowType.Blackman )]
        [InlineData( WindowType.Gaussian, ExtendedWindowType.Gaussian )]
        [InlineData( WindowType.WindowKaiser, ExtendedWindowType.Kaiser )]
        public void DftWindowsTheBufferLikeApplyWindow( WindowType type, ExtendedWindowType extended )
        {
            var gen = Constant( 1, 9 );
            var dft = new Dft { WindowType = type, Alpha = 2.5 };
            var window = new ApplyWindow { WindowType = extended, Alpha = 2.5 };
            gen.OutputPin.Connect( dft.InputPin );
            gen.OutputPin.Connect( window.InputPin );
            var spectrum = Capture<Complex>( dft.OutputPin, 9 );
            var windowed = Capture<double>( window.OutputPin, 9 );

            gen.Pump();

            Assert.Equal( windowed().Sum(), spectrum()[ 0 ].Real, 9 );
        }
    }
}
