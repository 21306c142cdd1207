using System;
using System.IO;
using Ixvotix.SignalLab;

// SignalGen -> LowPass -> Fourier and RMSMeter, then Logger -> file -> Player.
class Program
{
    static void Main( string[] args )
    {
        double frequency = ( args.Length > 0 ) ? double.Parse( args[ 0 ] ) : 440;

        var generator = new SignalGen { SignalType = SignalType.Tone, SampleRate = 8000, BufferSize = 1024, Frequency = frequency, Amplitude = 1 };
        var lowPass = new LowPass { Frequency = 2000 };
        var fourier = new Fourier { Order = 10 };
        var meter = new RMSMeter();
        var logger = new Logger { FileName = Path.Combine( Path.GetTempPath(), "signalchain.sl" ) };

        generator.OutputPin.Connect( lowPass.InputPin );
        lowPass.OutputPin.Connect( fourier.InputPin );
        lowPass.OutputPin.Connect( meter.InputPin );
        generator.OutputPin.Connect( logger.InputPin );

        fourier.FrequencyResult += ( sender, e ) => Console.WriteLine( "Frequency: {0:F1} Hz (of {1:F0} Hz)", e.Frequency, e.MaxFrequency );
        meter.ValueChange += ( sender, e ) => Console.WriteLine( "RMS: {0:F3}", e.Value );

        for( int i = 0; i < 2; ++i )
            generator.Pump();

        logger.Enabled = false;
        Console.WriteLine( "Logged {0} samples to {1}", logger.Logged, logger.FileName );

        var player = new Player { FileName = logger.FileName, BufferSize = 4 };
        var replay = new RMSMeter();
        player.OutputPin.Connect( replay.InputPin );
        replay.ValueChange += ( sender, e ) => Console.WriteLine( "Played back {0} of {1} samples, RMS of the first four: {2:F3}", player.CurrentSample, player.SamplesCount, e.Value );
        player.Pump();
    }
}
