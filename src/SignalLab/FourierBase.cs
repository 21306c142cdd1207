/*
 * Exposes a native FFT component as a .NET designer component, with six settings, four OpenWire
 * pins and a frequency-result event. When Get_Own_Handle() is nonzero, each setting property reads
 * and writes the native object through Vcl.Native.Access. With no handle, writes go into a private
 * pending store held in __VCL_TMP_Storage__. VCL_PopulateFromStorage later moves the assigned
 * stored values onto the native object and drops the store, while VCL_PopulateStorage builds a
 * store from the current values. Every constructor creates the pins and the event dispatcher
 * through _VCL_InitializeDefaults, and Dispose(true) unregisters the pins, clears the event
 * reference and disposes the pin proxies.
 */
using System;

namespace Ixvotix.SignalLab
{
[ System.ComponentModel.ToolboxItem( false )]
[ System.ComponentModel.Description( "Base abstract class for FFT components." )]
public class FourierBase : Ixvotix.SignalLab.FourierComponent
	{
	/// <summary>
	/// Returns true exactly while settings sit in the pending store rather than on the native
	/// object.
	/// </summary>
	public override bool Get_Has_Storage()
		{
		return __VCL_TMP_Storage__ != null;
		}
	
	/// <summary>
	/// Creates a store only if none exists, so an existing store and its values are kept as they
	/// are. With a native handle, the six current settings are copied in. Without a handle, the new
	/// store starts with no slot assigned. The base class then populates its own storage.
	/// </summary>
	public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
		if( __VCL_TMP_Storage__ == null )
			{
			__T_VCL_TMP_STORAGE__ VCL_TMP_Item = new __T_VCL_TMP_STORAGE__();
			if( Get_Own_Handle() != 0 )
				{
				VCL_TMP_Item.WindowType.Set( WindowType );
				VCL_TMP_Item.Alpha.Set( Alpha );
				VCL_TMP_Item.Order.Set( Order );
				VCL_TMP_Item.IgnoreDC.Set( IgnoreDC );
				VCL_TMP_Item.SamplingWindowStep.Set( SamplingWindowStep );
				VCL_TMP_Item.Synchronize.Set( Synchronize );
				}
			// The store is assigned only after the copies above. While the field is still null,
			// the property getters read the native object; assigning it first would make them read
			// the empty store instead.
			__VCL_TMP_Storage__ = VCL_TMP_Item;
			}
		base.VCL_PopulateStorage( InvalidateHandle );
		}
	
	public override void VCL_PopulateFromStorage()
		{
		// Stored values can only be applied once a native handle exists; without one the store is
		// left in place and only the base runs.
		if( Get_Own_Handle() != 0 )
			{
			if( __VCL_TMP_Storage__ != null )
				{
				__T_VCL_TMP_STORAGE__ VCL_TMP_Item = __VCL_TMP_Storage__;
				// The field is cleared before the values are applied, so each property setter
				// below goes straight to the native object instead of back into the store. Only
				// assigned slots are written, and unset settings keep their native values.
				__VCL_TMP_Storage__ = null;
				if( VCL_TMP_Item.WindowType.IsAssigned() )
					this.WindowType = VCL_TMP_Item.WindowType.Get();

				if( VCL_TMP_Item.Alpha.IsAssigned() )
					Alpha = VCL_TMP_Item.Alpha.Get();

				if( VCL_TMP_Item.Order.IsAssigned() )
					Order = VCL_TMP_Item.Order.Get();

				if( VCL_TMP_Item.IgnoreDC.IsAssigned() )
					IgnoreDC = VCL_TMP_Item.IgnoreDC.Get();

				if( VCL_TMP_Item.SamplingWindowStep.IsAssigned() )
					SamplingWindowStep = VCL_TMP_Item.SamplingWindowStep.Get();

				if( VCL_TMP_Item.Synchronize.IsAssigned() )
					Synchronize = VCL_TMP_Item.Synchronize.Get();

				(VCL_TMP_Item as System.IDisposable)?.Dispose();
				}
			// Hands the current combined FrequencyResult delegate to the dispatcher again now that
			// a handle exists, covering handlers added while Get_Own_Handle() returned zero.
			__m_VCL_OnFrequencyResultDispatch.CheckReff( Get_Own_Handle(), "OnFrequencyResult", __m_VCL_OnFrequencyResult );
			}
		// The base populates from its own storage whether or not this class had a handle.
		base.VCL_PopulateFromStorage();
		}

