using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// GenericInt: each integer buffer arriving on InputPin raises OnProcessData with that buffer;
    /// SendData sends a buffer out of OutputPin.
    /// </summary>
    public class TSLGenericInt : TSLObject
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLGenericInt>( "TSLGenericVCInteger" );
        }

        public TSLGenericInt()
        {
            AddSource( "OutputPin" );
            AddSink<TSLBuffer<int>>( "InputPin", ABuffer =>
            {
                SLGenericInt._ProcessDataEvent_ AEvent = GetEvent<SLGenericInt._ProcessDataEvent_>( "OnProcessData" );
                if( AEvent != null )
                {
                    AEvent.Delegate( Handle, ABuffer.Handle );
                    ABuffer.Destroy();
                }
            } );
        }

        public static void SendData( int AHandle, IntegerBuffer ABuffer )
        {
            Get<TSLGenericInt>( AHandle ).Send( "OutputPin", ABuffer.Native );
        }
    }

    /// <summary>
    /// GenericComplex: each complex buffer arriving on InputPin raises OnProcessData with that
    /// buffer; SendData sends a buffer out of OutputPin.
    /// </summary>
    public class TSLGenericComplex : TSLObject
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLGenericComplex>( "TSLGenericVCComplex" );
        }

        public TSLGenericComplex()
        {
            AddSource( "OutputPin" );
            AddSink<TSLBuffer<Complex>>( "InputPin", ABuffer =>
            {
                SLGenericComplex._ProcessDataEvent_ AEvent = GetEvent<SLGenericComplex._ProcessDataEvent_>( "OnProcessData" );
                if( AEvent != null )
                {
                    AEvent.Delegate( Handle, ABuffer.Handle );
                    ABuffer.Destroy();
                }
            } );
        }

        public static void SendData( int AHandle, ComplexBuffer ABuffer )
        {
            Get<TSLGenericComplex>( AHandle ).Send( "OutputPin", ABuffer.Native );
        }
    }

    /// <summary>
    /// GenericIntGen: each Pump raises OnGenerate with a new buffer of BufferSize zeros at
    /// SampleRate, which the handler fills.
    /// </summary>
    public class TSLGenericIntGen : TSLGenerator
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLGenericIntGen>( "TSLGenericVCIntegerGen" );
        }

        /// <summary>
        /// Without a Generate handler there is no user code to make data, so nothing is sent.
        /// The buffer leaves the handle table once the handler returns (its view keeps it).
        /// </summary>
        protected override object Generate()
        {
            SLGenericIntGen._GenerateEvent_ AEvent = GetEvent<SLGenericIntGen._GenerateEvent_>( "OnGenerate" );
            if( AEvent == null )
                return null;

            TSLBuffer<int> ABuffer = new TSLBuffer<int>( new int[ BufferSize ], SampleRate );
            AEvent.Delegate( Handle, ABuffer.Handle );
            ABuffer.Destroy();
            return ABuffer;
        }
    }

    /// <summary>
    /// GenericComplexGen: each Pump raises OnGenerate with a new buffer of BufferSize zeros at
    /// SampleRate, which the handler fills.
    /// </summary>
    public class TSLGenericComplexGen : TSLGenerator
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLGenericComplexGen>( "TSLGenericVCComplexGen" );
        }

        /// <summary>
        /// Without a Generate handler there is no user code to make data, so nothing is sent.
        /// The buffer leaves the handle table once the handler returns (its view keeps it).
        /// </summary>
        protected override object Generate()
        {
            SLGenericComplexGen._GenerateEvent_ AEvent = GetEvent<SLGenericComplexGen._GenerateEvent_>( "OnGenerate" );
            if( AEvent == null )
                return null;

            TSLBuffer<Complex> ABuffer = new TSLBuffer<Complex>( new Complex[ BufferSize ], SampleRate );
            AEvent.Delegate( Handle, ABuffer.Handle );
            ABuffer.Destroy();
            return ABuffer;
        }
    }
}
