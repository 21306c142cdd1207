/*
 * Wraps a native TSLRMSMeter component as a .NET component. Construction loads the native library,
 * opens the native instance, and creates the input and output pins and the event dispatcher.
 * SynchronizeType is cached in a temporary storage object while no native handle exists.
 * VCL_PopulateStorage and VCL_PopulateFromStorage move that value between the cache and the native
 * object. ValueChange handlers are combined into one delegate that is handed to the dispatcher
 * with the native handle. Disposal clears that reference and deregisters and disposes both pins.
 */
namespace Ixvotix
{
namespace SignalLab
{
[System.Drawing.ToolboxBitmap(typeof(Ixvotix.SignalLab.RMSMeter))]
[System.ComponentModel.TypeConverter(typeof(Vcl.VCLComponentConverter))]
[System.ComponentModel.ToolboxItem(true)]
[System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
[System.ComponentModel.Description( "RMS (Root Mean Square) Meter." )]
public class RMSMeter : Vcl.VclComponent
{
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	public override bool Get_Has_Storage()
	{
		// Storage exists while SynchronizeType is cached: before a native handle exists, or from
		// VCL_PopulateStorage until VCL_PopulateFromStorage.
		return ( __VCL_TMP_Storage__ != null );
	}
	public override void VCL_PopulateStorage( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool InvalidateHandle )
	{
		if( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ local_VCL_TMP_STORAGE = new __T_VCL_TMP_STORAGE__();
			// The value is copied only when a handle exists. Storage is still null here, so the
			// getter reads the native object rather than the new, empty storage.
			if( Get_Own_Handle() != 0 )
			{
				local_VCL_TMP_STORAGE.SynchronizeType.Set( SynchronizeType );
			}
			__VCL_TMP_Storage__ = local_VCL_TMP_STORAGE;
		}
		// Base storage is populated after this class's own, whether or not the storage already
		// existed.
		base.VCL_PopulateStorage( InvalidateHandle );
	}
	public override void VCL_PopulateFromStorage()
	{
		if( Get_Own_Handle() != 0 )
		{
			if( __VCL_TMP_Storage__ != null )
			{
				// The storage is detached before its values are applied, so that the
				// SynchronizeType setter sees no storage and writes to the native object
				// instead of caching the value again.
				__T_VCL_TMP_STORAGE__ Temp = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				// A value is written back only when IsAssigned reports one.
				if( Temp.SynchronizeType.IsAssigned() )
				{
					SynchronizeType = Temp.SynchronizeType.Get();
				}
				if( ( Temp as System.IDisposable ) != null ) ( Temp as System.IDisposable ).Dispose();
			}
			// Re-registers the dispatcher with the current handle and the combined handler
			// delegate. That delegate is null when no handler is attached.
			__m_VCL_OnValueChangeDispatch.CheckReff( Get_Own_Handle(), "OnValueChange", __m_VCL_OnValueChange );
		}
		base.VCL_PopulateFromStorage();
	}
	/// <summary>
	/// Set by _VCL_InitializeDefaults and by the InputPin setter.
	/// </summary>
	OpenWire.Proxy.SinkPin __m_VCL_InputPin = null;
	/// <summary>The Real(double) input pin of the RMS Meter.</summary>
	[System.ComponentModel.Description("The Real(double) input pin of the RMS Meter.")]
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public OpenWire.Proxy.SinkPin InputPin
	{
		get
		{
			return __m_VCL_InputPin;
		}
		set
		{
			// The assigned pin is not stored itself. A new SinkPin named InputPin, bound to this
			// component and built from the assigned value, replaces the field and is registered.
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
		}
	}
	OpenWire.Proxy.SourcePin __m_VCL_OutputPin = null;
	/// <summary>Single Sample Real(double) data Output Pin.</summary>
	[System.ComponentModel.Description("Single Sample Real(double) data Output Pin.")]
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public OpenWire.Proxy.SourcePin OutputPin
	{
		get
		{
			return __m_VCL_OutputPin;
		}
		set
		{
			// As with InputPin, a new SourcePin built from the assigned value replaces the field
			// and is registered.
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
		}
	}
	/// <summary>
	/// Combined managed handlers for ValueChange, null when none are attached.
	/// </summary>
	RealNotifyEvent __m_VCL_OnValueChange = null;
	/// <summary>Occurs when a new value has been calculated and is available.</summary>
	[System.ComponentModel.Description("Occurs when a new value has been calculated and is available.")]
	public event RealNotifyEvent ValueChange
	{
		add
		{
		 	__m_VCL_OnValueChange = (RealNotifyEvent) System.Delegate.Combine( __m_VCL_OnValueChange, value );
			// The full combined delegate is passed on each change. After the last handler is
			// removed, the delegate passed is null.
			__m_VCL_OnValueChangeDispatch.AddReff( Get_Own_Handle(), "OnValueChange", __m_VCL_OnValueChange );
		}
		remove
		{
			__m_VCL_OnValueChange = (RealNotifyEvent) System.Delegate.Remove( __m_VCL_OnValueChange, value );
			__m_VCL_OnValueChangeDispatch.RemoveReff( Get_Own_Handle(), "OnValueChange", __m_VCL_OnValueChange );
		}
	}
	/// <summary>
	/// Created in _VCL_InitializeDefaults. The event accessors, VCL_PopulateFromStorage and
	/// __Destroy all call it, so initialization must run first.
	/// </summary>
	Ixvotix.SignalLab.Native.SLRMSMeter._RealNotifyEvent_ __m_VCL_OnValueChangeDispatch = null;
	/// <summary>
	/// Cache for SynchronizeType while it cannot be, or is not yet, written to the native object.
	/// </summary>
	class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<Ixvotix.SignalLab.SynchronizeType>	SynchronizeType;
	};
	__T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__ = null;
	/// <summary>Type of thread buffer synchronization.</summary>
	[System.ComponentModel.DefaultValue(Ixvotix.SignalLab.SynchronizeType.Synchronized) ]
	[System.ComponentModel.Description("Type of thread buffer synchronization.")]
	[System.ComponentModel.EditorAttribute( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public Ixvotix.SignalLab.SynchronizeType SynchronizeType
	{
		get
		{
			// Read order is cache, then native property, then Synchronized. For example, with no
			// storage and handle 0 the getter returns Synchronized.
			if( __VCL_TMP_Storage__ != null )
			{
				return __VCL_TMP_Storage__.SynchronizeType.Get();
			}
			if( Get_Own_Handle() != 0 )
			{
				return (Ixvotix.SignalLab.SynchronizeType)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "SynchronizeType" );
			}
			return Ixvotix.SignalLab.SynchronizeType.Synchronized;
		}
		set
		{ 		
			// With no handle, storage is created so the value is cached. With a handle and no
			// storage, the value goes straight to the native object as an int. While storage and a
			// handle both exist, the value is still only cached until VCL_PopulateFromStorage.
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__.SynchronizeType.Set( value );
			}
			else
			{
				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "SynchronizeType", (int)value );
			}
		}
	}
	public override void _VCL_RegisterPins()
	{
		// Both pins are registered before the base class registers its own.
		OpenWire.Proxy.Pin.OWPinRegister( InputPin );
		OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
		base._VCL_RegisterPins();
	}
	public override void _VCL_UnRegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
		base._VCL_UnRegisterPins();
	}
	public override void VCL_DestroyIntStorage()
	{
		if( __VCL_TMP_Storage__ != null )
		{
			// Cached values are discarded here without being applied.
			if( ( __VCL_TMP_Storage__ as System.IDisposable ) != null ) ( __VCL_TMP_Storage__ as System.IDisposable ).Dispose();
			__VCL_TMP_Storage__ = null;
		}
		base.VCL_DestroyIntStorage();
	}
	public override void MakeVCLInstance( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool FromAddRange )
	{
		// Does nothing while m_InUpdate is nonzero, as during the constructors that raise it
		// around initialization.
		if( m_InUpdate == 0 )
		{
			_VCL_InitializeDefaults( false, false );
			if( !FromAddRange )
			{
				// Outside AddRange, any cached storage is destroyed after initialization.
				VCL_DestroyIntStorage();		
			}
		}
	}
	protected void _VCL_InitializeDefaults( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool FormInitSection, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool Opened )
	{
		// The native library is loaded before OpenVcl needs it. When Opened is true, OpenVcl is
		// skipped.
		Ixvotix.SignalLab.Native.TSLRMSMeter._LoadVCLLibrary_();
		if( !Opened )
		{
			// The last argument is true in design mode or when no update is under way.
			OpenVcl( "TSLRMSMeter", FormInitSection, m_FromDesignMode || ( m_InUpdate == 0 ) );
		}
		// Dispatcher and pins are rebuilt on every call, replacing any earlier instances.
		__m_VCL_OnValueChangeDispatch = new Ixvotix.SignalLab.Native.SLRMSMeter._RealNotifyEvent_( this );
		__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( InputPin );
	
		__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
		base._VCL_InitializeDefaults( FormInitSection, true );
	}
	public RMSMeter( System.ComponentModel.IComponent root, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool FormInitSection, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool Unused )
		:
		base( root, FormInitSection, false  )
	{
		// m_InUpdate is raised around initialization. If initialization throws, OwnerUpdateOk
		// stays false and base.Dispose(true) releases the partly built component; the counter is
		// not lowered on that path.
		bool OwnerUpdateOk = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			// Passes Opened true, so OpenVcl is not called. FormInitSection is taken from root !=
			// null, not from the parameter.
			_VCL_InitializeDefaults( root != null, true );
			m_InUpdate = m_InUpdate - 1;
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	public RMSMeter( System.ComponentModel.IComponent root, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool FormInitSection )
		:
		base( root, FormInitSection, false  )
	{
		bool OwnerUpdateOk = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate = m_InUpdate - 1;
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	public RMSMeter( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool FormInitSection )
		:
		base( FormInitSection )
	{
		bool OwnerUpdateOk = false;
		try
		{
			// Unlike the other constructors, this one passes its own FormInitSection and leaves
			// m_InUpdate unchanged.
			_VCL_InitializeDefaults( FormInitSection, false );
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	public RMSMeter( System.ComponentModel.IContainer container )
		:
		base( container )
	{
		bool OwnerUpdateOk = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( container != null, false );
			m_InUpdate = m_InUpdate - 1;
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	public RMSMeter( System.ComponentModel.IComponent root )
		:
		base( root )
	{
		bool OwnerUpdateOk = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate = m_InUpdate - 1;
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	/// <summary>
	/// Uses base(100) and Opened true, so no native instance is opened here.
	/// </summary>
	public RMSMeter( int Unused ):
		base( 100 )
	{
		bool OwnerUpdateOk = false;
		try
		{
			_VCL_InitializeDefaults( false, true );
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	public RMSMeter()
		:
		base( 100 )
	{
		bool OwnerUpdateOk = false;
		try
		{
			// Opens the native instance with FormInitSection false and m_InUpdate untouched.
			_VCL_InitializeDefaults( false, false );
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	void __Destroy()
	{
	// Prevents a second teardown after the component has been disposed.
	if( m_IsDisposed ) return;
	if( __VCL_TMP_Storage__ != null )
		{
			if( ( __VCL_TMP_Storage__ as System.IDisposable ) != null ) ( __VCL_TMP_Storage__ as System.IDisposable ).Dispose();
		}
		// The dispatcher reference is cleared before the pins are deleted. A null dispatcher would
		// throw here.
		__m_VCL_OnValueChangeDispatch.ClearReff( Get_Own_Handle(), "OnValueChange" );
		OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
		if( ( __m_VCL_InputPin as System.IDisposable ) != null ) ( __m_VCL_InputPin as System.IDisposable ).Dispose();
		if( ( __m_VCL_OutputPin as System.IDisposable ) != null ) ( __m_VCL_OutputPin as System.IDisposable ).Dispose();
	}
	protected override void Dispose( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool Disposing )
	{
		if( Disposing )
		{
			try
			{
				// The finally block ensures base disposal runs even if __Destroy throws.
				__Destroy();
			}
			finally
			{
				base.Dispose( true );
			}
		}
		else
		{
			// Without Disposing, only the base class is released; managed pins and dispatcher are
			// left alone.
			base.Dispose( false );
		}
	}
}
}
}
