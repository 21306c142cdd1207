// Stand-in for the other OpenWire components that drive control pins in real programs (FileNamePin,
// EnablePin, EnabledPin, ...). They are not part of this project; this one component with a source
// pin sends whatever value it is given (a string, bool or double) so that tests and the example can
// drive those pins.
using Ixvotix.SignalLab.Native;

namespace Stubs
{
    public class ValueSource : Vcl.VclComponent
    {
        public ValueSource() : base( 100 )
        {
            TSLValueSource._LoadVCLLibrary_();
            OpenVcl( "TSLValueSource", false, true );
            OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
        }

        public OpenWire.Proxy.SourcePin OutputPin { get; }

        /// <summary>
        /// Sends AValue (a string, bool or double) out of OutputPin.
        /// </summary>
        public void Send( object AValue )
        {
            TSLValueSource.Send( Get_Own_Handle(), AValue );
        }
    }

    public class TSLValueSource : TSLObject
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLValueSource>( "TSLValueSource" );
        }

        public TSLValueSource()
        {
            AddSource( "OutputPin" );
        }

        public static void Send( int AHandle, object AValue )
        {
            Get<TSLValueSource>( AHandle ).Send( "OutputPin", AValue );
        }
    }
}
