using System;
using System.Numerics;
using Ixvotix.SignalLab.Native;

namespace Ixvotix.SignalLab
{
    /// <summary>
    /// Managed view of a native buffer of any kind (real, complex or integer samples), as the
    /// Snapshot component hands it out. Elements are read and written as objects of the buffer's
    /// kind (double, Complex or int).
    /// </summary>
    public class GenericBuffer
    {
        readonly TSLObject fNative;

        /// <summary>
        /// Views the native buffer behind AHandle. AFromNative tells that the buffer was made by
        /// the native side and handed over by its handle; the view refers to that buffer itself,
        /// so it stays valid after the handle leaves the table.
        /// </summary>
        public GenericBuffer( bool AFromNative, int AHandle )
        {
            fNative = Vcl.Native.Access.Find<TSLObject>( AHandle );
        }

        Array Data
        {
            get
            {
                if( fNative is TSLBuffer<double> AReal )
                    return AReal.Data;

                if( fNative is TSLBuffer<Complex> AComplex )
                    return AComplex.Data;

                return ( (TSLBuffer<int>)fNative ).Data;
            }
        }

        public int Size
        {
            get { return Data.Length; }
        }

        public double SampleRate
        {
            get
            {
                if( fNative is TSLBuffer<double> AReal )
                    return AReal.SampleRate;

                if( fNative is TSLBuffer<Complex> AComplex )
                    return AComplex.SampleRate;

                return ( (TSLBuffer<int>)fNative ).SampleRate;
            }
            set
            {
                if( fNative is TSLBuffer<double> AReal )
                    AReal.SampleRate = value;

                else if( fNative is TSLBuffer<Complex> AComplex )
                    AComplex.SampleRate = value;

                else
                    ( (TSLBuffer<int>)fNative ).SampleRate = value;
            }
        }

        public object this[ int AIndex ]
        {
            get { return Data.GetValue( AIndex ); }
            set { Data.SetValue( value, AIndex ); }
        }
    }

    /// <summary>
    /// Managed view of a native buffer of integer samples (GenericInt, GenericIntGen).
    /// </summary>
    public class IntegerBuffer
    {
        internal readonly TSLBuffer<int> Native;

        /// <summary>
        /// A new buffer of ASize zeros at 44100 samples per second (the generators' default), to
        /// fill and pass to GenericInt.SendData.
        /// </summary>
        public IntegerBuffer( int ASize )
        {
            Native = new TSLBuffer<int>( new int[ ASize ], 44100 );
        }

        /// <summary>
        /// Views the native buffer behind AHandle, as the event dispatchers hand it over.
        /// </summary>
        public IntegerBuffer( bool AFromNative, int AHandle )
        {
            Native = Vcl.Native.Access.Find<TSLBuffer<int>>( AHandle );
        }

        public int Size
        {
            get { return Native.Data.Length; }
        }

        public double SampleRate
        {
            get { return Native.SampleRate; }
            set { Native.SampleRate = value; }
        }

        public int this[ int AIndex ]
        {
            get { return Native.Data[ AIndex ]; }
            set { Native.Data[ AIndex ] = value; }
        }
    }

    /// <summary>
    /// Managed view of a native buffer of complex samples (GenericComplex, GenericComplexGen).
    /// </summary>
    public class ComplexBuffer
    {
        internal readonly TSLBuffer<Complex> Native;

        /// <summary>
        /// A new buffer of ASize zeros at 44100 samples per second (the generators' default), to
        /// fill and pass to GenericComplex.SendData.
        /// </summary>
        public ComplexBuffer( int ASize )
        {
            Native = new TSLBuffer<Complex>( new Complex[ ASize ], 44100 );
        }

        /// <summary>
        /// Views the native buffer behind AHandle, as the event dispatchers hand it over.
        /// </summary>
        public ComplexBuffer( bool AFromNative, int AHandle )
        {
            Native = Vcl.Native.Access.Find<TSLBuffer<Complex>>( AHandle );
        }

        public int Size
        {
            get { return Native.Data.Length; }
        }

        public double SampleRate
        {
            get { return Native.SampleRate; }
            set { Native.SampleRate = value; }
        }

        public Complex this[ int AIndex ]
        {
            get { return Native.Data[ AIndex ]; }
            set { Native.Data[ AIndex ] = value; }
        }
    }
}
