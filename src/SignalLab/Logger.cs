/*
 * Wraps a VCL logger object, reached through a handle, as a .NET component with designer support.
 * The FileName, Enabled and Ceiling properties are read and written on the handle when one is
 * owned. While values are buffered they go through a temporary storage object instead.
 * VCL_PopulateStorage and VCL_PopulateFromStorage move those values out of the handle and back
 * into it. Four OpenWire pins and three event dispatchers are created in _VCL_InitializeDefaults
 * and released in VCL_ReleaseHandles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;

using Vcl;
using Vcl.Native;
using Ixvotix.SignalLab.Native;
using OpenWire.Proxy;

namespace Ixvotix.SignalLab
{
[ToolboxItem(true)]
[Designer( typeof( Ixvotix.Design.SignalLab.LocalComponentDesigner ))]
[Description("Records the signal to file.")]
[ToolboxBitmap( typeof( Ixvotix.SignalLab.Logger ) )]
[TypeConverter(typeof(VCLComponentConverter))]
public class Logger : Vcl.VclComponent
{

	SinkPin __m_VCL_InputPin;
	private SinkPin __m_VCL_FileNamePin;
	private SourcePin __m_VCL_ProgressPin;
	private SinkPin __m_VCL_EnablePin;
	private ProgressEvent __m_VCL_OnProgress;
	private Native.SLLogger._ProgressEvent_ __m_VCL_OnProgressDispatch;
	private EventHandler __m_VCL_OnFileClose;
	private Native.SLLogger._EventHandler_ __m_VCL_OnFileCloseDispatch;
	private ErrorEvent __m_VCL_OnError;
	private Native.SLLogger._ErrorEvent_ __m_VCL_OnErrorDispatch;

	/// <summary>
	/// Buffer for property values while they cannot go to the handle; each field's IsAssigned tells
	/// whether a value was ever set, so unset properties fall back to the handle or a default.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{
		public VclTmpStorage<string> FileName;
		public VclTmpStorage<Boolean> Enabled;
		public VclTmpStorage<long> Ceiling;
	}
	/// <summary>
	/// Null means the handle is authoritative; non-null means setters buffer here and the FileName
	/// and Enabled getters prefer assigned values from here.
	/// </summary>
	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

	[return: MarshalAs( UnmanagedType.U1 )]
	public override Boolean Get_Has_Storage()
	{
		return __VCL_TMP_Storage__ != null;
	}


	public override void VCL_PopulateStorage([MarshalAs( UnmanagedType.U1 )]Boolean InvalidateHandle)
	{
		// Storage is created only once, so a second call keeps the values buffered by the first.
		if( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();

			// The property reads below run before the field is assigned at the end, so they still
			// hit the handle rather than the new empty storage. Without a handle nothing is copied
			// and every slot stays unassigned.
			if( Get_Own_Handle() != 0 )
			{
				storage.FileName.Set( FileName );
				storage.Enabled.Set( Enabled );
				storage.Ceiling.Set( Ceiling );
			}

			__VCL_TMP_Storage__ = storage;
		}
		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()
	{
		// Without an owned handle this does nothing but call the base, so buffered values wait for
		// a later call.
		if( Get_Own_Handle() != 0 )
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				// The field is cleared before the properties are assigned, so their setters skip
				// the storage branch and write straight to the handle instead of buffering the
				// values again.
				__VCL_TMP_Storage__ = null;
				// Only assigned slots are written, leaving the handle's own values for properties
				// never set while buffered.
				if( storage.FileName.IsAssigned()){ FileName = storage.FileName.Get(); };
				if( storage.Enabled.IsAssigned()){ Enabled = storage.Enabled.Get(); };
				if( storage.Ceiling.IsAssigned()){ Ceiling = storage.Ceiling.Get(); };
				if( storage is IDisposable ) {((IDisposable)storage).Dispose();};
			}

			// Hands each current delegate chain to its dispatcher with the now-valid handle, under
			// the same names used by the event accessors.
			__m_VCL_OnProgressDispatch.CheckReff( Get_Own_Handle(), "OnProgress", __m_VCL_OnProgress );
			__m_VCL_OnFileCloseDispatch.CheckReff( Get_Own_Handle(), "OnFileClose", __m_VCL_OnFileClose );
			__m_VCL_OnErrorDispatch.CheckReff( Get_Own_Handle(), "OnError", __m_VCL_OnError );
		}
		base.VCL_PopulateFromStorage();
	}
	[Description("Logging progress notification event.")]
	public event ProgressEvent Progress
	{
		add
		{
			// The whole combined chain, not just the new handler, goes to the dispatcher. On
			// remove the remaining chain is passed, which is null once the last handler is gone.
			__m_VCL_OnProgress = (ProgressEvent)Delegate.Combine( __m_VCL_OnProgress, value );
			__m_VCL_OnProgressDispatch.AddReff( Get_Own_Handle(), "OnProgress", __m_VCL_OnProgress );
		}
		remove
		{
			__m_VCL_OnProgress = (ProgressEvent)Delegate.Remove( __m_VCL_OnProgress, value );
			__m_VCL_OnProgressDispatch.RemoveReff( Get_Own_Handle(), "OnProgress", __m_VCL_OnProgress );
		}
	}

	[Description("Occurs when the file is closed.")]
	public event System.EventHandler FileClose
	{
		add
		{
			__m_VCL_OnFileClose = (System.EventHandler)Delegate.Combine( __m_VCL_OnFileClose, value );
			__m_VCL_OnFileCloseDispatch.AddReff( Get_Own_Handle(), "OnFileClose", __m_VCL_OnFileClose );
		}
		remove
		{
			__m_VCL_OnFileClose = (System.EventHandler)Delegate.Remove( __m_VCL_OnFileClose, value );
			__m_VCL_OnFileCloseDispatch.RemoveReff( Get_Own_Handle(), "OnFileClose", __m_VCL_OnFileClose );
		}
	}

	[Description("Occurs on file error.")]
	public event ErrorEvent Error
	{
		add
		{
			__m_VCL_OnError = (ErrorEvent)Delegate.Combine( __m_VCL_OnError, value );
			__m_VCL_OnErrorDispatch.AddReff( Get_Own_Handle(), "OnError", __m_VCL_OnError );
		}
		remove
		{
			__m_VCL_OnError = (ErrorEvent)Delegate.Remove( __m_VCL_OnError, value );
			__m_VCL_OnErrorDispatch.RemoveReff( Get_Own_Handle(), "OnError", __m_VCL_OnError );
		}
	}

	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Category("OpenWire")]
	[Browsable( true )]
	[Description("The Input Pin of the Logger.")]
	public OpenWire.Proxy.SinkPin InputPin
	{
		get
		{
			return __m_VCL_InputPin;
		}
		set
		{
			// The setter does not store the given pin; it builds a new SinkPin for this component
			// from it and registers that one. The other pin setters follow the same pattern.
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
		}
	}

	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Category("OpenWire")]
	[Browsable( true )]
	[Description("The File Name pin of the Logger.")]
	public OpenWire.Proxy.SinkPin FileNamePin
	{
		get
		{
			return __m_VCL_FileNamePin;
		}
		set
		{
			__m_VCL_FileNamePin = new OpenWire.Proxy.SinkPin( this, "FileNamePin", value );
			OpenWire.Proxy.Pin.OWPinRegister( FileNamePin );
		}
	}

	[Description("The logging Progress Pin of the logger.")]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Category("OpenWire")]
	[Browsable( true )]
	public OpenWire.Proxy.SourcePin ProgressPin
	{
		get
		{
			return __m_VCL_ProgressPin;
		}
		set
		{
			__m_VCL_ProgressPin = new OpenWire.Proxy.SourcePin( this, "ProgressPin", value );
			OpenWire.Proxy.Pin.OWPinRegister( ProgressPin );
		}
	}

	[Description("The enable pin of the logger.")]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Category("OpenWire")]
	[Browsable( true )]
	public OpenWire.Proxy.SinkPin EnablePin
	{
		get
		{
			return __m_VCL_EnablePin;
		}
		set
		{
			__m_VCL_EnablePin = new OpenWire.Proxy.SinkPin( this, "EnablePin", value );
			OpenWire.Proxy.Pin.OWPinRegister( EnablePin );
		}
	}

	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(UITypeEditor))]
	[Description("Name of the file to be Recorded.")]
	[Browsable( true )]
	[DefaultValue( "" )]
	public System.String FileName
	{
		get
		{
			// Read order: an assigned buffered value, then the handle, then an empty string when
			// neither exists.
			if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.FileName.IsAssigned() )
				return __VCL_TMP_Storage__.FileName.Get();

			if( Get_Own_Handle() != 0 )
				return Access.VCL_GetStringProperty(Get_VCL_Handle(), "FileName" );

			return "";
		}
		set
		{
			// With no handle the storage is created on demand so the value survives until
			// VCL_PopulateFromStorage. While storage exists, the value is buffered even if a
			// handle is owned.
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__.FileName.Set( value );
				return;
			}

			Access.VCL_SetStringProperty(Get_VCL_Handle(), "FileName", value );
		}
	}

	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(UITypeEditor))]
	[Description("Enables or disables the Logger.")]
	[Browsable( true )]
	[DefaultValue( true )]
	public bool Enabled
	{
		[return: MarshalAs( UnmanagedType.U1 )]
		get
		{
			if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Enabled.IsAssigned() )
				return __VCL_TMP_Storage__.Enabled.Get();

			if( Get_Own_Handle() != 0 )
				return Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Enabled" ) != 0;

			// Matches the DefaultValue(true) attribute, so a component without a handle or
			// buffered value reports enabled.
			return true;
		}
		[param:MarshalAs( UnmanagedType.U1 )]
		set
		{
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__.Enabled.Set( value );
				return;
			}

			Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Enabled", ( value ) ? 1 : 0 );
		}
	}

	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(UITypeEditor))]
	[Description("The maximum number of samples to be recorded.")]
	[Browsable( true )]
	public long Ceiling
	{
		get
		{
			// Unlike FileName and Enabled, this returns the buffered slot whenever storage exists,
			// without checking IsAssigned.
			if( __VCL_TMP_Storage__ != null )
				return __VCL_TMP_Storage__.Ceiling.Get();

			if( Get_Own_Handle() != 0 )
				return Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Ceiling" );

			return 0;
		}
		set
		{
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__.Ceiling.Set( value );
				return;
			}

			// Narrowed to int with an unchecked cast, so values outside the int range wrap; for
			// example, 5000000000 is sent as 705032704.
			Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Ceiling", (int)value );
		}
	}

	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[Browsable( false )]
	[Description("Count of logged samples.")]
	public long Logged
	{
		get
		{
			// Read from the handle on every access, with no storage tier, so it reflects the
			// samples counted so far.
			return TSLLogger.GetVC_Logged( Get_Own_Handle() );
		}
	}

	public override void _VCL_RegisterPins()
	{
		// Registers the same four pins that _VCL_UnRegisterPins deletes, keeping the two lists in
		// step.
		OpenWire.Proxy.Pin.OWPinRegister( InputPin );
		OpenWire.Proxy.Pin.OWPinRegister( FileNamePin );
		OpenWire.Proxy.Pin.OWPinRegister( ProgressPin );
		OpenWire.Proxy.Pin.OWPinRegister( EnablePin );
		base._VCL_RegisterPins();
	}

	public override void _VCL_UnRegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( FileNamePin );
		OpenWire.Proxy.Pin.OWPinDeleted( ProgressPin );
		OpenWire.Proxy.Pin.OWPinDeleted( EnablePin );
		base._VCL_UnRegisterPins();
	}


	public override void VCL_DestroyIntStorage()
	{
		// Buffered values are discarded here, not applied to the handle.
		if( __VCL_TMP_Storage__ != null )
		{
			if( __VCL_TMP_Storage__ is IDisposable ) {((IDisposable)__VCL_TMP_Storage__).Dispose();};
			__VCL_TMP_Storage__ = null;
		}
		base.VCL_DestroyIntStorage();
	}

	#region Constructor / Destructor
	public override void MakeVCLInstance([MarshalAs( UnmanagedType.U1 )]Boolean FromAddRange)
	{
		// Skipped while a constructor holds m_InUpdate above zero, so construction does not open
		// the VCL object twice.
		if( m_InUpdate != 0 )
			return;

		_VCL_InitializeDefaults( false, false );

		// Outside an AddRange call, values buffered before the instance was made are dropped.
		if( !FromAddRange )
			VCL_DestroyIntStorage();
	}
	protected void _VCL_InitializeDefaults([MarshalAs( UnmanagedType.U1 )]Boolean FormInitSection, [MarshalAs( UnmanagedType.U1 )]Boolean Opened)
	{
		// The library is loaded before OpenVcl. Dispatchers and pins are rebuilt on each call,
		// replacing any earlier ones.
		Ixvotix.SignalLab.Native.TSLLogger._LoadVCLLibrary_();
		if( !Opened )
			OpenVcl("TSLLogger", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 ) ) );
		__m_VCL_OnProgressDispatch = new Native.SLLogger._ProgressEvent_( this );
		__m_VCL_OnFileCloseDispatch = new Native.SLLogger._EventHandler_( this );
		__m_VCL_OnErrorDispatch = new Native.SLLogger._ErrorEvent_( this );
		__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( InputPin );
		__m_VCL_FileNamePin = new OpenWire.Proxy.SinkPin( this, "FileNamePin" );
		OpenWire.Proxy.Pin.OWPinRegister( FileNamePin );
		__m_VCL_ProgressPin = new OpenWire.Proxy.SourcePin( this, "ProgressPin" );
		OpenWire.Proxy.Pin.OWPinRegister( ProgressPin );
		__m_VCL_EnablePin = new OpenWire.Proxy.SinkPin( this, "EnablePin" );
		OpenWire.Proxy.Pin.OWPinRegister( EnablePin );
		// The base is told the object is already open, since it was opened above or by the caller.
		base._VCL_InitializeDefaults( FormInitSection, true );
	}

	public Logger(IComponent root,[MarshalAs( UnmanagedType.U1 )]Boolean FormInitSection,[MarshalAs( UnmanagedType.U1 )]Boolean Opened) : base(root, FormInitSection, false)
	{
		try
		{
			++m_InUpdate;
			// Passes true for Opened, so OpenVcl is not called from this constructor.
			_VCL_InitializeDefaults( ( root != null ), true );
			--m_InUpdate;
		}
		catch
		{
			// On failure the partly built component is disposed before the exception is rethrown.
			// m_InUpdate stays incremented because the decrement was skipped.
			base.Dispose( true );
			throw;
		}
	}
	public Logger(IComponent root, [MarshalAs( UnmanagedType.U1 )]Boolean FormInitSection) : base(root, FormInitSection, false)
	{
		try
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( ( root != null ), false );
			--m_InUpdate;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public Logger([MarshalAs( UnmanagedType.U1 )]Boolean FormInitSection) : base(FormInitSection)
	{
		try
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public Logger(System.ComponentModel.IContainer container) : base(container)
	{
		try
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( ( container != null ), false );
			--m_InUpdate;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	public Logger(IComponent root) : base(root)
	{
		try
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( ( root != null ), false );
			--m_InUpdate;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}

	/// <summary>
	/// Opened is true here, so this constructor never calls OpenVcl.
	/// </summary>
	public Logger(int Unused) : base(100)
	{
		try
		{
			_VCL_InitializeDefaults( false, true );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}
	public Logger() : base(100)
	{
		try
		{
			_VCL_InitializeDefaults( false, false );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}
	private void VCL_ReleaseHandles()
	{
		// A second call after disposal returns at once, so pins are not deleted twice.
		if( m_IsDisposed )
			return;

		// The storage is disposed, but the field keeps its reference.
		if( __VCL_TMP_Storage__ != null )
			if( __VCL_TMP_Storage__ is IDisposable ) {((IDisposable)__VCL_TMP_Storage__).Dispose();};
		// Pins are unregistered before they are disposed below, and event dispatchers are detached
		// from the handle in between.
		OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( FileNamePin );
		OpenWire.Proxy.Pin.OWPinDeleted( ProgressPin );
		OpenWire.Proxy.Pin.OWPinDeleted( EnablePin );
		__m_VCL_OnProgressDispatch.ClearReff( Get_Own_Handle(), "OnProgress" );
		__m_VCL_OnFileCloseDispatch.ClearReff( Get_Own_Handle(), "OnFileClose" );
		__m_VCL_OnErrorDispatch.ClearReff( Get_Own_Handle(), "OnError" );
		if( __m_VCL_InputPin is IDisposable ) {((IDisposable)__m_VCL_InputPin).Dispose();};
		if( __m_VCL_FileNamePin is IDisposable ) {((IDisposable)__m_VCL_FileNamePin).Dispose();};
		if( __m_VCL_ProgressPin is IDisposable ) {((IDisposable)__m_VCL_ProgressPin).Dispose();};
		if( __m_VCL_EnablePin is IDisposable ) {((IDisposable)__m_VCL_EnablePin).Dispose();};
	}

	protected override void Dispose([MarshalAs( UnmanagedType.U1 )] Boolean Disposing)
	{
		if( Disposing )
		{
			// The finally block makes sure the base is disposed even if releasing pins or
			// dispatchers throws.
			try
			{
				VCL_ReleaseHandles();
			}
			finally
			{
				base.Dispose( true );
			}
		}
		else
			base.Dispose( false );
	}
	#endregion
}

} // Ixvotix.SignalLab
