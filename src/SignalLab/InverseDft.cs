/*
 * Wraps the native TSLInverseDft component for the designer, with a SourcePin named OutputPin and
 * a SinkPin named InputPin. _VCL_InitializeDefaults is the shared setup step: it loads the native
 * library, calls OpenVcl unless Opened is true, builds and registers both pins, and finishes in
 * the base with Opened true. Constructors that take a root or container wrap this in an m_InUpdate
 * increment, which also keeps MakeVCLInstance idle. Dispose removes both pins from the registry
 * and disposes them, then disposes the base.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using Microsoft.Win32;
using OpenWire.Proxy;
using Vcl;


namespace Ixvotix.SignalLab
{
[Description(@"Performs Real Inverse Discrete Fourier Transformation (Inverse DFT).")]
[ToolboxItem(true)]
[TypeConverter(typeof(VCLComponentConverter))]
[Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
[ToolboxBitmap(typeof(InverseDft))]
public class InverseDft : FourierComponent
{
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Category("OpenWire")]
	[Description(@"The Complex output pin of the Inverse DFT.")]
	public SourcePin OutputPin
	{
		get
		{
			return __m_VCL_OutputPin;
		}
		set
		{
			// Each assignment produces a new SourcePin around the value and registers that new
			// instance in place of the old one.
			__m_VCL_OutputPin = new SourcePin( this, "OutputPin", value );
			Pin.OWPinRegister( OutputPin );
		}
	}
	
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Category("OpenWire")]
	[Description(@"The Complex input pin for the Inverse DFT.")]
	public SinkPin InputPin
	{
		get
		{
			return __m_VCL_InputPin;
		}
		set
		{
			__m_VCL_InputPin = new SinkPin( this, "InputPin", value );
			Pin.OWPinRegister( InputPin );
		}
	}


#region Property Fields
	private SourcePin __m_VCL_OutputPin;
	private SinkPin __m_VCL_InputPin;
#endregion Property Fields

	public override void _VCL_RegisterPins()
	{
		Pin.OWPinRegister( OutputPin );
		Pin.OWPinRegister( InputPin );
		base._VCL_RegisterPins();
	}

	public override void _VCL_UnRegisterPins()
	{
		// The pins are deleted in the same order they were registered, then the base unregisters
		// its own.
		Pin.OWPinDeleted( OutputPin );
		Pin.OWPinDeleted( InputPin );
		base._VCL_UnRegisterPins();
	}

	public override void VCL_DestroyIntStorage()
	{
		base.VCL_DestroyIntStorage();
	}

	public override void MakeVCLInstance( bool FromAddRange )
	{
		// MakeVCLInstance does nothing while m_InUpdate is above 0. At 0 it reopens the native
		// instance and, unless FromAddRange is set, destroys internal storage.
		if( m_InUpdate == 0 )
		{
			_VCL_InitializeDefaults( false, false );
			if( FromAddRange == false )
				VCL_DestroyIntStorage();
		}
	}

	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		Native.TSLInverseDft._LoadVCLLibrary_();
		if( Opened == false )
			OpenVcl( "TSLInverseDft", FormInitSection, ( ( m_FromDesignMode == false ) && ( m_InUpdate != 0 ) ) == false );
		__m_VCL_OutputPin = new SourcePin( this, "OutputPin" );
		Pin.OWPinRegister( OutputPin );
		__m_VCL_InputPin = new SinkPin( this, "InputPin" );
		Pin.OWPinRegister( InputPin );
		// The base is always told the instance is open, even when this call opened it itself.
		base._VCL_InitializeDefaults( FormInitSection, true );
	}

	public InverseDft( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
	{
		bool completed = false;
		try
		{
			m_InUpdate++;
			// Passes true for Opened rather than the constructor's Opened argument, and uses root
			// != null as FormInitSection.
			_VCL_InitializeDefaults( ( root != null ), true );
			m_InUpdate--;
			completed = true;
		}
		finally
		{
			if( completed == false )
				base.Dispose( true );
		}
	}

	public InverseDft( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
	{
		bool completed = false;
		try
		{
			m_InUpdate++;
			// This overload passes Opened false, so OpenVcl runs with m_InUpdate raised.
			_VCL_InitializeDefaults( ( root != null ), false );
			m_InUpdate--;
			completed = true;
		}
		finally
		{
			if( completed == false )
				base.Dispose( true );
		}
	}

	public InverseDft( bool FormInitSection ) : base( FormInitSection )
	{
		bool completed = false;
		try
		{
			_VCL_InitializeDefaults( FormInitSection, false );
			completed = true;
		}
		finally
		{
			// Disposes the base when initialization throws, since completed is only set after it
			// returns.
			if( completed == false )
				base.Dispose( true );
		}
	}

	public InverseDft( System.ComponentModel.IContainer container ) : base( container )
	{
		bool completed = false;
		try
		{
			m_InUpdate++;
			_VCL_InitializeDefaults( ( container != null ), false );
			m_InUpdate--;
			completed = true;
		}
		finally
		{
			if( completed == false )
				base.Dispose( true );
		}
	}

	public InverseDft( System.ComponentModel.IComponent root ) : base( root )
	{
		bool completed = false;
		try
		{
			m_InUpdate++;
			_VCL_InitializeDefaults( ( root != null ), false );
			m_InUpdate--;
			completed = true;
		}
		finally
		{
			if( completed == false )
				base.Dispose( true );
		}
	}

	public InverseDft( int Unused ) :
		base( 100 )
	{
		bool completed = false;
		try
		{
			// Because of Opened true, only library loading and pin setup happen here, not OpenVcl.
			_VCL_InitializeDefaults( false, true );
			completed = true;
		}
		finally
		{
			if( completed == false )
				base.Dispose( true );
		}
	}

	public InverseDft() :
		base( 100 )
	{
		bool completed = false;
		try
		{
			_VCL_InitializeDefaults( false, false );
			completed = true;
		}
		finally
		{
			if( completed == false )
				base.Dispose( true );
		}
	}



	private void _Destroy()
	{
		// Already-disposed components skip pin deletion and disposal entirely.
		if( m_IsDisposed )
			return;
		Pin.OWPinDeleted( OutputPin );
		Pin.OWPinDeleted( InputPin );
		if( __m_VCL_OutputPin is System.IDisposable )
			((System.IDisposable)__m_VCL_OutputPin).Dispose();
		if( __m_VCL_InputPin is System.IDisposable )
			((System.IDisposable)__m_VCL_InputPin).Dispose();
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			try
			{
				// If _Destroy throws, the finally still disposes the base with true.
				_Destroy();
			}
			finally
			{
				base.Dispose( true );
			}
		}
		else
			base.Dispose( false );
	}




}

}
