using System;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Base of the one-input filters: each buffer of TIn arriving on InputPin goes out of OutputPin
    /// as the buffer Process makes of it, with the same sample rate. Buffers of other kinds are
    /// ignored.
    /// </summary>
    public abstract class TSLSampleFilter<TIn, TOut> : TSLObject
    {
        protected TSLSampleFilter()
        {
            AddSink<TSLBuffer<TIn>>( "InputPin", ABuffer => Send( "OutputPin", new TSLBuffer<TOut>( Process( ABuffer.Data ), ABuffer.SampleRate ) ) );
            AddSource( "OutputPin" );
        }

        protected abstract TOut[] Process( TIn[] AData );
    }

    public class TSLAbs : TSLSampleFilter<double, double>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLAbs>( "TSLAbs" );
        }

        protected override double[] Process( double[] AData )
        {
            return Array.ConvertAll( AData, Math.Abs );
        }
    }

    /// <summary>
    /// Subtracts the mean of each buffer from its samples.
    /// </summary>
    public class TSLRemoveDC : TSLSampleFilter<double, double>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLRemoveDC>( "TSLRemoveDC" );
        }

        protected override double[] Process( double[] AData )
        {
            double AMean = 0;
            foreach( double AValue in AData )
                AMean += AValue / AData.Length;

            return Array.ConvertAll( AData, AValue => AValue - AMean );
        }
    }

    public class TSLApplyRealConst : TSLSampleFilter<double, double>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLApplyRealConst>( "TSLApplyRealConst" );
        }

        public double Value { get; set; }

        /// <summary>
        /// Each sample x becomes x + Value, x - Value, x * Value or x / Value; Add by default.
        /// Division by zero follows floating point: +-Infinity, or NaN for 0 / 0.
        /// </summary>
        public RealApplyOperation ApplyOperation { get; set; } = RealApplyOperation.Add;

        protected override double[] Process( double[] AData )
        {
            switch( ApplyOperation )
            {
                case RealApplyOperation.Subtract: return Array.ConvertAll( AData, AValue => AValue - Value );
                case RealApplyOperation.Multiply: return Array.ConvertAll( AData, AValue => AValue * Value );
                case RealApplyOperation.Divide: return Array.ConvertAll( AData, AValue => AValue / Value );
                default: return Array.ConvertAll( AData, AValue => AValue + Value );
            }
        }
    }

    public class TSLApplyIntConst : TSLSampleFilter<int, int>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLApplyIntConst>( "TSLApplyIntConst" );
        }

        public int Value { get; set; }

        /// <summary>
        /// Each sample x becomes x + Value, x - Value, x * Value or x / Value; Multiply by default.
        /// Results wrap around on overflow; division truncates toward zero, and division by zero
        /// gives 0.
        /// </summary>
        public IntApplyOperation ApplyOperation { get; set; } = IntApplyOperation.Multiply;

        protected override int[] Process( int[] AData )
        {
            switch( ApplyOperation )
            {
                case IntApplyOperation.Add: return Array.ConvertAll( AData, AValue => unchecked( AValue + Value ) );
                case IntApplyOperation.Subtract: return Array.ConvertAll( AData, AValue => unchecked( AValue - Value ) );
                case IntApplyOperation.Divide: return Array.ConvertAll( AData, AValue => ( Value == 0 ) ? 0 : unchecked( AValue / Value ) );
                default: return Array.ConvertAll( AData, AValue => unchecked( AValue * Value ) );
            }
        }
    }

    public class TSLApplyComplexConst : TSLSampleFilter<Complex, Complex>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLApplyComplexConst>( "TSLApplyComplexConst" );
        }

        public double RealValue { get; set; }

        public double ImagValue { get; set; }

        /// <summary>
        /// Each sample x becomes x + c, x - c, x * c or x / c with c = RealValue + i ImagValue;
        /// Multiply by default. Division by zero gives NaN parts (System.Numerics.Complex).
        /// </summary>
        public ComplexApplyOperation ApplyOperation { get; set; } = ComplexApplyOperation.Multiply;

        protected override Complex[] Process( Complex[] AData )
        {
            Complex AValue = new Complex( RealValue, ImagValue );
            switch( ApplyOperation )
            {
                case ComplexApplyOperation.Add: return Array.ConvertAll( AData, ASample => ASample + AValue );
                case ComplexApplyOperation.Subtract: return Array.ConvertAll( AData, ASample => ASample - AValue );
                case ComplexApplyOperation.Divide: return Array.ConvertAll( AData, ASample => ASample / AValue );
                default: return Array.ConvertAll( AData, ASample => ASample * AValue );
            }
        }
    }

    public class TSLConjugate : TSLSampleFilter<Complex, Complex>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLConjugate>( "TSLConjugate" );
        }

        /// <summary>
        /// Reverses the order of the samples of each buffer as well; false by default.
        /// </summary>
        public bool Flip { get; set; }

        protected override Complex[] Process( Complex[] AData )
        {
            Complex[] AResult = Array.ConvertAll( AData, Complex.Conjugate );
            if( Flip )
                Array.Reverse( AResult );

            return AResult;
        }
    }

    public class TSLRealTodB : TSLSampleFilter<double, double>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLRealTodB>( "TSLRealTodB" );
        }

        /// <summary>
        /// Db: 20 log10|x| (the samples are amplitudes); PowerDb: 10 log10|x| (the samples are
        /// powers). Db by default; a zero sample gives -Infinity.
        /// </summary>
        public LdBMode Mode { get; set; } = LdBMode.Db;

        protected override double[] Process( double[] AData )
        {
            double AFactor = ( Mode == LdBMode.PowerDb ) ? 10 : 20;
            return Array.ConvertAll( AData, AValue => AFactor * Math.Log10( Math.Abs( AValue ) ) );
        }
    }

    public class TSLToSquare : TSLSampleFilter<double, double>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLToSquare>( "TSLToSquare" );
        }

        /// <summary>
        /// Samples at or above Level become High, the others Low; all three are 0 by default.
        /// </summary>
        public double Level { get; set; }

        public double High { get; set; }

        public double Low { get; set; }

        protected override double[] Process( double[] AData )
        {
            return Array.ConvertAll( AData, AValue => ( AValue >= Level ) ? High : Low );
        }
    }

    public class TSLRealToInt : TSLSampleFilter<double, int>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLRealToInt>( "TSLRealToInt" );
        }

        /// <summary>
        /// True: samples are rounded to the nearest integer, halves away from zero. False (the
        /// default): they are truncated toward zero.
        /// </summary>
        public bool Round { get; set; }

        protected override int[] Process( double[] AData )
        {
            if( Round )
                return Array.ConvertAll( AData, AValue => (int)Math.Round( AValue, MidpointRounding.AwayFromZero ) );

            return Array.ConvertAll( AData, AValue => (int)AValue );
        }
    }

    public class TSLIntToReal : TSLSampleFilter<int, double>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLIntToReal>( "TSLIntToReal" );
        }

        protected override double[] Process( int[] AData )
        {
            return Array.ConvertAll( AData, AValue => (double)AValue );
        }
    }

    /// <summary>
    /// Splits each complex buffer into its real parts (RealOutputPin) and imaginary parts
    /// (ImagOutputPin).
    /// </summary>
    public class TSLComplexToReal : TSLObject
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLComplexToReal>( "TSLComplexToReal" );
        }

        public TSLComplexToReal()
        {
            AddSink<TSLBuffer<Complex>>( "InputPin", Receive );
            AddSource( "RealOutputPin" );
            AddSource( "ImagOutputPin" );
        }

        void Receive( TSLBuffer<Complex> ABuffer )
        {
            Send( "RealOutputPin", new TSLBuffer<double>( Array.ConvertAll( ABuffer.Data, AValue => AValue.Real ), ABuffer.SampleRate ) );
            Send( "ImagOutputPin", new TSLBuffer<double>( Array.ConvertAll( ABuffer.Data, AValue => AValue.Imaginary ), ABuffer.SampleRate ) );
        }
    }
}
