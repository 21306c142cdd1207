/*
 * Wraps the native TSLDivide component as a designer-visible component with two sink pins,
 * DivisibleInputPin and DividerInputPin. Every constructor goes through _VCL_InitializeDefaults,
 * which loads the native library, opens the native instance unless told it is already open,
 * creates and registers both pins, then calls the base initializer. The m_InUpdate counter from
 * the base is raised around most constructors and makes MakeVCLInstance do nothing while it is
 * nonzero. Dispose unregisters and disposes both pins before the base disposes itself.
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
[Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
[Description(@"Combines two input real signals by performing Divide operation.")]
[ToolboxItem(true)]
[ToolboxBitmap(typeof(Divide))]
[TypeConverter(typeof(VCLComponentConverter))]
public class Divide : RealMultiInput
{
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Category("OpenWire")]
	[Description(@"The divisible input pin for the subtraction.")]
	public SinkPin DivisibleInputPin
	{
		get
		{
			return __m_VCL_DivisibleInputPin;
		}
		set
		{
			// The setter builds a new SinkPin around the assigned value and registers it,
			// replacing the pin object held in the field.
			__m_VCL_DivisibleInputPin = new SinkPin( this, "DivisibleInputPin", value );
			Pin.OWPinRegister( DivisibleInputPin );
		}
	}
	
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Category("OpenWire")]
	[Description(@"The divider input pin for the subtraction.")]
	public SinkPin DividerInputPin
	{
		get
		{
			return __m_VCL_DividerInputPin;
		}
		set
		{
			__m_VCL_DividerInputPin = new SinkPin( this, "DividerInputPin", value );
			Pin.OWPinRegister( DividerInputPin );
		}
	}


#region Property Fields
	private SinkPin __m_VCL_DivisibleInputPin;
	private SinkPin __m_VCL_DividerInputPin;
#endregion Property Fields

	/// <summary>
	/// This class registers its own two pins first, then the base registers its pins.
	/// </summary>
	public override void _VCL_RegisterPins()
	{
		Pin.OWPinRegister( DivisibleInputPin );
		Pin.OWPinRegister( DividerInputPin );
		base._VCL_RegisterPins();
	}

	public override void _VCL_UnRegisterPins()
	{
		Pin.OWPinDeleted( DivisibleInputPin );
		Pin.OWPinDeleted( DividerInputPin );
		base._VCL_UnRegisterPins();
	}

	public override void VCL_DestroyIntStorage()
	{
		base.VCL_DestroyIntStorage();
	}

	/// <summary>
	/// Runs only when m_InUpdate is 0. It then reinitializes with Opened false, so OpenVcl runs,
	/// and destroys internal storage unless the call came from an AddRange.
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
		Native.TSLDivide._LoadVCLLibrary_();
		if( Opened == false )
			OpenVcl( "TSLDivide", FormInitSection, ( ( m_FromDesignMode == false ) && ( m_InUpdate != 0 ) ) == false );
		__m_VCL_DivisibleInputPin = new SinkPin( this, "DivisibleInputPin" );
		Pin.OWPinRegister( DivisibleInputPin );
		__m_VCL_DividerInputPin = new SinkPin( this, "DividerInputPin" );
		Pin.OWPinRegister( DividerInputPin );
		// Opened is always passed as true here, whatever this call received.
		base._VCL_InitializeDefaults( FormInitSection, true );
	}

	public Divide( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
	{
		// If initialization throws, completed stays false, and the finally disposes the base
		// before the exception propagates.
		bool completed = false;
		try
		{
			m_InUpdate++;
			// The Opened parameter is not forwarded. True is passed, so OpenVcl is skipped, and
			// FormInitSection becomes whether root is non-null.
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

	public Divide( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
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

	public Divide( bool FormInitSection ) : base( FormInitSection )
	{
		bool completed = false;
		try
		{
			// Unlike the root and container overloads, this one leaves m_InUpdate untouched and
			// passes its own FormInitSection.
			_VCL_InitializeDefaults( FormInitSection, false );
			completed = true;
		}
		finally
		{
			if( completed == false )
				base.Dispose( true );
		}
	}

	public Divide( System.ComponentModel.IContainer container ) : base( container )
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

	public Divide( System.ComponentModel.IComponent root ) : base( root )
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

	public Divide( int Unused ) :
		base( 100 )
	{
		bool completed = false;
		try
		{
			// Opened is true, so this class does not call OpenVcl. The parameterless overload
			// below passes false instead.
			_VCL_InitializeDefaults( false, true );
			completed = true;
		}
		finally
		{
			if( completed == false )
				base.Dispose( true );
		}
	}

	public Divide() :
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
		// A second call after disposal returns here, so the pins are not deleted twice.
		if( m_IsDisposed )
			return;
		Pin.OWPinDeleted( DivisibleInputPin );
		Pin.OWPinDeleted( DividerInputPin );
		if( __m_VCL_DivisibleInputPin is System.IDisposable )
			((System.IDisposable)__m_VCL_DivisibleInputPin).Dispose();
		if( __m_VCL_DividerInputPin is System.IDisposable )
			((System.IDisposable)__m_VCL_DividerInputPin).Dispose();
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			try
			{
				// The finally makes base.Dispose(true) run even if pin teardown throws. On the
				// finalizer path, where disposing is false, the pins are left alone.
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
