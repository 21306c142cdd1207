/*
 * Two read-only wrappers expose spectral-analysis results that live in a native object. Each
 * getter passes the wrapper's handle from Get_Own_Handle to a static function on
 * Native.TSLHarmonicBinResults or Native.TSLNoiseStatResults and returns that value unchanged.
 * Nothing is cached in managed code, so every read queries the native side again. NoiseStatResults
 * derives from HarmonicBinResults and adds amplitude and quality figures to the inherited bin
 * locations. Both plug into the VCL property model through forwarding constructors and dispose
 * through the base class.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Ixvotix;
using Vcl;

namespace Ixvotix.SignalLab
{
 	/// <summary>
 	/// Kept out of the toolbox because instances are handed out with results rather than placed by
 	/// a designer; every property is likewise hidden from the property grid and from serialization.
 	/// </summary>
 	[ToolboxItem(false)]
 	[Description("Supplied as a parameter in the OnBinMaskOpportunity event.")]
	public class HarmonicBinResults : Vcl.VclProperty
	{
 		[Description("Returns the size of the array of located harmonics. (To set the value of harmonics to be located, use property SLNoiseStats.NumHarmonics.)")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public int NumHarmonics
		{
			get
			{
				// Read fresh from the native object on each access, so the value can differ
				// between two reads if the native results change in between.
				return Native.TSLHarmonicBinResults.GetNumHarmonics(Get_Own_Handle());
			}
		}

		[Description("Returns the bin location in the FFT ouput of the “I+1”th harmonic of the fundamental frequency.")]
		[System.Runtime.CompilerServices.IndexerName( "HarmonicBin" )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public uint this[uint I]
		{	
		get
			{
				return Native.TSLHarmonicBinResults.GetHarmonicBin(Get_Own_Handle(), I);
			}
		}

		[Description("Returns the (floating point) bin location in the FFT output of the fundamental frequency.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public double FundBinFractional
		{
			get
			{
				// Fractional and integer fundamental bins come from two separate native getters;
				// this class does not derive one from the other.
				return Native.TSLHarmonicBinResults.GetVC_FundBinFractional(Get_Own_Handle());
			}
		}

		[Description("Returns the (unsigned integer) bin location in the FFT output of the fundamental frequency.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public uint FundBin
		{
			get
			{
				return Native.TSLHarmonicBinResults.GetVC_FundBin(Get_Own_Handle());
			}
		}

		/// <summary>
		/// Only forwards to the base class; this type holds no managed storage of its own to
		/// release.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
		base.VCL_DestroyIntStorage();
		}

	/// <summary>
	/// All constructors only forward to VclProperty, which decides whether the wrapper binds to a
	/// handle, a container slot or a named property, or copies another instance.
	/// </summary>
	public HarmonicBinResults( int handle ) : base( handle ) {}
	public HarmonicBinResults(IVclContainer container, int handle, HarmonicBinResults other) : base(container, handle, other) {}
	public HarmonicBinResults(IVclContainer container, int handle) : base( container, handle ) {}
	public HarmonicBinResults(IVclContainer container, string property_name, HarmonicBinResults other) : base( container, property_name, other ) {}
	public HarmonicBinResults(IVclContainer container, string property_name) : base( container, property_name ) {}
	public HarmonicBinResults(IVclContainer container) : base( container ) {}
	public HarmonicBinResults() {}
		private void __ReleaseHandles()
		{
		}
	/// <summary>
	/// The try/finally makes base.Dispose(true) run even if __ReleaseHandles throws; the finalizer
	/// path (disposing false) skips the local release and goes straight to the base.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
	if (disposing)
		{
		try
			{
			__ReleaseHandles();
			} //try
		finally
			{
			base.Dispose(true);
			} //finally
		} // if (disposing)
	else
		base.Dispose(false);
	}
}

 	/// <summary>
 	/// Inherits the handle and every bin getter, so a NoiseStatResults can be used wherever
 	/// HarmonicBinResults is expected.
 	/// </summary>
 	[ToolboxItem(false)]
 	[Description("Supplied as a parameter class in the OnBinMaskOpportunity event.")]
	public class NoiseStatResults : HarmonicBinResults
	{
		/// <summary>
		/// This indexer has the same parameter as the inherited one and hides it: on a
		/// NoiseStatResults reference obj[I] yields the double amplitude, and the uint bin location
		/// is reached only through a HarmonicBinResults-typed reference or the name HarmonicBin in
		/// other languages.
		/// </summary>
		[Description("Returns the amplitude of the “I+1”th harmonic of the fundamental (dBFS).")]
		[System.Runtime.CompilerServices.IndexerName( "Harmonic" )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public double this[uint I]
		{	
		get
			{
				return Native.TSLNoiseStatResults.GetHarmonic(Get_Own_Handle(), I);
			}
		}

		[Description("Returns the arithmetic mean of the incoming data.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public double DataMean
		{
			get
			{
				return Native.TSLNoiseStatResults.GetVC_DataMean(Get_Own_Handle());
			}
		}

		[Description("Returns the offset of the incoming data.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public double DCDataOffset
		{
			get
			{
				return Native.TSLNoiseStatResults.GetVC_DCDataOffset(Get_Own_Handle());
			}
		}

		[Description("Returns the average noise in the spectrum (dBFS).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public double AvgNoise
		{
			get
			{
				return Native.TSLNoiseStatResults.GetVC_AvgNoise(Get_Own_Handle());
			}
		}

		[Description("Returns the amplitude of the Integrated Noise Floor is equivalent to Fundamental – SNR, dBFS.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public double IntNoiseFloor
		{
			get
			{
				return Native.TSLNoiseStatResults.GetVC_IntNoiseFloor(Get_Own_Handle());
			}
		}

		[Description("Returns the bin where SFDR was located.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public uint SFDRBin
		{
			get
			{
				return Native.TSLNoiseStatResults.GetVC_SFDRBin(Get_Own_Handle());
			}
		}

		[Description("Returns the Spurious Free Dynamic Range.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public double SFDR
		{
			get
			{
				return Native.TSLNoiseStatResults.GetVC_SFDR(Get_Own_Handle());
			}
		}

		/// <summary>
		/// Like every getter here, this is a separate native call; values read one after another
		/// are only mutually consistent if the native results are not updated between the reads.
		/// </summary>
		[Description("Returns the Effective Number of Bits (ENOB).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public double ENOB
		{
			get
			{
				return Native.TSLNoiseStatResults.GetVC_ENOB(Get_Own_Handle());
			}
		}

		[Description("Returns the Signal-to-Noise-and-Distortion ratio.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public double SINAD
		{
			get
			{
				return Native.TSLNoiseStatResults.GetVC_SINAD(Get_Own_Handle());
			}
		}

		[Description("Returns the Total Harmonic Distortion.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public double THD
		{
			get
			{
				return Native.TSLNoiseStatResults.GetVC_THD(Get_Own_Handle());
			}
		}

		[Description("Returns the Signal-to-Noise ratio.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public double SNR
		{
			get
			{
				return Native.TSLNoiseStatResults.GetVC_SNR(Get_Own_Handle());
			}
		}

		[Description("Returns the amplitude of the fundamental frequency (dBFS).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public double Fundamental
		{
			get
			{
				return Native.TSLNoiseStatResults.GetVC_Fundamental(Get_Own_Handle());
			}
		}

		/// <summary>
		/// Forwards to the base, which in turn forwards further; no extra storage is released at
		/// this level.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
		base.VCL_DestroyIntStorage();
		}

	/// <summary>
	/// Constructors mirror the base set and pass their arguments through unchanged.
	/// </summary>
	public NoiseStatResults( int handle ) : base( handle ) {}
	public NoiseStatResults(IVclContainer container, int handle, NoiseStatResults other) : base(container, handle, other) {}
	public NoiseStatResults(IVclContainer container, int handle) : base( container, handle ) {}
	public NoiseStatResults(IVclContainer container, string property_name, NoiseStatResults other) : base( container, property_name, other ) {}
	public NoiseStatResults(IVclContainer container, string property_name) : base( container, property_name ) {}
	public NoiseStatResults(IVclContainer container) : base( container ) {}
	public NoiseStatResults() {}
		private void __ReleaseHandles()
		{
		}
	/// <summary>
	/// Same disposal order as the base type: release local handles, then always let the base
	/// dispose.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
	if (disposing)
		{
		try
			{
			__ReleaseHandles();
			} //try
		finally
			{
			base.Dispose(true);
			} //finally
		} // if (disposing)
	else
		base.Dispose(false);
	}
}
}
