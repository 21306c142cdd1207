/*
 * Exposes the native "TSLDelayLine" class with an OpenWire output pin, an input pin, and a
 * DelayValue child that holds the delay setting. _VCL_InitializeDefaults loads the library and
 * opens the native instance when needed. It then creates and registers both pins and replaces the
 * DelayValue child before handing over to the base class. The pin and DelayValue setters build new
 * objects from the assigned value instead of storing it. Pin registration is repeated in
 * _VCL_RegisterPins and undone in _VCL_UnRegisterPins and ReleaseMembers. Dispose releases the
 * pins and the child first, and base disposal still runs if that step throws.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Vcl;

using OpenWire;
using Ixvotix.SignalLab;
using Ixvotix.SignalLab.Native;

namespace Ixvotix.SignalLab
{
[
TypeConverterAttribute( typeof( Vcl.VCLComponentConverter ) ),
ToolboxItem( true ), Designer( typeof( Ixvotix.Design.SignalLab.LocalComponentDesigner ) ),
Description("Delays the signal."),
ToolboxBitmap(typeof(DelayLine))
]
public class 
DelayLine :
	CommonFilter
{
	/// <summary>
	/// Pin proxies are replaced whenever defaults are reinitialized or the property is set.
	/// </summary>
	OpenWire.Proxy.SourcePin 	__m_VCL_OutputPin;
	OpenWire.Proxy.SinkPin 	__m_VCL_InputPin;

	/// <summary>
	/// The child is detached from the VCL child list before each replacement.
	/// </summary>
	DelayValue 	__m_VCL_DelayValue;

	[
	Description("The output pin of the Delay Line."),
	Category("OpenWire"),
	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
	Browsable( true )
	]
	public  OpenWire.Proxy.SourcePin OutputPin 
	{ 
		get
		{
			return __m_VCL_OutputPin;
		}

	
		set
		{
			// The assigned value goes into a new proxy rather than being kept, so the getter
			// returns a different object than the one set. The new proxy is registered at once.
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
		}
	}
        
	[
	Browsable( true ),
	Description( "The Real(double), Complex, Binary and Integer Input Pin of the filter." ),
	Category( "OpenWire" ),
	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
	]
	public  OpenWire.Proxy.SinkPin InputPin 
	{ 
		get
		{
			return __m_VCL_InputPin;
		}

	
		set
		{
			// As with OutputPin, a fresh proxy built from value is stored and registered.
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
		}
	}
        
	[
	Description("The delay in samples or time."),
	Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( UITypeEditor ) ),
	Browsable(true),
	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
	]
	public DelayValue  DelayValue 
	{ 
		get
		{
			return __m_VCL_DelayValue;
		}

	
		set
		{
			// The old child is detached first, so only the new DelayValue built from value stays
			// in the child list.
			Remove_VCL_Child( __m_VCL_DelayValue );
			__m_VCL_DelayValue = new  DelayValue( this, "DelayValue", value );
		}
	}

	[
	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
	Browsable( false )
	]
	public override VclBinaryData  InternalData 
	{ 
		get
		{
			return fBinaryData;
		}
	
		set
		{
			// A null value is stored as is; only a non-null one is given this component as owner.
			fBinaryData = value;
			if ( fBinaryData != null )
				fBinaryData.SetOwner( this );
		}
	}

	public override void _VCL_RegisterPins()
	{
		// Both pins are registered here before the base class registers its own.
		OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
		OpenWire.Proxy.Pin.OWPinRegister( InputPin );
		base._VCL_RegisterPins();
	}

	public override void _VCL_UnRegisterPins()
	{
		// Unregistration mirrors _VCL_RegisterPins in the same order.
		OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
		base._VCL_UnRegisterPins();
    }
    
	public override void VCL_DestroyIntStorage()
	{
		// The child's storage is destroyed before the base storage. The field is set by
		// _VCL_InitializeDefaults, which every constructor calls.
		__m_VCL_DelayValue.VCL_DestroyIntStorage();
		base.VCL_DestroyIntStorage();
	}

	public override void MakeVCLInstance( [MarshalAs( UnmanagedType.U1 )]bool FromAddRange )
	{
		if(( m_InUpdate == 0 ))
		{
			_VCL_InitializeDefaults( false, false );
			if(  ! FromAddRange )
				VCL_DestroyIntStorage();
		}        
	}

	protected void _VCL_InitializeDefaults( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened )
	{
		TSLDelayLine._LoadVCLLibrary_();
		if(  !Opened  )
			OpenVcl( "TSLDelayLine", FormInitSection, m_FromDesignMode || m_InUpdate == 0 );
		// New pin proxies are created on every initialization, including a later call from
		// MakeVCLInstance. Each one is registered right after it is made.
		__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
		__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( InputPin );
		// Any previous child is detached before a default DelayValue is built.
		Remove_VCL_Child( __m_VCL_DelayValue );
		__m_VCL_DelayValue = new  DelayValue( this, "DelayValue" );
    
		base._VCL_InitializeDefaults( FormInitSection, true );
   	}

	public
	DelayLine( IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened ) : base( root, FormInitSection, false )
	{
		bool initialized = false;
		try
		{	    	
			m_InUpdate = m_InUpdate + 1;
			// Opened true skips OpenVcl, but the pins and DelayValue are still created.
			_VCL_InitializeDefaults( root != null, true );
			m_InUpdate = m_InUpdate - 1;

			initialized = true;
		}
		finally
		{
			if( !initialized )
				Dispose( true );
		}
	}

	public
	DelayLine( IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base( root, FormInitSection, false )
	{
		bool initialized = false;
		try
		{	    	
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate = m_InUpdate - 1;

			initialized = true;
		}
		finally
		{
			if( !initialized )
				Dispose( true );
		}
	}
	
	public
	DelayLine( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base( FormInitSection )
	{
		bool initialized = false;
		try
		{	    	
			_VCL_InitializeDefaults( FormInitSection, false );
			initialized = true;
		}
		finally
		{
			if( !initialized )
				Dispose( true );
		}
	}

	public
	DelayLine( System.ComponentModel.IContainer container ) : base( container )
	{
		bool initialized = false;
		try
		{	    	
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( container != null, false );
			m_InUpdate = m_InUpdate - 1;

			initialized = true;
		}
		finally
		{
			if( !initialized )
				Dispose( true );
		}
	}
	
	public
	DelayLine( IComponent root ) : base( root )
	{
		bool initialized = false;
		try
		{	    	
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate = m_InUpdate - 1;

			initialized = true;
		}
		finally
		{
			if( !initialized )
				Dispose( true );
		}
	}	
	
	public
	DelayLine( int unused ) : base( 100 )
	{
		bool initialized = false;
		try
		{
			// The int parameter is not read; the pins and child are built with no OpenVcl call.
			_VCL_InitializeDefaults( false, true );
			initialized = true;
		}
		finally
		{
			if( !initialized )
				Dispose( true );
		}
	}	
	
	public
	DelayLine() : base( 100 )
	{
		bool initialized = false;
		try
		{
			_VCL_InitializeDefaults( false, false );
			initialized = true;
		}
		finally
		{
			if( !initialized )
				Dispose( true );
		}
	}	
	void ReleaseMembers()
	{
		// Returns at once when m_IsDisposed is already set, so a repeated release does not
		// unregister the pins again.
		if ( m_IsDisposed )
			return;

		// Pins are unregistered before their proxies are disposed. The as casts and null checks
		// skip proxies that are absent or not IDisposable.
		OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
		( __m_VCL_OutputPin as IDisposable )?.Dispose();
		( __m_VCL_InputPin as IDisposable )?.Dispose();
		__m_VCL_DelayValue?.Dispose();
	}
	
	protected override void Dispose( bool disposing )
	{
		// When disposing is false, the pins and child are left untouched and only
		// base.Dispose(false) runs.
		if( disposing )
		{
			// The finally ensures base.Dispose(true) still runs when ReleaseMembers throws.
			try
			{
				ReleaseMembers();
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
