using System;
using System.Collections.Generic;
using System.Numerics;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Noise statistics of a real signal, one set per buffer: the spectrum, the fundamental and
    /// its harmonics, the OnBinMaskOpportunity event, then the statistics in OnCalculate.
    /// </summary>
    public class TSLNoiseStats : TSLObject
    {
        /// <summary>
        /// How many harmonics are located, the fundamental counted as the first; 6 by default
        /// (the fundamental and harmonics 2 to 6). THD sums harmonics 2 to NumHarmonics.
        /// </summary>
        public int NumHarmonics { get; set; } = 6;

        /// <summary>
        /// The bins left out of the statistics when the mask is enabled.
        /// </summary>
        public TSLBinMask BinMask { get; } = new TSLBinMask();

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLNoiseStats>( "TSLNoiseStats" );
        }

        public TSLNoiseStats()
        {
            AddSink<TSLBuffer<double>>( "InputPin", Process );
        }

        public override void Destroy()
        {
            BinMask.Destroy();
            base.Destroy();
        }

        /// <summary>
        /// The spectrum is the rectangular-window FFT of the first N samples of the buffer, N the
        /// largest power of two not above its length (buffers shorter than 4 samples are
        /// ignored); sampling is taken to be coherent, and bins that leak can be masked. A bin's
        /// power is that of the sine it stands for (amplitude A: A^2 / 2), so full scale (0 dBFS)
        /// is a sine of amplitude 1.
        /// </summary>
        void Process( TSLBuffer<double> ABuffer )
        {
            int N = 1;
            while( N * 2 <= ABuffer.Data.Length )
                N *= 2;

            if( N < 4 )
                return;

            Complex[] AInput = new Complex[ N ];
            double ASum = 0;
            for( int I = 0; I < N; ++I )
            {
                AInput[ I ] = ABuffer.Data[ I ];
                ASum += ABuffer.Data[ I ];
            }

            Complex[] ASpectrum = TSLFft.Transform( AInput, false );
            int AHalf = N / 2;
            double[] APower = new double[ AHalf + 1 ];
            for( int K = 0; K <= AHalf; ++K )
            {
                double AAmplitude = ASpectrum[ K ].Magnitude / N;
                APower[ K ] = ( K == 0 || K == AHalf ) ? AAmplitude * AAmplitude : 2 * AAmplitude * AAmplitude;
            }

            TSLNoiseStatResults AResults = new TSLNoiseStatResults();
            Locate( AResults, APower, N );

            bool AEnableMask = BinMask.Enabled;
            var AOpportunity = GetEvent<_BinMaskOpportunityEventBase_>( "OnBinMaskOpportunity" );
            if( AOpportunity != null )
                AOpportunity.Delegate( Handle, AResults.Handle, ref AEnableMask );

            HashSet<int> AMasked = AEnableMask ? new HashSet<int>( BinMask.Values ) : new HashSet<int>();
            Measure( AResults, APower, AMasked, ASum / N );

            var ACalculate = GetEvent<_NoiseStatsNotifyEventBase_>( "OnCalculate" );
            if( ACalculate != null )
                ACalculate.Delegate( Handle, AResults.Handle );

            AResults.Destroy();
        }

        /// <summary>
        /// The fundamental is the largest bin from 1 to N/2 - 1; its fractional bin is
        /// interpolated from the larger neighbour (exact for a pure tone under the rectangular
        /// window). Harmonic h lies at h x FundBinFractional, folded about the Nyquist bin and
        /// rounded to a bin.
        /// </summary>
        void Locate( TSLNoiseStatResults AResults, double[] APower, int N )
        {
            int AHalf = N / 2;
            int AFund = 1;
            for( int K = 2; K < AHalf; ++K )
                if( APower[ K ] > APower[ AFund ] )
                    AFund = K;

            double APeak = Math.Sqrt( APower[ AFund ] );
            double ALeft = Math.Sqrt( APower[ AFund - 1 ] * ( AFund == 1 ? 2 : 1 ) );
            double ARight = Math.Sqrt( APower[ AFund + 1 ] * ( AFund + 1 == AHalf ? 2 : 1 ) );
            double AShift = 0;
            if( ARight >= ALeft && APeak + ARight > 0 )
                AShift = ARight / ( APeak + ARight );

            else if( ALeft > ARight )
                AShift = -ALeft / ( APeak + ALeft );

            AResults.FundBin = (uint)AFund;
            AResults.FundBinFractional = AFund + AShift;
            AResults.HarmonicBins = new uint[ Math.Max( NumHarmonics, 1 ) ];
            AResults.HarmonicBins[ 0 ] = (uint)AFund;
            for( int H = 2; H <= AResults.HarmonicBins.Length; ++H )
            {
                double ABin = ( H * AResults.FundBinFractional ) % N;
                if( ABin > AHalf )
                    ABin = N - ABin;

                AResults.HarmonicBins[ H - 1 ] = (uint)Math.Round( ABin );
            }
        }

        /// <summary>
        /// Noise is every bin from 1 to N/2 that is not the fundamental, a harmonic or masked;
        /// the spur is the largest bin from 1 to N/2 other than the fundamental and the masked
        /// ones; harmonic bins that are masked, the fundamental or DC are left out of THD.
        /// </summary>
        static void Measure( TSLNoiseStatResults AResults, double[] APower, HashSet<int> AMasked, double AMean )
        {
            int AFund = (int)AResults.FundBin;
            double AFundPower = APower[ AFund ];
            HashSet<int> ADistortion = new HashSet<int>();
            AResults.Harmonics = new double[ AResults.HarmonicBins.Length ];
            for( int I = 0; I < AResults.HarmonicBins.Length; ++I )
            {
                int ABin = (int)AResults.HarmonicBins[ I ];
                AResults.Harmonics[ I ] = DBFS( APower[ ABin ] );
                if( I > 0 && ABin != 0 && ABin != AFund && !AMasked.Contains( ABin ) )
                    ADistortion.Add( ABin );
            }

            double ADistortionPower = 0;
            foreach( int ABin in ADistortion )
                ADistortionPower += APower[ ABin ];

            double ANoisePower = 0;
            int ANoiseBins = 0;
            int ASpur = 0;
            for( int K = 1; K < APower.Length; ++K )
            {
                if( K == AFund || AMasked.Contains( K ) )
                    continue;

                if( ASpur == 0 || APower[ K ] > APower[ ASpur ] )
                    ASpur = K;

                if( ADistortion.Contains( K ) )
                    continue;

                ANoisePower += APower[ K ];
                ++ANoiseBins;
            }

            AResults.DataMean = AMean;
            AResults.DCDataOffset = 20 * Math.Log10( Math.Abs( AMean ) );
            AResults.Fundamental = DBFS( AFundPower );
            AResults.AvgNoise = DBFS( ANoisePower / ANoiseBins );
            AResults.SNR = 10 * Math.Log10( AFundPower / ANoisePower );
            AResults.THD = 10 * Math.Log10( ADistortionPower / AFundPower );
            AResults.SINAD = 10 * Math.Log10( AFundPower / ( ANoisePower + ADistortionPower ) );
            AResults.ENOB = ( AResults.SINAD - 1.76 ) / 6.02;
            AResults.SFDRBin = (uint)ASpur;
            AResults.SFDR = 10 * Math.Log10( AFundPower / APower[ ASpur ] );
            AResults.IntNoiseFloor = AResults.Fundamental - AResults.SNR;
        }

        /// <summary>
        /// A power in dB relative to the power of a sine of amplitude 1 (1/2).
        /// </summary>
        static double DBFS( double APower )
        {
            return 10 * Math.Log10( 2 * APower );
        }
    }

    /// <summary>
    /// The bins a BinMaskOpportunity handler may fill; they are left out of the statistics of a
    /// buffer when the handler leaves EnableBinMask set, which it starts as Enabled.
    /// </summary>
    public class TSLBinMask : TSLObject
    {
        public readonly List<int> Values = new List<int>();

        /// <summary>
        /// The value EnableBinMask starts with in each BinMaskOpportunity (and the one used when
        /// no handler is bound); false by default. The handler's choice holds for that buffer only.
        /// </summary>
        public bool Enabled { get; set; }

        protected override void Assign( TSLObject ASource )
        {
            TSLBinMask AMask = (TSLBinMask)ASource;
            Values.Clear();
            Values.AddRange( AMask.Values );
            Enabled = AMask.Enabled;
        }

        public static int GetValue( int AHandle, int AIndex )
        {
            return Get<TSLBinMask>( AHandle ).Values[ AIndex ];
        }

        public static void SetValue( int AHandle, int AIndex, int AValue )
        {
            Get<TSLBinMask>( AHandle ).Values[ AIndex ] = AValue;
        }

        public static int GetCount( int AHandle )
        {
            return Get<TSLBinMask>( AHandle ).Values.Count;
        }

        public static void Clear( int AHandle )
        {
            Get<TSLBinMask>( AHandle ).Values.Clear();
        }

        public static void Add( int AHandle, int AValue )
        {
            Get<TSLBinMask>( AHandle ).Values.Add( AValue );
        }

        /// <summary>
        /// The mask is read only when a buffer is measured, so changes have nothing to defer:
        /// BeginUpdate and EndUpdate do nothing.
        /// </summary>
        public static void BeginUpdate( int AHandle )
        {
        }

        public static void EndUpdate( int AHandle )
        {
        }
    }

    /// <summary>
    /// Where the fundamental and its harmonics lie in the spectrum of one buffer. HarmonicBin[I]
    /// is the bin of harmonic I + 1, so HarmonicBin[0] is the fundamental's.
    /// </summary>
    public class TSLHarmonicBinResults : TSLObject
    {
        public uint FundBin;
        public double FundBinFractional;
        public uint[] HarmonicBins = new uint[ 0 ];

        public static int GetNumHarmonics( int AHandle )
        {
            return Get<TSLHarmonicBinResults>( AHandle ).HarmonicBins.Length;
        }

        public static uint GetHarmonicBin( int AHandle, uint AIndex )
        {
            return Get<TSLHarmonicBinResults>( AHandle ).HarmonicBins[ AIndex ];
        }

        public static double GetVC_FundBinFractional( int AHandle )
        {
            return Get<TSLHarmonicBinResults>( AHandle ).FundBinFractional;
        }

        public static uint GetVC_FundBin( int AHandle )
        {
            return Get<TSLHarmonicBinResults>( AHandle ).FundBin;
        }
    }

    /// <summary>
    /// The statistics of one buffer. Levels are in dBFS (0 dBFS = a sine of amplitude 1), ratios
    /// in dB: SNR = fundamental / noise, THD = harmonics 2..NumHarmonics / fundamental (negative),
    /// SINAD = fundamental / (noise + harmonics), SFDR = fundamental / largest spur (dBc),
    /// ENOB = (SINAD - 1.76) / 6.02, IntNoiseFloor = Fundamental - SNR (the whole noise in dBFS),
    /// AvgNoise the mean noise power per bin in dBFS, DataMean the mean of the samples and
    /// DCDataOffset that mean in dB of amplitude 1 (20 log10 |DataMean|).
    /// </summary>
    public class TSLNoiseStatResults : TSLHarmonicBinResults
    {
        public double[] Harmonics = new double[ 0 ];
        public double DataMean;
        public double DCDataOffset;
        public double AvgNoise;
        public double IntNoiseFloor;
        public uint SFDRBin;
        public double SFDR;
        public double ENOB;
        public double SINAD;
        public double THD;
        public double SNR;
        public double Fundamental;

        static TSLNoiseStatResults Of( int AHandle )
        {
            return Get<TSLNoiseStatResults>( AHandle );
        }

        public static double GetHarmonic( int AHandle, uint AIndex ) { return Of( AHandle ).Harmonics[ AIndex ]; }
        public static double GetVC_DataMean( int AHandle ) { return Of( AHandle ).DataMean; }
        public static double GetVC_DCDataOffset( int AHandle ) { return Of( AHandle ).DCDataOffset; }
        public static double GetVC_AvgNoise( int AHandle ) { return Of( AHandle ).AvgNoise; }
        public static double GetVC_IntNoiseFloor( int AHandle ) { return Of( AHandle ).IntNoiseFloor; }
        public static uint GetVC_SFDRBin( int AHandle ) { return Of( AHandle ).SFDRBin; }
        public static double GetVC_SFDR( int AHandle ) { return Of( AHandle ).SFDR; }
        public static double GetVC_ENOB( int AHandle ) { return Of( AHandle ).ENOB; }
        public static double GetVC_SINAD( int AHandle ) { return Of( AHandle ).SINAD; }
        public static double GetVC_THD( int AHandle ) { return Of( AHandle ).THD; }
        public static double GetVC_SNR( int AHandle ) { return Of( AHandle ).SNR; }
        public static double GetVC_Fundamental( int AHandle ) { return Of( AHandle ).Fundamental; }
    }
}
