/*
 * Exposes the native TSLInverseComplexDft component to the designer, with one source pin,
 * OutputPin, and one sink pin, InputPin. Construction, MakeVCLInstance and the pin setters all
 * create pins through the same path: build a pin bound to this component and register it at once.
 * _VCL_InitializeDefaults loads the native library, optionally opens the native instance, creates
 * both pins and then defers to the base with Opened set to true. Disposal deletes and disposes the
 * pins before the base is disposed.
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
[Description(@"Performs Complex Inverse Discrete Fourier Transformation (Inverse DFT).")]
[ToolboxItem(true)]
[TypeConverter(typeof(VCLComponentConverter))]
[Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
[ToolboxBitmap(typeof(InverseComplexDft))]
public class InverseComplexDft : FourierComponent
{
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Category("OpenWire")]
	[Description(@"The Complex output pin of the Inverse FFT.")]
	public SourcePin OutputPin
	{
		get
		{
			return __m_VCL_OutputPin;
		}
		set
		{
			// Assigning creates a fresh SourcePin wrapping the value and registers it. The earlier
			// pin in the field is simply replaced.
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

	/// <summary>
	/// The output pin is registered before the input pin, and both come before the base's pins.
	/// </summary>
	public override void _VCL_RegisterPins()
	{
		Pin.OWPinRegister( OutputPin );
		Pin.OWPinRegister( InputPin );
		base._VCL_RegisterPins();
	}

	public override void _VCL_UnRegisterPins()
	{
		Pin.OWPinDeleted( OutputPin );
		Pin.OWPinDeleted( InputPin );
		base._VCL_UnRegisterPins();
	}

	public override void VCL_DestroyIntStorage()
	{
		base.VCL_DestroyIntStorage();
	}

	/// <summary>
	/// Skipped while m_InUpdate is nonzero, as during the counted constructors. Otherwise OpenVcl
	/// runs again and, unless FromAddRange is set, VCL_DestroyIntStorage follows.
	/// </summary>
	public override void MakeVCLInstance( bool FromAddRange )
	{
		if( m_InUpdate == 0 )
		{
			_VCL_InitializeDefaults( false, false );
			if( FromAddRange == false )
				VCL_DestroyIntStorage();
		}
	}

	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		Native.TSLInverseComplexDft._LoadVCLLibrary_();
		if( Opened == false )
			OpenVcl( "TSLInverseComplexDft", FormInitSection, ( ( m_FromDesignMode == false ) && ( m_InUpdate != 0 ) ) == false );
		__m_VCL_OutputPin = new SourcePin( this, "OutputPin" );
		Pin.OWPinRegister( OutputPin );
		__m_VCL_InputPin = new SinkPin( this, "InputPin" );
		Pin.OWPinRegister( InputPin );
		base._VCL_InitializeDefaults( FormInitSection, true );
	}

	public InverseComplexDft( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
	{
		bool completed = false;
		try
		{
			// m_InUpdate is raised only around initialization, which can make OpenVcl's final flag
			// false. The raise has no effect here because Opened is true.
			m_InUpdate++;
			_VCL_InitializeDefaults( ( root != null ), true );
			m_InUpdate--;
			completed = true;
		}
		finally
		{
			// Reached with completed false only when initialization threw, so a half-built
			// component is disposed before the exception leaves the constructor.
			if( completed == false )
				base.Dispose( true );
		}
	}

	public InverseComplexDft( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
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

	public InverseComplexDft( bool FormInitSection ) : base( FormInitSection )
	{
		bool completed = false;
		try
		{
			// No m_InUpdate change in this overload, so the OpenVcl flag depends on the counter's
			// current value.
			_VCL_InitializeDefaults( FormInitSection, false );
			completed = true;
		}
		finally
		{
			if( completed == false )
				base.Dispose( true );
		}
	}

	public InverseComplexDft( System.ComponentModel.IContainer container ) : base( container )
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

	public InverseComplexDft( System.ComponentModel.IComponent root ) : base( root )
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

	public InverseComplexDft( int Unused ) :
		base( 100 )
	{
		bool completed = false;
		try
		{
			// Passing Opened true means OpenVcl is not called by this class, unlike the
			// parameterless constructor.
			_VCL_InitializeDefaults( false, true );
			completed = true;
		}
		finally
		{
			if( completed == false )
				base.Dispose( true );
		}
	}

	public InverseComplexDft() :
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
		// Guards against running teardown on a component already marked disposed.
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
				_Destroy();
			}
			finally
			{
				// Runs whether or not _Destroy succeeds, so the base is always disposed when
				// disposing is true.
				base.Dispose( true );
			}
		}
		else
			base.Dispose( false );
	}




}

}
