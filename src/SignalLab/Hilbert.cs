/*
 * Exposes a native Hilbert transform as a designer component with one real input pin, two source
 * pins and a BufferSize setting. The three pin proxies are created and registered in
 * _VCL_InitializeDefaults, and they are registered again or deleted through the registration
 * overrides. BufferSize follows the same pattern as the other wrappers: it is kept in temporary
 * storage when there is no native handle and read from or written to the native instance
 * otherwise. Disposal first deletes the pin registrations and then disposes the proxies
 * themselves.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
namespace Ixvotix.SignalLab
{
	[ ToolboxItem( true ) ]
	[ Designer( typeof( Ixvotix.Design.SignalLab.LocalComponentDesigner ) ) ]
	[ Description( @"Performs a Hilbert transform." ) ]
	[ System.Drawing.ToolboxBitmap(typeof(Hilbert))]
	[TypeConverter(typeof(Vcl.VCLComponentConverter))]
	public class Hilbert : Vcl.VclComponent
	{
		#region Workarounds

		/// <summary>
		/// Pin proxies that name this component and the pin. They are replaced whenever a pin
		/// property is assigned or initialization runs.
		/// </summary>
		OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		OpenWire.Proxy.SourcePin __m_VCL_ShiftedOutputPin;
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}
		public override void VCL_PopulateStorage(bool InvalidateHandle)
		{
		    if(__VCL_TMP_Storage__ == null)
		    {
		        __T_VCL_TMP_STORAGE__ storage;
		        storage = new __T_VCL_TMP_STORAGE__();

		        if( Get_Own_Handle() != 0 )
		            storage.BufferSize.Set(BufferSize);
		        
		        // Stored only after BufferSize has been read, so the getter still reads the native
		        // value rather than this empty storage.
		        __VCL_TMP_Storage__ = storage;
		    }

		    base.VCL_PopulateStorage(InvalidateHandle);
		}
		public override void VCL_PopulateFromStorage()
		{
		    if( Get_Own_Handle() != 0 )
		    if(__VCL_TMP_Storage__ != null)
		    {
		        __T_VCL_TMP_STORAGE__ storage;
		        storage = __VCL_TMP_Storage__;
		        // Detaching the storage first makes the BufferSize assignment below reach the
		        // native property instead of the storage being emptied.
		        __VCL_TMP_Storage__ = null;

		            // Only a value that was actually set is applied. An unassigned entry leaves
		            // the native setting as it is.
		            if( storage.BufferSize.IsAssigned() )
		                BufferSize = storage.BufferSize.Get();
		        
		        if( storage as IDisposable != null)
		            ( storage as IDisposable).Dispose();
		    }

		    base.VCL_PopulateFromStorage();
		}
		#endregion

		#region InputPin
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ Category( @"OpenWire" ) ]
		[ Description( @"The Real(double) Input Pin of the filter." ) ]
		[ Browsable( true ) ]
		public OpenWire.Proxy.SinkPin InputPin
		{
			get { return __m_VCL_InputPin; }
			set
			{
				// The assigned pin is not stored directly: a new proxy that wraps it under the
				// name "InputPin" replaces the field and is then registered.
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			}
		}
		#endregion
		#region OutputPin
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ Category( @"OpenWire" ) ]
		[ Description( @"The Complex input pin of the filter." ) ]
		[ Browsable( true ) ]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get { return __m_VCL_OutputPin; }
			set
			{
				// Same wrapping as InputPin: a new source proxy named "OutputPin" is built around
				// the given value and then registered.
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			}
		}
		#endregion
		#region ShiftedOutputPin
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ Category( @"OpenWire" ) ]
		[ Description( @"The 90 dgrees shifted Output Pin of the filter." ) ]
		[ Browsable( true ) ]
		public OpenWire.Proxy.SourcePin ShiftedOutputPin
		{
			get { return __m_VCL_ShiftedOutputPin; }
			set
			{
				// The given pin is wrapped in a fresh proxy named "ShiftedOutputPin" and
				// registered, replacing the earlier proxy.
				__m_VCL_ShiftedOutputPin = new OpenWire.Proxy.SourcePin(this, "ShiftedOutputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(ShiftedOutputPin);
			}
		}
		#endregion
		#region BufferSize
		[ Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ DefaultValue( 1024 ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ Browsable( true ) ]
		[ Description( @"Specifies the size of the buffer for the Hilbert transformation." ) ]
		public int BufferSize
		{
		    // Falls back to 1024 when there is neither storage nor a handle, which matches the
		    // DefaultValue attribute, so an unopened component reports the designer default.
		    get { return __VCL_TMP_Storage__ != null ? __VCL_TMP_Storage__.BufferSize.Get() : ( Get_Own_Handle() != 0 ? Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "BufferSize") : 1024 ); }
			set
		    {
		    // If there is no handle, storage is created so the value is held until
		    // VCL_PopulateFromStorage applies it. With a handle and no storage, the value goes
		    // directly to the native property.
		    if( Get_Own_Handle() == 0 )
		    {
		        if ( __VCL_TMP_Storage__ == null )
		            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		    }
		    if( __VCL_TMP_Storage__ != null )
		        __VCL_TMP_Storage__.BufferSize.Set(value);
		    else
		        Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "BufferSize", value );
			}
		}
		#endregion

		#region Populated Properties Storage
		class __T_VCL_TMP_STORAGE__
		{
		    public Vcl.VclTmpStorage<int> BufferSize;
		}
		#endregion
		#region VCL Registration
		
		public override void _VCL_RegisterPins()
		{
			// All three pins are registered before the base pins, in declaration order.
			// _VCL_UnRegisterPins deletes the same three in the same order.
			OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			OpenWire.Proxy.Pin.OWPinRegister(ShiftedOutputPin);
			base._VCL_RegisterPins();
		}
		public  override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted(InputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(ShiftedOutputPin);
			base._VCL_UnRegisterPins();
		}
		#endregion

		#region VCL Management
		public override void VCL_DestroyIntStorage()
		{
		    if(__VCL_TMP_Storage__ != null)
		    {
		        if( __VCL_TMP_Storage__ as IDisposable != null)
		            ( __VCL_TMP_Storage__ as IDisposable).Dispose();
		        __VCL_TMP_Storage__ = null;
		    }

		    base.VCL_DestroyIntStorage();
		}
		
		public override void MakeVCLInstance(bool FromAddRange)
		{
		    // This returns early while a constructor is initializing, because each constructor
		    // raises m_InUpdate around that work.
		    if( m_InUpdate != 0 )
		        return;
		
		    _VCL_InitializeDefaults(false, false);
		    // Unless the call comes from an add-range path, any buffered BufferSize is discarded
		    // without being applied.
		    if(FromAddRange == false)
		      VCL_DestroyIntStorage();
		}
		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
		    Ixvotix.SignalLab.Native.TSLHilbert._LoadVCLLibrary_();
		    if(Opened == false)
		        OpenVcl("TSLHilbert", FormInitSection, m_FromDesignMode || (m_InUpdate == 0));
			// New proxies are created on every call, so a repeated initialization replaces the
			// earlier pin objects before each one is registered.
			__m_VCL_InputPin = 	new OpenWire.Proxy.SinkPin(this, "InputPin");
			OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			__m_VCL_OutputPin = 	new OpenWire.Proxy.SourcePin(this, "OutputPin");
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			__m_VCL_ShiftedOutputPin = 	new OpenWire.Proxy.SourcePin(this, "ShiftedOutputPin");
			OpenWire.Proxy.Pin.OWPinRegister(ShiftedOutputPin);
		    base._VCL_InitializeDefaults(FormInitSection, true);
		}
		#endregion

		#region Constructor Overloads
		public Hilbert( IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
		{
			try
			{
				++ m_InUpdate;
				// Runs with Opened true, so OpenVcl is skipped even though the base received
				// false.
				_VCL_InitializeDefaults(root != null, true);
				-- m_InUpdate;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}
		
		public Hilbert( IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
		{
			try
			{
				++ m_InUpdate;
				// On failure the partly built component is disposed and the exception is rethrown
				// to the caller.
				_VCL_InitializeDefaults(root != null, false);
				-- m_InUpdate;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}
		
		public Hilbert( bool FormInitSection ) : base( FormInitSection )
		{
		    try
		    {
		        _VCL_InitializeDefaults(FormInitSection, false);
		    }
		    catch
		    {
		        base.Dispose(true);
		        throw;
		    }
		}
		
		public Hilbert( IContainer container ) : base( container )
		{
			try
			{
				++ m_InUpdate;
				_VCL_InitializeDefaults(container != null, false);
				-- m_InUpdate;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}
		
		public Hilbert( IComponent root ) : base( root )
		{
			try
			{
				++ m_InUpdate;
				_VCL_InitializeDefaults(root != null, false);
				-- m_InUpdate;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}
		
		/// <summary>
		/// The integer only selects base(100) and marks the instance as already open. Its value is
		/// never read.
		/// </summary>
		public Hilbert( int Unused)
			: base(100)
		{
			try
			{
				_VCL_InitializeDefaults(false, true);
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}
		

		
		public Hilbert() : base(100)
		{
		    try
		    {
		        _VCL_InitializeDefaults(false, false);
		    }
		    catch
		    {
		        base.Dispose(true);
		        throw;
		    }
		}
		#endregion
		private void DisposeVCL()
		{
		    // The m_IsDisposed check makes a second call a no-op for the storage and pin cleanup
		    // below.
		    if(m_IsDisposed)
		        return;
			if( __VCL_TMP_Storage__ != null)
			    if( __VCL_TMP_Storage__ as IDisposable != null )
					( __VCL_TMP_Storage__ as IDisposable ).Dispose();
			// Registrations are deleted first, and only then are the proxy objects disposed, each
			// only if it implements IDisposable.
			OpenWire.Proxy.Pin.OWPinDeleted(InputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(ShiftedOutputPin);
			if( __m_VCL_InputPin as IDisposable != null )
				( __m_VCL_InputPin as IDisposable ).Dispose();
			if( __m_VCL_OutputPin as IDisposable != null )
				( __m_VCL_OutputPin as IDisposable ).Dispose();
			if( __m_VCL_ShiftedOutputPin as IDisposable != null )
				( __m_VCL_ShiftedOutputPin as IDisposable ).Dispose();
		}
		protected override void Dispose(bool disposing)
		{
		    if(disposing)
		        try
		        {
		            DisposeVCL();
		        }
		        finally
		        {
		            base.Dispose(true);
		        }
		    else
		        base.Dispose(false);
		}

	}
}
