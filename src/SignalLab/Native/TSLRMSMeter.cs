using System;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// The RMS of each real buffer arriving on InputPin, sent out of OutputPin as a single value and
    /// reported in OnValueChange. Empty buffers give nothing.
    /// </summary>
    public class TSLRMSMeter : TSLObject
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLRMSMeter>( "TSLRMSMeter" );
        }

        public TSLRMSMeter()
        {
            AddSink<TSLBuffer<double>>( "InputPin", Receive );
            AddSource( "OutputPin" );
        }

        /// <summary>
        /// Kept as a setting only: events run on the thread that pushed the data.
        /// </summary>
        public SynchronizeType SynchronizeType { get; set; } = SynchronizeType.Synchronized;

        void Receive( TSLBuffer<double> ABuffer )
        {
            if( ABuffer.Data.Length == 0 )
                return;

            double ASum = 0;
            foreach( double AValue in ABuffer.Data )
                ASum += AValue * AValue;

            double ARms = Math.Sqrt( ASum / ABuffer.Data.Length );
            Send( "OutputPin", ARms );
            var AEvent = GetEvent<_RealNotifyEventBase_>( "OnValueChange" );
            if( AEvent != null )
                AEvent.Delegate( Handle, ARms );
        }
    }
}
