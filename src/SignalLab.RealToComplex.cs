/*
 * Wraps a native "TSLRealToComplex" object as a designer component with two sink pins, one for the
 * real input and one for the imaginary input, and one source pin for the output. Each constructor
 * calls _VCL_InitializeDefaults. That method loads the native library, opens the native object
 * unless Opened is true, and then creates and registers the three pin proxies before the base
 * initialization runs. Pins are registered, deleted and released in matching sets in
 * _VCL_RegisterPins, _VCL_UnRegisterPins and before_destruction, so a new pin must be added to all
 * three. Dispose(true) releases the pins before the base class tears down the rest.
 */
#pragma warning disable 1591

namespace Ixvotix
{
namespace SignalLab
{
[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLComponentConverter))]
[System.Drawing.ToolboxBitmapAttribute(typeof(RealToComplex))]
[System.ComponentModel.DesignerAttribute(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
[System.ComponentModel.DescriptionAttribute(@"Converts Real and Imaginary buffers to a Complex buffer.")]
[System.ComponentModel.ToolboxItem(true)]
public class RealToComplex : Ixvotix.SignalLab.MultiInput
{
	/// <summary>
	/// The proxy fields have no initializer and stay null until _VCL_InitializeDefaults or a
	/// property setter assigns them; the properties return them directly.
	/// </summary>
	private OpenWire.Proxy.SinkPin __m_VCL_RealInputPin;
	private OpenWire.Proxy.SinkPin __m_VCL_ImagInputPin;
	private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
	[System.ComponentModel.DescriptionAttribute(@"The Real part Input Pin of the component.")]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.BrowsableAttribute(true)]
	public OpenWire.Proxy.SinkPin RealInputPin
	{
		get
		{
			return __m_VCL_RealInputPin;
		}

		// Assigning wraps the given pin in a new proxy that is bound to this component under the
		// name "RealInputPin", then registers that new proxy; the field then refers only to the
		// new proxy.
		set
		{
			__m_VCL_RealInputPin = new OpenWire.Proxy.SinkPin(this, "RealInputPin", value);
			OpenWire.Proxy.Pin.OWPinRegister(RealInputPin);
		}
	}
	
	[System.ComponentModel.DescriptionAttribute(@"The Imaginary part Input Pin of the component.")]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.BrowsableAttribute(true)]
	public OpenWire.Proxy.SinkPin ImagInputPin
	{
		get
		{
			return __m_VCL_ImagInputPin;
		}

		// Same wrapping and registration as RealInputPin's setter, under the name "ImagInputPin".
		set
		{
			__m_VCL_ImagInputPin = new OpenWire.Proxy.SinkPin(this, "ImagInputPin", value);
			OpenWire.Proxy.Pin.OWPinRegister(ImagInputPin);
		}
	}
	
	[System.ComponentModel.DescriptionAttribute(@"The Complex Output Pin of the component.")]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.BrowsableAttribute(true)]
	public OpenWire.Proxy.SourcePin OutputPin
	{
		get
		{
			return __m_VCL_OutputPin;
		}

		// Same wrapping and registration as RealInputPin's setter, under the name "OutputPin".
		set
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
		}
	}
	
	/// <summary>
	/// Registers this class's three pins first and then lets the base register its own;
	/// _VCL_UnRegisterPins deletes the same three in the same order.
	/// </summary>
	public override void _VCL_RegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinRegister(RealInputPin);
		OpenWire.Proxy.Pin.OWPinRegister(ImagInputPin);
		OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
		base._VCL_RegisterPins();
	}
	
	public override void _VCL_UnRegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinDeleted(RealInputPin);
		OpenWire.Proxy.Pin.OWPinDeleted(ImagInputPin);
		OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
		base._VCL_UnRegisterPins();
	}
	
	/// <summary>
	/// This class stages no properties, so destroying internal storage is left entirely to the
	/// base.
	/// </summary>
	public override void VCL_DestroyIntStorage()
	{
		base.VCL_DestroyIntStorage();
	}
	
	/// <summary>
	/// Acts only when no update is in progress (m_InUpdate is 0). It reruns initialization with
	/// Opened false, so a native object is opened again and fresh pin proxies replace the existing
	/// ones. Unless FromAddRange is true, internal storage is then destroyed.
	/// </summary>
	public override void MakeVCLInstance(bool FromAddRange)
	{
		if( m_InUpdate == 0 )
		{
			_VCL_InitializeDefaults(false, false);
			if ( ! FromAddRange )
				VCL_DestroyIntStorage();
		}
	}
	
	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		Ixvotix.SignalLab.Native.TSLRealToComplex._LoadVCLLibrary_();
	
		// The third OpenVcl argument is false only outside design mode while m_InUpdate is above
		// 0. For example, the container constructor raises m_InUpdate before calling here, so at
		// run time it passes false. The parameterless constructor does not touch the counter, so
		// with m_InUpdate at 0 it passes true.
		if ( ! Opened )
			OpenVcl(@"TSLRealToComplex", FormInitSection, !( ( m_FromDesignMode == false ) && ( m_InUpdate > 0 ) ));
		
		__m_VCL_RealInputPin = new OpenWire.Proxy.SinkPin(this, "RealInputPin");
		OpenWire.Proxy.Pin.OWPinRegister(RealInputPin);
		__m_VCL_ImagInputPin = new OpenWire.Proxy.SinkPin(this, "ImagInputPin");
		OpenWire.Proxy.Pin.OWPinRegister(ImagInputPin);
		__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
		OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
		
		// The base always receives Opened true, whatever value came in.
		base._VCL_InitializeDefaults( FormInitSection, true );
	}
	
	/// <summary>
	/// The Opened parameter is not read: initialization always runs with Opened true, so OpenVcl is
	/// skipped and only the pins are built, with m_InUpdate raised around the call.
	/// </summary>
	public RealToComplex (System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
	{
		bool VCL_Initialized = false;
		// If initialization throws, VCL_Initialized stays false and the finally block disposes the
		// partly built component before the exception leaves the constructor; the m_InUpdate
		// decrement is skipped in that case.
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( ( root != null ), true );
			m_InUpdate = m_InUpdate - 1;
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}
	
	public RealToComplex(System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
	{
		bool VCL_Initialized = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( ( root != null ), false );
			m_InUpdate = m_InUpdate - 1;
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}
	
	public RealToComplex(bool FormInitSection ) : base( FormInitSection )
	{
		bool VCL_Initialized = false;
		try
		{
			_VCL_InitializeDefaults( FormInitSection, false );
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}

	public RealToComplex(System.ComponentModel.IContainer container) : base(container)
	{
		bool VCL_Initialized = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( ( container != null ), false );
			m_InUpdate = m_InUpdate - 1;
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}
	
	public RealToComplex(System.ComponentModel.IComponent root ) : base( root )
	{
		bool VCL_Initialized = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( ( root != null ), false );
			m_InUpdate = m_InUpdate - 1;
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}

	/// <summary>
	/// The int only selects this overload; with Opened true, no native object is opened here.
	/// </summary>
	public RealToComplex( int Unused ) : base( 100 )
	{
		bool VCL_Initialized = false;
		try
		{
			_VCL_InitializeDefaults( false, true );
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}
	
	/// <summary>
	/// Opens the native object with FormInitSection false and without raising m_InUpdate.
	/// </summary>
	public RealToComplex() : base( 100 )
	{
		bool VCL_Initialized = false;
		try
		{
			_VCL_InitializeDefaults( false, false );
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}
	
	#region Destructor
	
	void before_destruction()
	{
		// Returns at once if the component is already marked disposed, so a second disposal does
		// not delete the pins again.
		if( m_IsDisposed == true )
			return;
		
		// ReleaseComponent
		OpenWire.Proxy.Pin.OWPinDeleted(RealInputPin);
		OpenWire.Proxy.Pin.OWPinDeleted(ImagInputPin);
		OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
		
		// Each proxy is disposed only when its runtime type implements IDisposable, and only after
		// it has been deleted from OpenWire above.
		if( __m_VCL_RealInputPin is System.IDisposable )
			(__m_VCL_RealInputPin as System.IDisposable).Dispose();
		
		if( __m_VCL_ImagInputPin is System.IDisposable )
			(__m_VCL_ImagInputPin as System.IDisposable).Dispose();
		
		if( __m_VCL_OutputPin is System.IDisposable )
			(__m_VCL_OutputPin as System.IDisposable).Dispose();
		
	}
	
	/// <summary>
	/// Only the disposing path releases pins. The finally block ensures base.Dispose(true) still
	/// runs if releasing a pin throws.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			try
			{
				before_destruction();
			}
			finally
			{
				// CallInherited Destructor
				base.Dispose( true );
			}
		}
		else
		{
			base.Dispose( false );
		}
	}
	
	#endregion Destructor
}

}
}
#pragma warning restore 1591
