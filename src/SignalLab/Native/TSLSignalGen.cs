using System;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Periodic signal generator: each sample is Offset + Amplitude x shape(running phase), the
    /// running phase advancing by 2 pi Frequency / SampleRate per sample and carrying on from one
    /// buffer to the next. SampleRate and BufferSize are TSLGenerator's (44100, 1024).
    /// </summary>
    public class TSLSignalGen : TSLGenerator
    {
        double fPhase;
        double fRunPhase;

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLSignalGen>( "TSLSignalGen" );
        }

        public TSLSignalGen()
        {
            AddSink<double>( "FrequencyPin", AFrequency => Frequency = AFrequency );
        }

        /// <summary>
        /// The shape, DC by default. DC: 1 (the value is Offset + Amplitude). Tone: sin(phase).
        /// Triangle: rises from -1 to 1 over the share Asymmetry of the period, starting at phase 0,
        /// then falls back to -1. ChainSaw: a ramp from -1 to 1 over each period. Square: 1 over the
        /// first half of the period, -1 over the second. Jaehne: a linear chirp whose frequency
        /// rises from 0 to SampleRate / 2 over each period (1 / Frequency seconds), then starts
        /// again: sin(pi / 2 x SampleRate / Frequency x u^2), u the share of the period passed.
        /// </summary>
        public SignalType SignalType { get; set; }

        /// <summary>
        /// The start phase, in radians (0 by default). Setting it restarts the running phase there.
        /// </summary>
        public double Phase
        {
            get { return fPhase; }
            set
            {
                fPhase = value;
                fRunPhase = Wrap( value );
            }
        }

        public double Amplitude { get; set; }

        /// <summary>
        /// In Hz; 0 by default. A value arriving on FrequencyPin sets it.
        /// </summary>
        public double Frequency { get; set; }

        public double Offset { get; set; }

        /// <summary>
        /// The share of the period a Triangle spends rising, 0 to 1: 0 (the default) gives a falling
        /// ramp, 0.5 a symmetric triangle, 1 a rising ramp.
        /// </summary>
        public double Asymmetry { get; set; }

        /// <summary>
        /// The running phase in radians, 0 to 2 pi: the phase of the next sample to be generated.
        /// </summary>
        public double CurrentPhase
        {
            get { return fRunPhase; }
        }

        static double Wrap( double APhase )
        {
            APhase %= 2 * Math.PI;
            return ( APhase < 0 ) ? APhase + 2 * Math.PI : APhase;
        }

        double Shape( double APhase )
        {
            double AShare = APhase / ( 2 * Math.PI );
            switch( SignalType )
            {
                case SignalType.Tone:
                    return Math.Sin( APhase );

                case SignalType.Triangle:
                    double ARising = Math.Max( 0, Math.Min( 1, Asymmetry ) );
                    if( AShare < ARising )
                        return -1 + 2 * AShare / ARising;

                    return 1 - 2 * ( AShare - ARising ) / ( 1 - ARising );

                case SignalType.ChainSaw:
                    return -1 + 2 * AShare;

                case SignalType.Square:
                    return ( AShare < 0.5 ) ? 1 : -1;

                case SignalType.Jaehne:
                    return Math.Sin( Math.PI / 2 * SampleRate / Frequency * AShare * AShare );

                default:
                    return 1;
            }
        }

        protected override object Generate()
        {
            double[] AData = new double[ BufferSize ];
            double AStep = 2 * Math.PI * Frequency / SampleRate;
            for( int I = 0; I < AData.Length; ++I )
            {
                AData[ I ] = Offset + Amplitude * Shape( fRunPhase );
                fRunPhase = Wrap( fRunPhase + AStep );
            }

            return new TSLBuffer<double>( AData, SampleRate );
        }

        public static double GetPhase( int AHandle ) { return Get<TSLSignalGen>( AHandle ).Phase; }
        public static void SetPhase( int AHandle, double AValue ) { Get<TSLSignalGen>( AHandle ).Phase = AValue; }
        public static double GetAmplitude( int AHandle ) { return Get<TSLSignalGen>( AHandle ).Amplitude; }
        public static void SetAmplitude( int AHandle, double AValue ) { Get<TSLSignalGen>( AHandle ).Amplitude = AValue; }
        public static double GetFrequency( int AHandle ) { return Get<TSLSignalGen>( AHandle ).Frequency; }
        public static void SetFrequency( int AHandle, double AValue ) { Get<TSLSignalGen>( AHandle ).Frequency = AValue; }
        public static double GetOffset( int AHandle ) { return Get<TSLSignalGen>( AHandle ).Offset; }
        public static void SetOffset( int AHandle, double AValue ) { Get<TSLSignalGen>( AHandle ).Offset = AValue; }
        public static double GetAsymmetry( int AHandle ) { return Get<TSLSignalGen>( AHandle ).Asymmetry; }
        public static void SetAsymmetry( int AHandle, double AValue ) { Get<TSLSignalGen>( AHandle ).Asymmetry = AValue; }
        public static double GetIntPhase( int AHandle ) { return Get<TSLSignalGen>( AHandle ).CurrentPhase; }
    }
}
