using System;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Base of the multi-input components: once every connected input has delivered a buffer,
    /// Combine makes each output sample of the samples at the same index, over the shortest
    /// buffer, and the result goes out of OutputPin with the sample rate of the lowest-numbered
    /// input that delivered. An input that is not connected gives Missing for each sample. The inputs are the
    /// named sink pins, or with no names the "InputPins" list (two pins at first).
    /// </summary>
    public abstract class TSLJoinFilter<TIn, TOut> : TSLObject
    {
        readonly TSLJoin<TIn> fJoin;

        protected TSLJoinFilter( params string[] AInputNames )
        {
            AddSource( "OutputPin" );
            if( AInputNames.Length == 0 )
            {
                TSLPinList AList = AddSinkList( "InputPins", 2, ( AIndex, AData ) => fJoin.Receive( AIndex, AData ) );
                fJoin = new TSLJoin<TIn>( () => Pins( AList ), Output );
            }
            else
            {
                TSLPin[] AInputs = new TSLPin[ AInputNames.Length ];
                for( int I = 0; I < AInputs.Length; ++I )
                {
                    int AIndex = I;
                    AInputs[ I ] = AddSink<object>( AInputNames[ I ], AData => fJoin.Receive( AIndex, AData ) );
                }

                fJoin = new TSLJoin<TIn>( () => AInputs, Output );
            }
        }

        static TSLPin[] Pins( TSLPinList AList )
        {
            TSLPin[] APins = new TSLPin[ AList.Count ];
            for( int I = 0; I < APins.Length; ++I )
                APins[ I ] = AList[ I ];

            return APins;
        }

        void Output( TSLBuffer<TIn>[] ABuffers )
        {
            TSLBuffer<TIn> AFirst = Array.Find( ABuffers, ABuffer => ABuffer != null );
            TOut[] AResult = new TOut[ TSLJoin<TIn>.MinLength( ABuffers ) ];
            TIn[] AValues = new TIn[ ABuffers.Length ];
            for( int N = 0; N < AResult.Length; ++N )
            {
                for( int I = 0; I < ABuffers.Length; ++I )
                    AValues[ I ] = ( ABuffers[ I ] == null ) ? Missing( I ) : ABuffers[ I ].Data[ N ];

                AResult[ N ] = Combine( AValues );
            }

            Send( "OutputPin", new TSLBuffer<TOut>( AResult, AFirst.SampleRate ) );
        }

        /// <summary>
        /// The sample an input that is not connected stands for: 0 unless a class says otherwise.
        /// </summary>
        protected virtual TIn Missing( int AIndex )
        {
            return default( TIn );
        }

        protected abstract TOut Combine( TIn[] AValues );
    }

    /// <summary>
    /// The sum of the InputPins.
    /// </summary>
    public class TSLAdd : TSLJoinFilter<double, double>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLAdd>( "TSLAdd" );
        }

        protected override double Combine( double[] AValues )
        {
            double AResult = 0;
            foreach( double AValue in AValues )
                AResult += AValue;

            return AResult;
        }
    }

    /// <summary>
    /// The product of the InputPins; an input that is not connected counts as 1.
    /// </summary>
    public class TSLMultiply : TSLJoinFilter<double, double>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLMultiply>( "TSLMultiply" );
        }

        protected override double Missing( int AIndex )
        {
            return 1;
        }

        protected override double Combine( double[] AValues )
        {
            double AResult = 1;
            foreach( double AValue in AValues )
                AResult *= AValue;

            return AResult;
        }
    }

    /// <summary>
    /// The complex sum of the InputPins.
    /// </summary>
    public class TSLAddComplex : TSLJoinFilter<Complex, Complex>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLAddComplex>( "TSLAddComplex" );
        }

        protected override Complex Combine( Complex[] AValues )
        {
            Complex AResult = Complex.Zero;
            foreach( Complex AValue in AValues )
                AResult += AValue;

            return AResult;
        }
    }

    /// <summary>
    /// The complex product of the InputPins; an input that is not connected counts as 1.
    /// </summary>
    public class TSLMultiplyComplex : TSLJoinFilter<Complex, Complex>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLMultiplyComplex>( "TSLMultiplyComplex" );
        }

        protected override Complex Missing( int AIndex )
        {
            return Complex.One;
        }

        protected override Complex Combine( Complex[] AValues )
        {
            Complex AResult = Complex.One;
            foreach( Complex AValue in AValues )
                AResult *= AValue;

            return AResult;
        }
    }

    /// <summary>
    /// PositiveInputPin minus NegativeInputPin.
    /// </summary>
    public class TSLSubtract : TSLJoinFilter<double, double>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLSubtract>( "TSLSubtract" );
        }

        public TSLSubtract() : base( "PositiveInputPin", "NegativeInputPin" )
        {
        }

        protected override double Combine( double[] AValues )
        {
            return AValues[ 0 ] - AValues[ 1 ];
        }
    }

    /// <summary>
    /// PositiveInputPin minus NegativeInputPin, complex.
    /// </summary>
    public class TSLSubtractComplex : TSLJoinFilter<Complex, Complex>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLSubtractComplex>( "TSLSubtractComplex" );
        }

        public TSLSubtractComplex() : base( "PositiveInputPin", "NegativeInputPin" )
        {
        }

        protected override Complex Combine( Complex[] AValues )
        {
            return AValues[ 0 ] - AValues[ 1 ];
        }
    }

    /// <summary>
    /// DivisibleInputPin divided by DividerInputPin; a divider that is not connected counts as 1,
    /// a divisible as 0. Division by zero follows floating point: +-Infinity, or NaN for 0 / 0.
    /// </summary>
    public class TSLDivide : TSLJoinFilter<double, double>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLDivide>( "TSLDivide" );
        }

        public TSLDivide() : base( "DivisibleInputPin", "DividerInputPin" )
        {
        }

        protected override double Missing( int AIndex )
        {
            return ( AIndex == 1 ) ? 1 : 0;
        }

        protected override double Combine( double[] AValues )
        {
            return AValues[ 0 ] / AValues[ 1 ];
        }
    }

    /// <summary>
    /// DivisibleInputPin divided by DividerInputPin, complex; a divider that is not connected
    /// counts as 1, a divisible as 0. Division by zero gives NaN parts (System.Numerics.Complex).
    /// </summary>
    public class TSLDivideComplex : TSLJoinFilter<Complex, Complex>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLDivideComplex>( "TSLDivideComplex" );
        }

        public TSLDivideComplex() : base( "DivisibleInputPin", "DividerInputPin" )
        {
        }

        protected override Complex Missing( int AIndex )
        {
            return ( AIndex == 1 ) ? Complex.One : Complex.Zero;
        }

        protected override Complex Combine( Complex[] AValues )
        {
            return AValues[ 0 ] / AValues[ 1 ];
        }
    }

    /// <summary>
    /// RealInputPin + i ImagInputPin.
    /// </summary>
    public class TSLRealToComplex : TSLJoinFilter<double, Complex>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLRealToComplex>( "TSLRealToComplex" );
        }

        public TSLRealToComplex() : base( "RealInputPin", "ImagInputPin" )
        {
        }

        protected override Complex Combine( double[] AValues )
        {
            return new Complex( AValues[ 0 ], AValues[ 1 ] );
        }
    }

    /// <summary>
    /// Magnitude m (MagnInputPin) and phase p in radians (PhaseInputPin) to m (cos p + i sin p).
    /// </summary>
    public class TSLPolarToCart : TSLJoinFilter<double, Complex>
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLPolarToCart>( "TSLPolarToCart" );
        }

        public TSLPolarToCart() : base( "MagnInputPin", "PhaseInputPin" )
        {
        }

        protected override Complex Combine( double[] AValues )
        {
            return Complex.FromPolarCoordinates( AValues[ 0 ], AValues[ 1 ] );
        }
    }
}