	/// <summary>
	/// Holds one VclTmpStorage slot per setting. Besides the value, each slot records through
	/// IsAssigned whether it was ever set.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__ 
		{
		public Vcl.VclTmpStorage<Ixvotix.SignalLab.ExtendedWindowType> WindowType;
		public Vcl.VclTmpStorage<double> Alpha;
		public Vcl.VclTmpStorage<int> Order;
		public Vcl.VclTmpStorage<bool> IgnoreDC;
		public Vcl.VclTmpStorage<uint> SamplingWindowStep;
		public Vcl.VclTmpStorage<bool> Synchronize;
		}

	private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
	private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
	private OpenWire.Proxy.SourcePin __m_VCL_SpectrumOutputPin;
	private OpenWire.Proxy.SourcePin __m_VCL_FrequencyOutputPin;
	private Ixvotix.SignalLab.FrequencyEvent __m_VCL_OnFrequencyResult;
	/// <summary>
	/// Links the managed FrequencyResult delegate to the native "OnFrequencyResult" event. It is
	/// created in _VCL_InitializeDefaults, before any handler can be added.
	/// </summary>
	private Ixvotix.SignalLab.Native.SLFourier._FrequencyEvent_ __m_VCL_OnFrequencyResultDispatch;
	[ System.ComponentModel.Description( "Occurs when highest amplitude frequency is detected." )]
	public event Ixvotix.SignalLab.FrequencyEvent FrequencyResult
		{
		add
			{
			// The combined delegate, not just the new handler, is passed on, so the dispatcher
			// always receives the full current handler list.
			__m_VCL_OnFrequencyResult = (Ixvotix.SignalLab.FrequencyEvent)System.Delegate.Combine( __m_VCL_OnFrequencyResult, value );
			__m_VCL_OnFrequencyResultDispatch.AddReff( Get_Own_Handle(), "OnFrequencyResult", __m_VCL_OnFrequencyResult );
			}
		remove
			{
			// After removal, the remaining list is passed on. Delegate.Remove yields null when the
			// last handler goes.
			__m_VCL_OnFrequencyResult = (Ixvotix.SignalLab.FrequencyEvent)System.Delegate.Remove( __m_VCL_OnFrequencyResult, value );
			__m_VCL_OnFrequencyResultDispatch.RemoveReff( Get_Own_Handle(), "OnFrequencyResult", __m_VCL_OnFrequencyResult );
			}
		}

