using System;
using System.IO;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Plays a real file written by TSLLogger (the format is described there): each Pump sends the
    /// next BufferSize samples at the sample rate stored in the file (SampleRate takes that value
    /// when the file opens). The file opens when first needed (Pump, SamplesCount, setting
    /// CurrentSample) and closes when FileName changes or the object is destroyed.
    /// <para>
    /// Errors (no FileName: code 1; the file is missing or cannot be read: code 2; it is not a real
    /// file in the TSLLogger format: code 3) raise OnError, send nothing and never throw; the file
    /// is tried again on the next use. An error the handlers leave unhandled (Handled false, or no
    /// handler) is also written to System.Diagnostics.Trace.
    /// </para>
    /// </summary>
    public class TSLPlayer : TSLGenerator
    {
        string fFileName = "";
        BinaryReader fReader;
        long fCount;
        long fCurrent;

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLPlayer>( "TSLPlayer" );
        }

        public TSLPlayer()
        {
            AddSink<string>( "FileNamePin", AFileName => FileName = AFileName );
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
            }
        }

        /// <summary>
        /// At the end of the file: Stop (the default) sends the last, shorter buffer and then
        /// nothing; Repeat goes on from the start, filling every buffer; Zero fills with zeros.
        /// </summary>
        public PlayerMode Mode { get; set; }

        public static long GetSamplesCount( int AHandle )
        {
            TSLPlayer APlayer = Get<TSLPlayer>( AHandle );
            return APlayer.Open() ? APlayer.fCount : 0;
        }

        public static long GetCurrentSample( int AHandle )
        {
            return Get<TSLPlayer>( AHandle ).fCurrent;
        }

        /// <summary>
        /// Seeks: the next Pump starts at ASample (kept within 0 and SamplesCount).
        /// </summary>
        public static void SetSample( int AHandle, long ASample )
        {
            TSLPlayer APlayer = Get<TSLPlayer>( AHandle );
            if( APlayer.Open() )
                APlayer.fCurrent = Math.Max( 0, Math.Min( APlayer.fCount, ASample ) );
        }

        bool Open()
        {
            if( fReader != null )
                return true;

            if( fFileName == "" )
                return Fail( "No file name to play", 1 );

            try
            {
                fReader = new BinaryReader( new FileStream( fFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite ) );
                byte[] AMagic = fReader.ReadBytes( TSLLogger.Magic.Length );
                if( fReader.BaseStream.Length < TSLLogger.HeaderSize || AMagic[ 0 ] != TSLLogger.Magic[ 0 ] || AMagic[ 1 ] != TSLLogger.Magic[ 1 ]
                    || AMagic[ 2 ] != TSLLogger.Magic[ 2 ] || AMagic[ 3 ] != TSLLogger.Magic[ 3 ] || fReader.ReadInt32() != TSLLogger.KindReal )
                {
                    Close();
                    return Fail( fFileName + " is not a real data file", 3 );
                }

                SampleRate = fReader.ReadDouble();
                fCount = ( fReader.BaseStream.Length - TSLLogger.HeaderSize ) / sizeof( double );
                fCurrent = 0;
                return true;
            }
            catch( Exception AException ) when( AException is IOException || AException is UnauthorizedAccessException
                || AException is ArgumentException || AException is NotSupportedException || AException is System.Security.SecurityException )
            {
                Close();
                return Fail( "Cannot read " + fFileName + ": " + AException.Message, 2 );
            }
        }

        void Close()
        {
            if( fReader != null )
                fReader.Dispose();

            fReader = null;
            fCount = 0;
            fCurrent = 0;
        }

        bool Fail( string AMessage, int ACode )
        {
            bool AHandled = false;
            var AEvent = GetEvent<_ErrorEventBase_>( "OnError" );
            if( AEvent != null )
                AEvent.Delegate( Handle, AMessage, ACode, ref AHandled );

            if( !AHandled )
                System.Diagnostics.Trace.TraceError( "Player: " + AMessage );

            return false;
        }

        protected override object Generate()
        {
            if( !Open() )
                return null;

            if( fCurrent >= fCount && ( Mode == PlayerMode.Stop || ( Mode == PlayerMode.Repeat && fCount == 0 ) ) )
                return null;

            int ASize = BufferSize;
            if( Mode == PlayerMode.Stop )
                ASize = (int)Math.Min( ASize, fCount - fCurrent );

            double[] AData = new double[ ASize ];
            fReader.BaseStream.Position = TSLLogger.HeaderSize + fCurrent * sizeof( double );
            for( int I = 0; I < ASize; ++I )
            {
                if( fCurrent >= fCount )
                {
                    if( Mode != PlayerMode.Repeat )
                        break;

                    fCurrent = 0;
                    fReader.BaseStream.Position = TSLLogger.HeaderSize;
                }

                AData[ I ] = fReader.ReadDouble();
                ++fCurrent;
            }

            Send( "ProgressPin", (double)fCurrent );
            var AEvent = GetEvent<_ProgressEventBase_>( "OnProgress" );
            if( AEvent != null )
                AEvent.Delegate( Handle, fCurrent, fCount );

            return new TSLBuffer<double>( AData, SampleRate );
        }

        public override void Destroy()
        {
            Close();
            base.Destroy();
        }
    }
}
