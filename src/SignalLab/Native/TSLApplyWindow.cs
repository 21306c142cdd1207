using System;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Multiplies each buffer, sample by sample, by the window of its length.
    /// </summary>
    public class TSLApplyWindow : TSLObject
    {
        Ixvotix.SignalLab.ExtendedWindowType fWindowType = Ixvotix.SignalLab.ExtendedWindowType.Kaiser;
        double fAlpha;
        double[] fWindow;

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLApplyWindow>( "TSLApplyWindow" );
        }

        public TSLApplyWindow()
        {
            AddSink<TSLBuffer<double>>( "InputPin", Receive );
            AddSource( "OutputPin" );
        }

        /// <summary>
        /// The window; Kaiser by default.
        /// </summary>
        public Ixvotix.SignalLab.ExtendedWindowType WindowType
        {
            get { return fWindowType; }
            set
            {
                fWindowType = value;
                fWindow = null;
            }
        }

        /// <summary>
        /// The parameter of the window (see TSLWindows); 0 by default.
        /// </summary>
        public double Alpha
        {
            get { return fAlpha; }
            set
            {
                fAlpha = value;
                fWindow = null;
            }
        }

        /// <summary>
        /// The window is computed for the first buffer and again whenever the buffer length,
        /// WindowType or Alpha changes; each time, OnWindowCalculated reports the mean of the
        /// window's points (its coherent gain: the factor by which it scales a constant signal).
        /// </summary>
        void Receive( TSLBuffer<double> ABuffer )
        {
            if( fWindow == null || fWindow.Length != ABuffer.Data.Length )
            {
                fWindow = TSLWindows.Create( WindowType, ABuffer.Data.Length, Alpha );
                double ASum = 0;
                foreach( double AValue in fWindow )
                    ASum += AValue;

                _RealNotifyEventBase_ AEvent = GetEvent<_RealNotifyEventBase_>( "OnWindowCalculated" );
                if( AEvent != null )
                    AEvent.Delegate( Handle, ASum / fWindow.Length );
            }

            double[] AOutput = new double[ ABuffer.Data.Length ];
            for( int I = 0; I < AOutput.Length; ++I )
                AOutput[ I ] = ABuffer.Data[ I ] * fWindow[ I ];

            Send( "OutputPin", new TSLBuffer<double>( AOutput, ABuffer.SampleRate ) );
        }
    }
}
