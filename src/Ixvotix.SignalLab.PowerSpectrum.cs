/*
 * Wraps a native TSLPowerSpectrum object, loaded and opened through the Vcl layer, as a
 * designer-visible component with one OpenWire input pin, one output pin and two boolean settings.
 * A setting lives in one of two places: in the private storage object while that object exists, or
 * otherwise in the native object reached through Get_VCL_Handle. VCL_PopulateStorage copies the
 * native values into storage, and VCL_PopulateFromStorage writes them back and drops the storage,
 * so the two are paired around any period without a handle. Every constructor, and
 * MakeVCLInstance, runs _VCL_InitializeDefaults, which loads the library, may open the native
 * object, and builds fresh pin wrappers.
 */
namespace Ixvotix
{
	namespace SignalLab
	{
		[System.ComponentModel.Description("Computes the Power Spectrum or the Magnitude of a Real Buffer.")]
		[System.Drawing.ToolboxBitmap(typeof(Ixvotix.SignalLab.PowerSpectrum))]
		[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLComponentConverter))]
		[System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
		[System.ComponentModel.ToolboxItem(true)]
		public class PowerSpectrum : Vcl.VclComponent
		{
			/// <summary>
			/// The field is replaced by the OutputPin setter and by _VCL_InitializeDefaults, and it
			/// is disposed in CleanupInstance.
			/// </summary>
			private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
			private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
			/// <summary>
			/// When this is non-null, both settings are read from and written to it instead of the
			/// native object; when it is null, they go through the native handle.
			/// </summary>
			private PowerSpectrum.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
			
			[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
			public override bool Get_Has_Storage()
			{
				// True while the settings are buffered on the managed side, either before a handle
				// exists or after VCL_PopulateStorage.
				return __VCL_TMP_Storage__ != null;
			}
			
			public override void VCL_PopulateStorage([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool InvalidateHandle)
			{
				// An existing storage object is kept as it is, so a repeated call does not
				// overwrite values that are already buffered.
				if( __VCL_TMP_Storage__ == null )
				{
					PowerSpectrum.__T_VCL_TMP_STORAGE__ Item = new PowerSpectrum.__T_VCL_TMP_STORAGE__();
					// Without an own handle there are no native values to copy, so the new storage
					// starts with nothing assigned.
					if( Get_Own_Handle() != 0 )
					{
						// The getters still read from the native object at this point, because the
						// field is only assigned a few lines below.
						Item.ProcessHalf.Set( ProcessHalf );
						Item.Magnitude.Set( Magnitude );
					}
					__VCL_TMP_Storage__ = Item;
				}
				
				base.VCL_PopulateStorage(InvalidateHandle);
			}
			
			public override void VCL_PopulateFromStorage()
			{
				if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
				{
					PowerSpectrum.__T_VCL_TMP_STORAGE__ Item = __VCL_TMP_Storage__;
					// The field is cleared before the setters run, so they see no storage and
					// write straight to the native handle instead of back into this object.
					__VCL_TMP_Storage__ = null;
					// Only assigned values are written, so settings that were never touched keep
					// whatever the native object already holds.
					if( Item.ProcessHalf.IsAssigned() )
						ProcessHalf = Item.ProcessHalf.Get();
					if( Item.Magnitude.IsAssigned() )
						Magnitude = Item.Magnitude.Get();
					if( Item is System.IDisposable )
						(( System.IDisposable )Item).Dispose();
				}
				
				base.VCL_PopulateFromStorage();
			}
			
			[System.ComponentModel.Browsable(true)]
			[System.ComponentModel.Description("The output pin of the component.")]
			[System.ComponentModel.Category("OpenWire")]
			[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
			public OpenWire.Proxy.SourcePin OutputPin
			{
				get
				{
					return __m_VCL_OutputPin;
				}
				set
				{
					// Each assignment wraps the given pin in a new SourcePin named "OutputPin" and
					// registers it, and that wrapper replaces the one in the field.
					__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
					OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
				}
			}
			
			[System.ComponentModel.Browsable(true)]
			[System.ComponentModel.Category("OpenWire")]
			[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
			[System.ComponentModel.Description("The Complex input pin for the Power Spectrum.")]
			public OpenWire.Proxy.SinkPin InputPin
			{
				get
				{
					return __m_VCL_InputPin;
				}
				set
				{
					__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
					OpenWire.Proxy.Pin.OWPinRegister( InputPin );
				}
			}
			
			[System.ComponentModel.DefaultValue(false)]
			[System.ComponentModel.Description("Process only half buffer.")]
			[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
			[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor),typeof(System.Drawing.Design.UITypeEditor))]
			[System.ComponentModel.Browsable(true)]
			public bool ProcessHalf
			{
				[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
				get
				{
					// A buffered value takes precedence, so the native object is not consulted
					// while storage exists, even if a handle does.
					if( __VCL_TMP_Storage__ != null )
						return __VCL_TMP_Storage__.ProcessHalf.Get();
					
					// With no handle and no storage the getter reports false, which matches the
					// DefaultValue attribute.
					if( Get_Own_Handle() == 0 )
						return false;
					
					// The native object holds the flag as an integer, and any nonzero value reads
					// as true.
					return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "ProcessHalf" ) != 0;
				}
				[param:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
				set
				{
					// A write before a handle exists creates the storage, so the value is held
					// until VCL_PopulateFromStorage applies it.
					if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					{
						__VCL_TMP_Storage__ = new PowerSpectrum.__T_VCL_TMP_STORAGE__();
					}
					
					// While storage exists, every write goes to it whether or not there is a
					// handle. The native object is written only when a handle exists and no
					// storage does, with true sent as 1 and false as 0.
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.ProcessHalf.Set( value );
					else
						Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "ProcessHalf", value ? 1 : 0 );
				}
			}
			
			[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor),typeof(System.Drawing.Design.UITypeEditor))]
			[System.ComponentModel.DefaultValue(false)]
			[System.ComponentModel.Description("Magnitude/Power Spectrum mode.")]
			[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
			[System.ComponentModel.Browsable(true)]
			public bool Magnitude
			{
				[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
				get
				{
					if( __VCL_TMP_Storage__ != null )
						return __VCL_TMP_Storage__.Magnitude.Get();
					
					if( Get_Own_Handle() == 0 )
						return false;
					
					// The lookup order is the same as for ProcessHalf: storage first, then false
					// when there is no handle, then the native integer read as nonzero.
					return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Magnitude" ) != 0;
				}
				[param:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
				set
				{
					// Writes are routed exactly as in the ProcessHalf setter.
					if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					{
						__VCL_TMP_Storage__ = new PowerSpectrum.__T_VCL_TMP_STORAGE__();
					}
					
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.Magnitude.Set( value );
					else
						Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Magnitude", value ? 1 : 0 );
				}
			}
			
			public override void _VCL_RegisterPins()
			{
				// Both pins are registered before the call is passed on to the base.
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
				OpenWire.Proxy.Pin.OWPinRegister( InputPin );
				base._VCL_RegisterPins();
			}
			
			public override void _VCL_UnRegisterPins()
			{
				// This mirrors _VCL_RegisterPins by unregistering the same two pins.
				OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
				OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
				base._VCL_UnRegisterPins();
			}
			
			public override void VCL_DestroyIntStorage()
			{
				if( __VCL_TMP_Storage__ != null )
				{
					// The storage is disposed only if it implements IDisposable, and the field is
					// then cleared. Any buffered values are discarded without being applied, and
					// later reads and writes go to the native handle.
					if( __VCL_TMP_Storage__ is System.IDisposable )
						( ( System.IDisposable )__VCL_TMP_Storage__ ).Dispose();
						
					
					__VCL_TMP_Storage__ = null;
				}
				
				base.VCL_DestroyIntStorage();
			}
			
			public override void MakeVCLInstance([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool FromAddRange)
			{
				// This is skipped while a constructor has m_InUpdate raised, because the
				// constructor runs _VCL_InitializeDefaults itself.
				if( m_InUpdate == 0 )
				{
					_VCL_InitializeDefaults( false, false );
					// Outside AddRange, the rebuilt instance drops any buffered settings; during
					// AddRange the storage is kept.
					if( !FromAddRange )
						VCL_DestroyIntStorage();
				}
				
			}
			
			protected void _VCL_InitializeDefaults ( [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened )
			{
				// The native library is loaded before OpenVcl opens the native class
				// "TSLPowerSpectrum".
				Ixvotix.SignalLab.Native.TSLPowerSpectrum._LoadVCLLibrary_();
				if( ! Opened )
				{
					// The third argument is true in design mode or when no update is in progress.
					// For example, the container constructor raises m_InUpdate to 1, so outside
					// design mode false is passed.
					OpenVcl( "TSLPowerSpectrum", FormInitSection, m_FromDesignMode || m_InUpdate == 0 );
				}
				
				// The pins are created after the native object is opened and replace any earlier
				// wrappers, so each MakeVCLInstance call produces fresh pins.
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
				OpenWire.Proxy.Pin.OWPinRegister( InputPin );
				base._VCL_InitializeDefaults(FormInitSection, true);
			}
			
			public PowerSpectrum( System.ComponentModel.IComponent root, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened ) : base(root, FormInitSection, false)
			{
				// Ok stays false if initialization throws, so the finally block disposes the
				// partly built object. Because base.Dispose is called directly, the overriding
				// Dispose and CleanupInstance do not run.
				bool Ok = false;
				try
				{ ++m_InUpdate;
					// Whether root is non-null is passed as FormInitSection. Opened is passed as
					// true, so OpenVcl is not called here.
					_VCL_InitializeDefaults(( root != null), true);
					--m_InUpdate;
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			public PowerSpectrum( System.ComponentModel.IComponent root, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection ) : base(root, FormInitSection, false)
			{
				bool Ok = false;
				try
				{ ++m_InUpdate;
					_VCL_InitializeDefaults(( root != null), false);
					--m_InUpdate;
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			/// <summary>
			/// This constructor and the parameterless one do not raise m_InUpdate, so OpenVcl
			/// receives true as its third argument.
			/// </summary>
			public PowerSpectrum( [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection ) : base(FormInitSection)
			{
				bool Ok = false;
				try
				{
					_VCL_InitializeDefaults(FormInitSection, false);
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			public PowerSpectrum( System.ComponentModel.IContainer container ) : base(container)
			{
				bool Ok = false;
				try
				{ ++m_InUpdate;
					_VCL_InitializeDefaults(( container != null), false);
					--m_InUpdate;
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			public PowerSpectrum( System.ComponentModel.IComponent root ) : base(root)
			{
				bool Ok = false;
				try
				{ ++m_InUpdate;
					_VCL_InitializeDefaults(( root != null), false);
					--m_InUpdate;
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			/// <summary>
			/// Opened is passed as true, so this class does not call OpenVcl during this
			/// construction.
			/// </summary>
			public PowerSpectrum( int ignore ) : base(100)
			{
				bool Ok = false;
				try
				{
					_VCL_InitializeDefaults(false, true);
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			public PowerSpectrum() : base(100)
			{
				bool Ok = false;
				try
				{
					_VCL_InitializeDefaults(false, false);
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			private void CleanupInstance()
			{
				// A call made after disposal does nothing.
				if( m_IsDisposed )
					return;
				if( __VCL_TMP_Storage__ != null )
				{
					if( __VCL_TMP_Storage__ is System.IDisposable )
						( ( System.IDisposable )__VCL_TMP_Storage__ ).Dispose();
				}
				
				// The pins are unregistered before their wrappers are disposed.
				OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
				OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
				
				if( __m_VCL_OutputPin is System.IDisposable )
					( ( System.IDisposable )__m_VCL_OutputPin ).Dispose();
				if( __m_VCL_InputPin is System.IDisposable )
					( ( System.IDisposable )__m_VCL_InputPin ).Dispose();
			}
			
			protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool Disposing)
			{ 
				// The finally block makes sure base.Dispose(true) runs even if cleanup throws. The
				// Disposing == false path skips CleanupInstance and leaves the pins and storage
				// alone.
				if( Disposing )
				{
					try
					{
						CleanupInstance();
					}
					finally
					{
						base.Dispose( true );
					}
				}
				else
					base.Dispose( false );
			}
			
		    /// <summary>
		    /// Holds the two settings while they are buffered on the managed side, one
		    /// VclTmpStorage per setting, each of which reports through IsAssigned whether a value
		    /// was set.
		    /// </summary>
		    private class __T_VCL_TMP_STORAGE__
		    {
		        public Vcl.VclTmpStorage<bool> ProcessHalf;
		        public Vcl.VclTmpStorage<bool> Magnitude;
		    }
			
		}
	}
}