	[ System.ComponentModel.Browsable( true )]
	[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[ System.ComponentModel.Description( "The Real(double) or Complex input pin of the FFT." )]
	[ System.ComponentModel.Category( "OpenWire" )]
	public OpenWire.Proxy.SinkPin InputPin
		{
		get
			{
			return __m_VCL_InputPin;
			}
		
		set
			{
			// Wraps the assigned value in a new SinkPin proxy bound to this component under the
			// name "InputPin", then registers that new proxy. The three SourcePin setters below
			// follow the same pattern under their own names.
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			}
		}

	[ System.ComponentModel.Browsable( true )]
	[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[ System.ComponentModel.Description( "The Complex output pin of the FFT." )]
	[ System.ComponentModel.Category( "OpenWire" )]
	public OpenWire.Proxy.SourcePin OutputPin
		{
		get
			{
			return __m_VCL_OutputPin;
			}
		
		set
			{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			}
		}

	[ System.ComponentModel.Browsable( true )]
	[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[ System.ComponentModel.Description( "The Real(double) spectrum output pin." )]
	[ System.ComponentModel.Category( "OpenWire" )]
	public OpenWire.Proxy.SourcePin SpectrumOutputPin
		{
		get
			{
			return __m_VCL_SpectrumOutputPin;
			}
		
		set
			{
			__m_VCL_SpectrumOutputPin = new OpenWire.Proxy.SourcePin( this, "SpectrumOutputPin", value );
			OpenWire.Proxy.Pin.OWPinRegister( SpectrumOutputPin );
			}
		}

	[ System.ComponentModel.Browsable( true )]
	[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[ System.ComponentModel.Description( "Single Sample Real(double) data Highest Frequency Output Pin." )]
	[ System.ComponentModel.Category( "OpenWire" )]
	public OpenWire.Proxy.SourcePin FrequencyOutputPin
		{
		get
			{
			return __m_VCL_FrequencyOutputPin;
			}
		
		set
			{
			__m_VCL_FrequencyOutputPin = new OpenWire.Proxy.SourcePin( this, "FrequencyOutputPin", value );
			OpenWire.Proxy.Pin.OWPinRegister( FrequencyOutputPin );
			}
		}

	/// <summary>
	/// Holds the pending settings; null means the properties talk to the native object. Any setter
	/// called without a handle creates it, VCL_PopulateStorage fills it, and
	/// VCL_PopulateFromStorage or VCL_DestroyIntStorage discards it.
	/// </summary>
	__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

	/// <summary>
	/// Read back like the other settings: the store, then the native object, then NoWindow.
	/// </summary>
	[ System.ComponentModel.Browsable( true )]
	[ System.ComponentModel.DefaultValue( Ixvotix.SignalLab.ExtendedWindowType.NoWindow )]
	[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[ System.ComponentModel.Description( "Windowing function to be applied on the signal prior performing FFT." )]
	[ System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
	public Ixvotix.SignalLab.ExtendedWindowType WindowType
		{
		get
			{
			Ixvotix.SignalLab.ExtendedWindowType VCL_TMP_Result;
			if( __VCL_TMP_Storage__ != null )
				VCL_TMP_Result = __VCL_TMP_Storage__.WindowType.Get();
			else
			if( Get_Own_Handle() != 0 )
				VCL_TMP_Result = (Ixvotix.SignalLab.ExtendedWindowType)(Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "WindowType" ));
			else
				VCL_TMP_Result = Ixvotix.SignalLab.ExtendedWindowType.NoWindow;
			return VCL_TMP_Result;
			}
		
		set
			{
			// Without a handle, the store is created on the first write so the value survives
			// until VCL_PopulateFromStorage. Once a store exists, writes go there even if a handle
			// has appeared. The enum travels to the native side as its int value.
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.WindowType.Set( value );
			else
				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "WindowType", (int)value );
			}
		}

	[ System.ComponentModel.Browsable( true )]
	[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[ System.ComponentModel.Description( "Adjustable parameter associated with some of the windowing equations." )]
	[ System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
	public double Alpha
		{
		get
			{
			double VCL_TMP_Result;
			if( __VCL_TMP_Storage__ != null )
				VCL_TMP_Result = __VCL_TMP_Storage__.Alpha.Get();
			else
			if( Get_Own_Handle() != 0 )
				{
				// With neither a store nor a handle, Alpha reads as 0.
				VCL_TMP_Result = Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "Alpha" );
				}
			else
				VCL_TMP_Result = (double)0;
			return VCL_TMP_Result;
			}
		
		set
			{
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.Alpha.Set( value );
			else
				Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "Alpha", value );
			}
		}

	[ System.ComponentModel.Browsable( true )]
	[ System.ComponentModel.DefaultValue( 10 )]
	[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[ System.ComponentModel.Description( "The order of the FFT." )]
	[ System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
	public int Order
		{
		get
			{
			int VCL_TMP_Result;
			// Unlike WindowType, an existing store counts here only if Order itself was set. For
			// example, writing Alpha with no handle creates a store but leaves Order unassigned,
			// so this getter falls through, finds Get_Own_Handle() zero and returns 10, matching
			// DefaultValue(10).
			if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Order.IsAssigned() )
				VCL_TMP_Result = __VCL_TMP_Storage__.Order.Get();
			else
			if( Get_Own_Handle() != 0 )
				VCL_TMP_Result = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Order" );
			else
				VCL_TMP_Result = 10;
			return VCL_TMP_Result;
			}
		
		set
			{
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.Order.Set( value );
			else
				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Order", value );
			}
		}

	[ System.ComponentModel.Browsable( true )]
	[ System.ComponentModel.DefaultValue( false )]
	[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[ System.ComponentModel.Description( "Ignores the DC component." )]
	[ System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
	public bool IgnoreDC
		{
		get
			{
			bool VCL_TMP_Result;
			if( __VCL_TMP_Storage__ != null )
				VCL_TMP_Result = __VCL_TMP_Storage__.IgnoreDC.Get();
			else
			if( Get_Own_Handle() != 0 )
				{
				// The native side keeps this flag as an integer: any nonzero value reads as true,
				// and the setter writes 1 or 0.
				VCL_TMP_Result = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "IgnoreDC" ) != 0;
				}
			else
				VCL_TMP_Result = false;
			return VCL_TMP_Result;
			}
		
		set
			{
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.IgnoreDC.Set( value );
			else
				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "IgnoreDC", value ? 1 : 0 );
			}
		}

	[ System.ComponentModel.Browsable( true )]
	[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[ System.ComponentModel.Description( "Step in samples when the next FFT will be applied." )]
	[ System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
	public uint SamplingWindowStep
		{
		get
			{
			uint VCL_TMP_Result;
			// The value is unsigned and goes through the Cardinal accessors, so a negative step
			// cannot be stored; with neither a store nor a handle it reads as 0.
			if( __VCL_TMP_Storage__ != null )
				VCL_TMP_Result = __VCL_TMP_Storage__.SamplingWindowStep.Get();
			else
			if( Get_Own_Handle() != 0 )
				VCL_TMP_Result = Vcl.Native.Access.VCL_GetCardinalProperty( Get_VCL_Handle(), "SamplingWindowStep" );
			else
				VCL_TMP_Result = (uint)0;
			return VCL_TMP_Result;
			}
		
		set
			{
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.SamplingWindowStep.Set( value );
			else
				Vcl.Native.Access.VCL_SetCardinalProperty( Get_VCL_Handle(), "SamplingWindowStep", value );
			}
		}

	[ System.ComponentModel.Browsable( true )]
	[ System.ComponentModel.DefaultValue( true )]
	[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[ System.ComponentModel.Description( "Specifies if the OnFrequencyResult event will be synchronized with the main thread." )]
	[ System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
	public bool Synchronize
		{
		get
			{
			bool VCL_TMP_Result;
			// As with Order, an unassigned slot in an existing store falls through to the native
			// object and then to true, which matches DefaultValue(true). The flag is stored
			// natively as an integer, like IgnoreDC.
			if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Synchronize.IsAssigned() )
				VCL_TMP_Result = __VCL_TMP_Storage__.Synchronize.Get();
			else
			if( Get_Own_Handle() != 0 )
				{
				VCL_TMP_Result = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Synchronize" ) != 0;
				}
			else
				VCL_TMP_Result = true;
			return VCL_TMP_Result;
			}
		
		set
			{
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.Synchronize.Set( value );
			else
				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Synchronize", value ? 1 : 0 );
			}
		}

	/// <summary>
	/// Registers this class's four pins before the base registers its own. _VCL_UnRegisterPins
	/// mirrors this with OWPinDeleted in the same order.
	/// </summary>
	public override void _VCL_RegisterPins()
		{
		OpenWire.Proxy.Pin.OWPinRegister( InputPin );
		OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
		OpenWire.Proxy.Pin.OWPinRegister( SpectrumOutputPin );
		OpenWire.Proxy.Pin.OWPinRegister( FrequencyOutputPin );
		base._VCL_RegisterPins();
		}

	public override void _VCL_UnRegisterPins()
		{
		OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( SpectrumOutputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( FrequencyOutputPin );
		base._VCL_UnRegisterPins();
		}

	public override void VCL_DestroyIntStorage()
		{
		// Discards pending settings without applying them. Afterwards, reads go to the native
		// object or return the defaults, and a write made with no handle starts a fresh store.
		if( __VCL_TMP_Storage__ != null )
			{
			(__VCL_TMP_Storage__ as System.IDisposable)?.Dispose();
			__VCL_TMP_Storage__ = null;
			}
		base.VCL_DestroyIntStorage();
		}

	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
		// Must run before FrequencyResult handlers are added, because the add and remove accessors
		// call this dispatcher. Each pin is registered right after it is created.
		__m_VCL_OnFrequencyResultDispatch = new Ixvotix.SignalLab.Native.SLFourier._FrequencyEvent_( this );
		__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( InputPin );
		__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
		__m_VCL_SpectrumOutputPin = new OpenWire.Proxy.SourcePin( this, "SpectrumOutputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( SpectrumOutputPin );
		__m_VCL_FrequencyOutputPin = new OpenWire.Proxy.SourcePin( this, "FrequencyOutputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( FrequencyOutputPin );
		base._VCL_InitializeDefaults( FormInitSection, true );
		}

	public FourierBase( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened )
		: base( root, FormInitSection, false )
		{
		// VCL_InitCheck becomes true only after initialization finishes. If
		// _VCL_InitializeDefaults throws, the finally block disposes the base before the exception
		// leaves the constructor.
		bool VCL_InitCheck = false;
		try
			{
			// m_InUpdate is one higher while the defaults are applied and drops back once they
			// succeed.
			++m_InUpdate;
			// The first argument is whether a root component was supplied, not the FormInitSection
			// parameter.
			_VCL_InitializeDefaults( root != null, true );
			--m_InUpdate;
			VCL_InitCheck = true;
			}
		finally
			{
			if( ! VCL_InitCheck )
				base.Dispose( true );
			}
		}

	public FourierBase( System.ComponentModel.IComponent root, bool FormInitSection )
		: base( root, FormInitSection, false )
		{
		bool VCL_InitCheck = false;
		try
			{
			++m_InUpdate;
			_VCL_InitializeDefaults( root != null, false );
			--m_InUpdate;
			VCL_InitCheck = true;
			}
		finally
			{
			if( ! VCL_InitCheck )
				base.Dispose( true );
			}
		}

	public FourierBase( bool FormInitSection )
		: base( FormInitSection )
		{
		bool VCL_InitCheck = false;
		try
			{
			// This constructor and the two below leave m_InUpdate untouched while the defaults are
			// applied.
			_VCL_InitializeDefaults( FormInitSection, false );
			VCL_InitCheck = true;
			}
		finally
			{
			if( ! VCL_InitCheck )
				base.Dispose( true );
			}
		}

	public FourierBase( System.ComponentModel.IContainer container )
		: base( container )
		{
		bool VCL_InitCheck = false;
		try
			{
			++m_InUpdate;
			// Whether a container was supplied becomes the first argument to
			// _VCL_InitializeDefaults.
			_VCL_InitializeDefaults( container != null, false );
			--m_InUpdate;
			VCL_InitCheck = true;
			}
		finally
			{
			if( ! VCL_InitCheck )
				base.Dispose( true );
			}
		}

	public FourierBase( System.ComponentModel.IComponent root )
		: base( root )
		{
		bool VCL_InitCheck = false;
		try
			{
			++m_InUpdate;
			_VCL_InitializeDefaults( root != null, false );
			--m_InUpdate;
			VCL_InitCheck = true;
			}
		finally
			{
			if( ! VCL_InitCheck )
				base.Dispose( true );
			}
		}

	public FourierBase( int Unused )
		: base( 100 )
		{
		bool VCL_InitCheck = false;
		try
			{
			_VCL_InitializeDefaults( false, true );
			VCL_InitCheck = true;
			}
		finally
			{
			if( ! VCL_InitCheck )
				base.Dispose( true );
			}
		}

	public FourierBase()
		: base( 100 )
		{
		bool VCL_InitCheck = false;
		try
			{
			_VCL_InitializeDefaults( false, false );
			VCL_InitCheck = true;
			}
		finally
			{
			if( ! VCL_InitCheck )
				base.Dispose( true );
			}
		}

	void ReleaseResources()
		{
		// Does nothing once m_IsDisposed is set, so a later call after disposal has no effect.
		if( m_IsDisposed ) 
			return;
		if( __VCL_TMP_Storage__ != null )
			(__VCL_TMP_Storage__ as System.IDisposable)?.Dispose();
		// Pins are unregistered from OpenWire before their proxies are disposed below.
		OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( SpectrumOutputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( FrequencyOutputPin );
		// Clears the native event reference for the current handle, so the dispatcher no longer
		// holds the managed delegate list.
		__m_VCL_OnFrequencyResultDispatch.ClearReff( Get_Own_Handle(), "OnFrequencyResult" );
		(__m_VCL_InputPin as System.IDisposable)?.Dispose();
		(__m_VCL_OutputPin as System.IDisposable)?.Dispose();
		(__m_VCL_SpectrumOutputPin as System.IDisposable)?.Dispose();
		(__m_VCL_FrequencyOutputPin as System.IDisposable)?.Dispose();
		}

	protected override void Dispose( bool Disposing )
		{
		// On an explicit dispose, managed resources are released first, and the finally block
		// still disposes the base if the release throws. With Disposing false, the call goes
		// straight to the base.
		if( Disposing )
			{
			try
				{
				ReleaseResources();
				}
				finally
				{
				base.Dispose( true );
				}
			}
		else
			base.Dispose( false );
		}
	} /* FourierBase */
	}
