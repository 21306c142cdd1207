namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Base of the native generators: each Pump sends one buffer of BufferSize samples at
    /// SampleRate out of OutputPin.
    /// </summary>
    public abstract class TSLGenerator : TSLObject
    {
        /// <summary>
        /// Samples per second of the generated buffers; 44100 by default.
        /// </summary>
        public double SampleRate { get; set; } = 44100;

        /// <summary>
        /// Samples in each generated buffer; 1024 by default.
        /// </summary>
        public int BufferSize { get; set; } = 1024;

        protected TSLGenerator()
        {
            AddSource( "OutputPin" );
        }

        /// <summary>
        /// Makes the next buffer, or null when there is nothing to send.
        /// </summary>
        protected abstract object Generate();

        public static void Pump( int AHandle )
        {
            TSLGenerator AGenerator = Get<TSLGenerator>( AHandle );
            object ABuffer = AGenerator.Generate();
            if( ABuffer != null )
                AGenerator.Send( "OutputPin", ABuffer );
        }
    }
}
