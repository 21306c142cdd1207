/*
 * Wraps a native "TSLRealToInt" object as a designer component with one sink pin for real samples,
 * one source pin for integer output and a boolean Round property. While no native handle is owned,
 * Round lives in a private temporary storage object instead of the native object.
 * VCL_PopulateStorage snapshots the value into that storage, VCL_PopulateFromStorage writes it
 * back once a handle exists and drops the storage, and VCL_DestroyIntStorage discards it. Pins
 * follow the same lifecycle as in RealToComplex: they are created in _VCL_InitializeDefaults,
 * registered and deleted in matching pairs, and released in before_destruction.
 */
#pragma warning disable 1591

namespace Ixvotix
{
namespace SignalLab
{
[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLComponentConverter))]
[System.Drawing.ToolboxBitmapAttribute(typeof(RealToInt))]
[System.ComponentModel.DesignerAttribute(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
[System.ComponentModel.DescriptionAttribute(@"Converts Real data to Integer.")]
[System.ComponentModel.ToolboxItem(true)]
public class RealToInt : Vcl.VclComponent
{
	/// <summary>
	/// Pin proxy fields are null until _VCL_InitializeDefaults or a setter fills them.
	/// </summary>
	private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
	private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
	[System.ComponentModel.DescriptionAttribute(@"The Real(double) input pin of the component.")]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.BrowsableAttribute(true)]
	public OpenWire.Proxy.SinkPin InputPin
	{
		get
		{
			return __m_VCL_InputPin;
		}

		// Wraps the given pin in a new proxy named "InputPin" bound to this component and
		// registers it; the OutputPin setter does the same under "OutputPin".
		set
		{
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin", value);
			OpenWire.Proxy.Pin.OWPinRegister(InputPin);
		}
	}
	
	[System.ComponentModel.DescriptionAttribute(@"The Integer output pin of the component.")]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.BrowsableAttribute(true)]
	public OpenWire.Proxy.SourcePin OutputPin
	{
		get
		{
			return __m_VCL_OutputPin;
		}

		set
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
		}
	}
	
	/// <summary>
	/// True from the moment the storage is created, either by VCL_PopulateStorage or by a Round
	/// assignment made without a handle, until VCL_PopulateFromStorage or VCL_DestroyIntStorage
	/// clears the field.
	/// </summary>
	public override bool Get_Has_Storage()
	{
		return ( __VCL_TMP_Storage__ != null );
	}
	
	/// <summary>
	/// Holds values that cannot yet be sent to the native object; Round is its only entry.
	/// </summary>
	class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<bool> Round;
	}
	
	__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = default(__T_VCL_TMP_STORAGE__);
	
	/// <summary>
	/// Creates storage only when none exists. An existing storage object, for example one filled by
	/// Round assignments made before a handle existed, is kept unchanged. The current value is
	/// copied in only when a handle is owned, because only then is there a native value to read.
	/// </summary>
	public override void VCL_PopulateStorage( bool InvalidateHandle )
	{
		if ( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ t_VCL_Storage = new __T_VCL_TMP_STORAGE__();
			if( Get_Own_Handle() != 0 )
			{
				t_VCL_Storage.Round.Set(this.Round);
			}
			__VCL_TMP_Storage__ = t_VCL_Storage;
		}
		base.VCL_PopulateStorage(InvalidateHandle);
	}

	public override void VCL_PopulateFromStorage()
	{
		// Without a handle there is nothing to write to, so the storage is kept for a later call.
		if ( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
		{
			__T_VCL_TMP_STORAGE__ t_VCL_Storage = __VCL_TMP_Storage__;
			// The field is cleared before Round is assigned. With a handle present and no storage,
			// the Round setter then writes straight to the native object instead of back into the
			// storage.
			__VCL_TMP_Storage__ = default(__T_VCL_TMP_STORAGE__);
			// Only entries that were actually set are written back; unset entries leave the native
			// value as it is.
			if( t_VCL_Storage.Round.IsAssigned() ) Round = t_VCL_Storage.Round.Get();
			if( t_VCL_Storage is System.IDisposable )
				(t_VCL_Storage as System.IDisposable).Dispose();
		}
		
		base.VCL_PopulateFromStorage();
	}
	
	[System.ComponentModel.DefaultValue(false)]
	[System.ComponentModel.EditorAttribute(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[System.ComponentModel.DescriptionAttribute(@"Round the samples.")]
	[System.ComponentModel.BrowsableAttribute(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public bool Round
	{
		get
		{
			bool result;
			// Storage takes priority over the native object. The native integer property counts as
			// true for any nonzero value, so 1 gives true and 0 gives false. With neither storage
			// nor a handle, the result is false, which matches DefaultValue.
			if ( __VCL_TMP_Storage__ != null )
				result = __VCL_TMP_Storage__.Round.Get();
			else if( Get_Own_Handle() != 0 )
				result = ( Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Round") != 0 );
			else
				result = false;
			return result;
		}
		
		set
		{
			// With no handle, the first assignment creates the storage, so later reads return the
			// staged value. With a handle and no storage, true is sent to the native object as 1
			// and false as 0.
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) ) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			if ( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__.Round.Set(value);
			}
			else
				Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Round", value ? 1 : 0);
		}
	}
	
	public override void _VCL_RegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinRegister(InputPin);
		OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
		base._VCL_RegisterPins();
	}
	
	public override void _VCL_UnRegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinDeleted(InputPin);
		OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
		base._VCL_UnRegisterPins();
	}
	
	/// <summary>
	/// Disposes the storage if its type implements IDisposable and nulls the field, so
	/// Get_Has_Storage turns false; the base storage is destroyed next.
	/// </summary>
	public override void VCL_DestroyIntStorage()
	{
		if( __VCL_TMP_Storage__ != null )
		{
			if( __VCL_TMP_Storage__ is System.IDisposable )
				(__VCL_TMP_Storage__ as System.IDisposable).Dispose();
			__VCL_TMP_Storage__ = null;
		}
		
		base.VCL_DestroyIntStorage();
	}
	
	/// <summary>
	/// Only when m_InUpdate is 0: reinitializes with Opened false, which opens a native object and
	/// replaces the pin proxies. Unless FromAddRange is true, it then destroys storage, so any
	/// staged Round value is discarded rather than written to the native object.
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
		Ixvotix.SignalLab.Native.TSLRealToInt._LoadVCLLibrary_();
	
		if ( ! Opened )
			OpenVcl(@"TSLRealToInt", FormInitSection, !( ( m_FromDesignMode == false ) && ( m_InUpdate > 0 ) ));
		
		// Pin proxies are created anew on every call, so a repeated call replaces the existing
		// proxies and registers the new ones.
		__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin");
		OpenWire.Proxy.Pin.OWPinRegister(InputPin);
		__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
		OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
		
		base._VCL_InitializeDefaults( FormInitSection, true );
	}
	
	/// <summary>
	/// Opened is not read here; initialization runs with Opened true, so OpenVcl is skipped, with
	/// m_InUpdate raised around the call.
	/// </summary>
	public RealToInt (System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
	{
		bool VCL_Initialized = false;
		// If initialization throws, the finally block disposes the partly built component and the
		// m_InUpdate decrement is skipped.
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
	
	public RealToInt(System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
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
	
	public RealToInt(bool FormInitSection ) : base( FormInitSection )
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

	public RealToInt(System.ComponentModel.IContainer container) : base(container)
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
	
	public RealToInt(System.ComponentModel.IComponent root ) : base( root )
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
	/// The int only selects this overload; with Opened true, no native object is opened.
	/// </summary>
	public RealToInt( int Unused ) : base( 100 )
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
	
	public RealToInt() : base( 100 )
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
		// Returns once the component is marked disposed, so storage and pins are not released
		// twice.
		if( m_IsDisposed == true )
			return;
		
		// ReleaseComponent
		if( __VCL_TMP_Storage__ != null )
		{
			// Storage is disposed only when its type implements IDisposable; the field itself is
			// not cleared here.
			if( __VCL_TMP_Storage__ is System.IDisposable )
				(__VCL_TMP_Storage__ as System.IDisposable).Dispose();
		}
		
		OpenWire.Proxy.Pin.OWPinDeleted(InputPin);
		OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
		
		// Pin proxies are disposed only after their OpenWire deletion above, and only if they
		// implement IDisposable.
		if( __m_VCL_InputPin is System.IDisposable )
			(__m_VCL_InputPin as System.IDisposable).Dispose();
		
		if( __m_VCL_OutputPin is System.IDisposable )
			(__m_VCL_OutputPin as System.IDisposable).Dispose();
		
	}
	
	/// <summary>
	/// The finally block guarantees base.Dispose(true) runs even if releasing storage or pins
	/// throws; the false path goes straight to the base.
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
