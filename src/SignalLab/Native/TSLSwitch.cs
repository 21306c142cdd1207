namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Switch: passes everything from InputPin to OutputPin while Enabled; a boolean on EnabledPin
    /// sets Enabled.
    /// </summary>
    public class TSLSwitch : TSLObject
    {
        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLSwitch>( "TSLSwitch" );
        }

        /// <summary>
        /// Data goes through only while true; true by default.
        /// </summary>
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Kept as a setting only (false by default). It asks for a stop/start command to be sent
        /// when the switch is enabled again, but the pins here carry data only and no component
        /// keeps a started or stopped state, so there is nothing to send: once enabled, the data
        /// simply flows again from the next buffer, with or without this setting.
        /// </summary>
        public bool ResetOnEnable { get; set; }

        public TSLSwitch()
        {
            AddSource( "OutputPin" );
            AddSink<object>( "InputPin", AData => { if( Enabled ) Send( "OutputPin", AData ); } );
            AddSink<bool>( "EnabledPin", AEnabled => Enabled = AEnabled );
        }
    }
}
