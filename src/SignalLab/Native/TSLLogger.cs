using System;
using System.IO;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Records the buffers arriving on InputPin into FileName while Enabled, up to Ceiling samples.
    /// <para>
    /// The file format (read back by TSLPlayer), all little-endian: a 16-byte header of the 4 ASCII
    /// bytes "IXSL", an Int32 data kind (0 real, 1 complex, 2 integer) and the Double sample rate;
    /// then the samples: a Double each (real), a Double real part and a Double imaginary part each
    /// (complex), or an Int32 each (integer). The kind and sample rate are those of the first buffer
    /// recorded; buffers of another kind arriving later are ignored.
    /// </para>
    /// <para>
    /// The file is created (over any file of that name) when the first buffer arrives and closed,
    /// raising OnFileClose, when Enabled turns false, when FileName changes, when Ceiling is
    /// reached, and when the object is destroyed. After Ceiling is reached or an error, nothing
    /// more is recorded until FileName changes or Enabled turns from false to true; a file opened
    /// again starts over.
    /// </para>
    /// <para>
    /// Errors (no FileName: code 1; the file cannot be created or written: code 2) raise OnError
    /// and never throw. An error the handlers leave unhandled (Handled false, or no handler) is
    /// also written to System.Diagnostics.Trace.
    /// </para>
    /// </summary>
    public class TSLLogger : TSLObject
    {
        public const int HeaderSize = 16;
        public const int KindReal = 0;
        public const int KindComplex = 1;
        public const int KindInteger = 2;
        public static readonly byte[] Magic = { (byte)'I', (byte)'X', (byte)'S', (byte)'L' };

        string fFileName = "";
        bool fEnabled = true;
        bool fStopped;
        BinaryWriter fWriter;
        int fKind;

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLLogger>( "TSLLogger" );
        }

        public TSLLogger()
        {
            AddSink<TSLObject>( "InputPin", Receive );
            AddSink<string>( "FileNamePin", AFileName => FileName = AFileName );
            AddSink<bool>( "EnablePin", AEnabled => Enabled = AEnabled );
            AddSource( "ProgressPin" );
        }

        public string FileName
        {
            get { return fFileName; }
            set
            {
                if( value == fFileName )
                    return;

                Close();
                fFileName = value ?? "";
                fStopped = false;
            }
        }

        /// <summary>
        /// True by default.
        /// </summary>
        public bool Enabled
        {
            get { return fEnabled; }
            set
            {
                if( !value )
                    Close();

                else if( !fEnabled )
                    fStopped = false;

                fEnabled = value;
            }
        }

        /// <summary>
        /// The most samples a file takes; 0 (the default) is no limit.
        /// </summary>
        public long Ceiling { get; set; }

        /// <summary>
        /// The samples recorded into the current (or last) file; sent out of ProgressPin as a double
        /// and reported in OnProgress (Position Logged, Total Ceiling) after each buffer.
        /// </summary>
        public long Logged { get; private set; }

        public static long GetVC_Logged( int AHandle )
        {
            return Get<TSLLogger>( AHandle ).Logged;
        }

        void Receive( TSLObject AData )
        {
            if( AData is TSLBuffer<double> AReal )
                Record( AReal, KindReal, AValue => fWriter.Write( AValue ) );

            else if( AData is TSLBuffer<Complex> AComplex )
                Record( AComplex, KindComplex, AValue => { fWriter.Write( AValue.Real ); fWriter.Write( AValue.Imaginary ); } );

            else if( AData is TSLBuffer<int> AInteger )
                Record( AInteger, KindInteger, AValue => fWriter.Write( AValue ) );
        }

        void Record<T>( TSLBuffer<T> ABuffer, int AKind, Action<T> AWrite )
        {
            if( !fEnabled || fStopped )
                return;

            if( fWriter == null && fFileName == "" )
            {
                Fail( "No file name to record into", 1 );
                return;
            }

            try
            {
                if( fWriter == null )
                    Open( AKind, ABuffer.SampleRate );

                if( AKind != fKind )
                    return;

                long ACount = ABuffer.Data.Length;
                if( Ceiling > 0 )
                    ACount = Math.Min( ACount, Ceiling - Logged );

                for( int I = 0; I < ACount; ++I )
                    AWrite( ABuffer.Data[ I ] );

                fWriter.Flush();
                Logged += ACount;
            }
            catch( Exception AException ) when( AException is IOException || AException is UnauthorizedAccessException
                || AException is ArgumentException || AException is NotSupportedException || AException is System.Security.SecurityException )
            {
                Close();
                Fail( "Cannot write " + fFileName + ": " + AException.Message, 2 );
                return;
            }

            Send( "ProgressPin", (double)Logged );
            var AEvent = GetEvent<_ProgressEventBase_>( "OnProgress" );
            if( AEvent != null )
                AEvent.Delegate( Handle, Logged, Ceiling );

            if( Ceiling > 0 && Logged >= Ceiling )
            {
                fStopped = true;
                Close();
            }
        }

        void Open( int AKind, double ASampleRate )
        {
            fWriter = new BinaryWriter( new FileStream( fFileName, FileMode.Create, FileAccess.Write, FileShare.Read ) );
            fKind = AKind;
            Logged = 0;
            fWriter.Write( Magic );
            fWriter.Write( AKind );
            fWriter.Write( ASampleRate );
        }

        void Close()
        {
            if( fWriter == null )
                return;

            fWriter.Dispose();
            fWriter = null;

            var AEvent = GetEvent<_EventHandlerBase_>( "OnFileClose" );
            if( AEvent != null )
                AEvent.Delegate( Handle );
        }

        void Fail( string AMessage, int ACode )
        {
            fStopped = true;
            bool AHandled = false;
            var AEvent = GetEvent<_ErrorEventBase_>( "OnError" );
            if( AEvent != null )
                AEvent.Delegate( Handle, AMessage, ACode, ref AHandled );

            if( !AHandled )
                System.Diagnostics.Trace.TraceError( "Logger: " + AMessage );
        }

        public override void Destroy()
        {
            Close();
            base.Destroy();
        }
    }
}
