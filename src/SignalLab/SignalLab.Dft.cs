/*
 * Wraps a native TSLDft object, loaded and opened through the Vcl bridge, as a designer-visible
 * component with three OpenWire pins and three settings: WindowType, Alpha and IgnoreDC. Each
 * setting lives either in a managed buffer (__VCL_TMP_Storage__) or in the native object reached
 * through Get_VCL_Handle, and the buffer wins whenever it exists. VCL_PopulateStorage copies live
 * native values into a fresh buffer, VCL_PopulateFromStorage writes assigned buffered values back
 * once a handle exists, and VCL_DestroyIntStorage drops the buffer. Every constructor funnels into
 * _VCL_InitializeDefaults, which opens the native object, creates and registers the pins and then
 * chains to the base; Dispose unregisters and releases the pins.
 */
namespace Ixvotix.SignalLab
{

	[global::System.ComponentModel.Designer(typeof(global::Ixvotix.Design.SignalLab.LocalComponentDesigner))]
	[global::System.ComponentModel.TypeConverter(typeof(global::Vcl.VCLComponentConverter))]
	[global::System.ComponentModel.Description("Performs Discrete Fourier Transformation (DFT).")]
	[global::System.Drawing.ToolboxBitmap(typeof(global::Ixvotix.SignalLab.Dft))]
	[global::System.ComponentModel.ToolboxItem(true)]
	public partial class Dft : global::Ixvotix.SignalLab.FourierComponent
	{
		/// <summary>
		/// Reports whether settings are currently held in the managed buffer rather than read from
		/// the native object.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Moves the component into buffered mode. A new buffer is filled from the native object
		/// only when a handle exists; without one its slots stay unassigned. An existing buffer is
		/// left untouched, so a second call does not overwrite buffered edits.
		/// </summary>
		public override void VCL_PopulateStorage(bool InvalidateHandle)
		{
			if( __VCL_TMP_Storage__ == null )
			{
				// The buffer is stored in the field only after the reads below: while the field is
				// null the property getters go to the native handle, and assigning it first would
				// make them read back from this new buffer itself.
				__T_VCL_TMP_STORAGE__ TempStorage = new __T_VCL_TMP_STORAGE__();

				if( this.Get_Own_Handle() != 0 )
				{
					TempStorage.WindowType.Set(this.WindowType);
					TempStorage.Alpha.Set(this.Alpha);
					TempStorage.IgnoreDC.Set(this.IgnoreDC);
				}

				__VCL_TMP_Storage__ = TempStorage;
			}
			base.VCL_PopulateStorage(InvalidateHandle);
		}

		/// <summary>
		/// Leaves buffered mode once a native handle exists, copying back only the slots that were
		/// assigned and then chaining to the base. With no handle or no buffer nothing is copied
		/// and any buffer stays in place.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if(( this.Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ))
			{
				__T_VCL_TMP_STORAGE__ TempStorage = __VCL_TMP_Storage__;
				// The field is cleared before the properties are set so their setters see no
				// buffer and write straight to the native object instead of back into this
				// storage.
				__VCL_TMP_Storage__ = null;

				if( TempStorage.WindowType.IsAssigned() )
					this.WindowType = TempStorage.WindowType.Get();

				if( TempStorage.Alpha.IsAssigned() )
					this.Alpha = TempStorage.Alpha.Get();

				if( TempStorage.IgnoreDC.IsAssigned() )
					this.IgnoreDC = TempStorage.IgnoreDC.Get();

				if(TempStorage is global::System.IDisposable) ((global::System.IDisposable)TempStorage).Dispose(); else  TempStorage = null;
			}

			base.VCL_PopulateFromStorage();
		}

		[global::System.ComponentModel.Description("The Complex output pin of the DFT.")]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[global::System.ComponentModel.Category("OpenWire")]
		[global::System.ComponentModel.Browsable(true)]
		public global::OpenWire.Proxy.SourcePin OutputPin 
		{ 
			// Replaces the pin with a new SourcePin owned by this component under the fixed name
			// OutputPin, built from the assigned value, and registers it; the getter just returns
			// the backing field.
			set
			{
				this.__m_VCL_OutputPin = new global::OpenWire.Proxy.SourcePin(this, "OutputPin", value);
				global::OpenWire.Proxy.Pin.OWPinRegister(this.OutputPin);
			}
			get
			{
				return this.__m_VCL_OutputPin;
			}
		}

		[global::System.ComponentModel.Description("The output pin of the Dft.")]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[global::System.ComponentModel.Category("OpenWire")]
		[global::System.ComponentModel.Browsable(true)]
		public global::OpenWire.Proxy.SourcePin SpectrumOutputPin 
		{ 
			set
			{
				// Same pattern as OutputPin, under the name SpectrumOutputPin.
				this.__m_VCL_SpectrumOutputPin = new global::OpenWire.Proxy.SourcePin(this, "SpectrumOutputPin", value);
				global::OpenWire.Proxy.Pin.OWPinRegister(this.SpectrumOutputPin);
			}
			get
			{
				return this.__m_VCL_SpectrumOutputPin;
			}
		}

		[global::System.ComponentModel.Description("The Real(double) or Complex input pin of the DFT.")]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[global::System.ComponentModel.Category("OpenWire")]
		[global::System.ComponentModel.Browsable(true)]
		public global::OpenWire.Proxy.SinkPin InputPin 
		{ 
			set
			{
				// Same pattern, but builds a SinkPin named InputPin.
				this.__m_VCL_InputPin = new global::OpenWire.Proxy.SinkPin(this, "InputPin", value);
				global::OpenWire.Proxy.Pin.OWPinRegister(this.InputPin);
			}
			get
			{
				return this.__m_VCL_InputPin;
			}
		}

		[global::System.ComponentModel.Description("Windowing function to be applied on the signal prior performing DFT.")]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[global::System.ComponentModel.Editor(typeof(global::Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::System.ComponentModel.DefaultValue(global::Ixvotix.SignalLab.WindowType.Rectangular)]
		[global::System.ComponentModel.Browsable(true)]
		public global::Ixvotix.SignalLab.WindowType WindowType
		{
			// Resolution order is buffer, then the native integer property cast to the enum, then
			// Rectangular when there is neither, matching the DefaultValue attribute.
			get
			{
				if ( this.__VCL_TMP_Storage__ != null )
				return this.__VCL_TMP_Storage__.WindowType.Get();

				if ( this.Get_Own_Handle() != 0 )
				return (global::Ixvotix.SignalLab.WindowType)global::Vcl.Native.Access.VCL_GetIntegerProperty(this.Get_VCL_Handle(), "WindowType");

				return global::Ixvotix.SignalLab.WindowType.Rectangular;
			}
			// With no handle and no buffer a buffer is created first, so values set before the
			// native object exists are kept. Whenever a buffer exists the value goes there even if
			// a handle is present; only without a buffer is it written to the native object as an
			// int.
			set
			{
				if ( (this.Get_Own_Handle() == 0) && ( this.__VCL_TMP_Storage__ == null ) )
				this.__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( this.__VCL_TMP_Storage__ != null )
				{
					this.__VCL_TMP_Storage__.WindowType.Set( value );
				}
				else
				{
					global::Vcl.Native.Access.VCL_SetIntegerProperty(this.Get_VCL_Handle(), "WindowType", (int)value);
				}
			}
		}

		[global::System.ComponentModel.Description("Adjustable parameter associated with some of the windowing equations.")]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[global::System.ComponentModel.Editor(typeof(global::Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::System.ComponentModel.Browsable(true)]
		public double Alpha
		{
			// Same order as WindowType, falling back to 0.0 when there is neither a buffer nor a
			// handle.
			get
			{
				if ( this.__VCL_TMP_Storage__ != null )
				return this.__VCL_TMP_Storage__.Alpha.Get();

				if ( this.Get_Own_Handle() != 0 )
				return global::Vcl.Native.Access.VCL_GetDoubleProperty(this.Get_VCL_Handle(), "Alpha");

				return 0.0;
			}
			// Same buffering rule as WindowType; the native side is a double property, so no
			// conversion is needed.
			set
			{
				if ( (this.Get_Own_Handle() == 0) && ( this.__VCL_TMP_Storage__ == null ) )
				this.__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( this.__VCL_TMP_Storage__ != null )
				{
					this.__VCL_TMP_Storage__.Alpha.Set( value );
				}
				else
				{
					global::Vcl.Native.Access.VCL_SetDoubleProperty(this.Get_VCL_Handle(), "Alpha", value);
				}
			}
		}

		[global::System.ComponentModel.DefaultValue(false)]
		[global::System.ComponentModel.Editor(typeof(global::Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[global::System.ComponentModel.Description("Ignores the DC component.")]
		[global::System.ComponentModel.Browsable(true)]
		public bool IgnoreDC
		{
			// U1 marshaling passes the bool as a single byte.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				if ( this.__VCL_TMP_Storage__ != null )
				return this.__VCL_TMP_Storage__.IgnoreDC.Get();

				// The native property is an integer and any nonzero value reads as true, so a
				// stored 2 also gives true.
				if ( this.Get_Own_Handle() != 0 )
				return ( global::Vcl.Native.Access.VCL_GetIntegerProperty(this.Get_VCL_Handle(), "IgnoreDC") != 0 ) ? true: false;

				return false;
			}
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				if ( (this.Get_Own_Handle() == 0) && ( this.__VCL_TMP_Storage__ == null ) )
				this.__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( this.__VCL_TMP_Storage__ != null )
				{
					this.__VCL_TMP_Storage__.IgnoreDC.Set( value );
				}
				else
				{
					// true is written as 1 and false as 0, so a read after a write returns the
					// same bool.
					global::Vcl.Native.Access.VCL_SetIntegerProperty(this.Get_VCL_Handle(), "IgnoreDC", (value == true) ? 1 : 0);
				}
			}
		}
		/// <summary>
		/// Registers all three pins with OpenWire before the base registers its own.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			global::OpenWire.Proxy.Pin.OWPinRegister(this.OutputPin);
			global::OpenWire.Proxy.Pin.OWPinRegister(this.SpectrumOutputPin);
			global::OpenWire.Proxy.Pin.OWPinRegister(this.InputPin);

			base._VCL_RegisterPins();
		}

		/// <summary>
		/// Mirrors _VCL_RegisterPins, deleting the pins in the same order before the base runs.
		/// </summary>
		public override void _VCL_UnRegisterPins()
		{
			global::OpenWire.Proxy.Pin.OWPinDeleted(this.OutputPin);
			global::OpenWire.Proxy.Pin.OWPinDeleted(this.SpectrumOutputPin);
			global::OpenWire.Proxy.Pin.OWPinDeleted(this.InputPin);

			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// Drops the buffer without copying it to the native object, so buffered values not yet
		/// applied by VCL_PopulateFromStorage are lost; the base then drops its own storage.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			if ( __VCL_TMP_Storage__ != null )
			{
				if(__VCL_TMP_Storage__ is global::System.IDisposable) ((global::System.IDisposable)__VCL_TMP_Storage__).Dispose(); else  __VCL_TMP_Storage__ = null;
				__VCL_TMP_Storage__ = null;
			}
			base.VCL_DestroyIntStorage();
		}

		/// <summary>
		/// Re-runs initialization unless an update is in progress; constructors raise m_InUpdate
		/// around their own initialization, so a call arriving then returns at once. Unless called
		/// from AddRange, the buffer is discarded afterwards.
		/// </summary>
		public override void MakeVCLInstance(bool FromAddRange)
		{
			if( this.m_InUpdate != 0 ) return;

			this._VCL_InitializeDefaults(false, false); 


			if( !FromAddRange )
			{
				this.VCL_DestroyIntStorage();
			}
		}

		/// <summary>
		/// Loads the native library, opens a TSLDft instance unless Opened is true, then creates
		/// fresh pin objects and registers each before chaining to the base with Opened true. The
		/// third OpenVcl argument is true in design mode or when no update is in progress; in a
		/// constructor that has raised m_InUpdate above zero it reduces to m_FromDesignMode.
		/// </summary>
		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			global::Ixvotix.SignalLab.Native.TSLDft._LoadVCLLibrary_();
			if( !Opened )
			{
				base.OpenVcl("TSLDft", FormInitSection, ((this.m_FromDesignMode == true) || ( this.m_InUpdate == 0 )));
			}
			this.__m_VCL_OutputPin = new global::OpenWire.Proxy.SourcePin(this, "OutputPin");
			global::OpenWire.Proxy.Pin.OWPinRegister(this.OutputPin);
			this.__m_VCL_SpectrumOutputPin = new global::OpenWire.Proxy.SourcePin(this, "SpectrumOutputPin");
			global::OpenWire.Proxy.Pin.OWPinRegister(this.SpectrumOutputPin);
			this.__m_VCL_InputPin = new global::OpenWire.Proxy.SinkPin(this, "InputPin");
			global::OpenWire.Proxy.Pin.OWPinRegister(this.InputPin);

			base._VCL_InitializeDefaults( FormInitSection, true );
		}

		/// <summary>
		/// Calls initialization with Opened true, so no native instance is opened here;
		/// FormInitSection is passed as whether root is non-null.
		/// </summary>
		public Dft(global::System.ComponentModel.IComponent root, bool FormInitSection, bool Opened)
		: base(root, FormInitSection, false)
		{
			bool initialized = false;
			// initialized becomes true only after initialization returns. If initialization throws, the
			// finally block disposes the base before the exception propagates.
			try
			{
				// m_InUpdate is raised only while initialization runs, so MakeVCLInstance returns
				// early if reached inside that window.
				this.m_InUpdate++;
				this._VCL_InitializeDefaults(root != null, true);
				this.m_InUpdate--;
				initialized = true;
			}
			finally
			{
				if( !initialized ) base.Dispose( true );
			}
		}

		/// <summary>
		/// Like the three-argument overload, but initialization opens a native TSLDft instance.
		/// </summary>
		public Dft(global::System.ComponentModel.IComponent root, bool FormInitSection)
		: base(root, FormInitSection, false)
		{
			bool initialized = false;
			try
			{
				this.m_InUpdate++;
				this._VCL_InitializeDefaults(root != null, false);
				this.m_InUpdate--;
				initialized = true;
			}
			finally
			{
				if( !initialized ) base.Dispose( true );
			}
		}

		/// <summary>
		/// Initializes without raising m_InUpdate, so the OpenVcl flag is true whenever m_InUpdate
		/// is zero.
		/// </summary>
		public Dft(bool FormInitSection)
		: base(FormInitSection)
		{
			bool initialized = false;
			try
			{
				this._VCL_InitializeDefaults(FormInitSection, false);
				initialized = true;
			}
			finally
			{
				if( !initialized ) base.Dispose( true );
			}
		}

		/// <summary>
		/// A non-null container is passed on as FormInitSection true.
		/// </summary>
		public Dft(global::System.ComponentModel.IContainer container)
		: base(container)
		{
			bool initialized = false;
			try
			{
				this.m_InUpdate++;
				this._VCL_InitializeDefaults(container != null, false);
				this.m_InUpdate--;
				initialized = true;
			}
			finally
			{
				if( !initialized ) base.Dispose( true );
			}
		}

		public Dft(global::System.ComponentModel.IComponent root)
		: base(root)
		{
			bool initialized = false;
			try
			{
				this.m_InUpdate++;
				this._VCL_InitializeDefaults(root != null, false);
				this.m_InUpdate--;
				initialized = true;
			}
			finally
			{
				if( !initialized ) base.Dispose( true );
			}
		}

		/// <summary>
		/// The argument is not read; Opened is true, so OpenVcl is skipped.
		/// </summary>
		public Dft(int Unused)
		: base(100)
		{
			bool initialized = false;
			try
			{
				this._VCL_InitializeDefaults(false, true);
				initialized = true;
			}
			finally
			{
				if( !initialized ) base.Dispose( true );
			}
		}

		/// <summary>
		/// Opens a native instance with FormInitSection false.
		/// </summary>
		public Dft()
		: base(100)
		{
			bool initialized = false;
			try
			{
				this._VCL_InitializeDefaults(false, false);
				initialized = true;
			}
			finally
			{
				if( !initialized ) base.Dispose( true );
			}
		}

		/// <summary>
		/// Returns at once if already disposed. Otherwise releases the buffer if it is disposable,
		/// removes the pins from OpenWire and disposes each pin object that implements IDisposable.
		/// </summary>
		void _Dispose()
		{
			if( this.m_IsDisposed ) return;

			if(__VCL_TMP_Storage__ is global::System.IDisposable) ((global::System.IDisposable)__VCL_TMP_Storage__).Dispose();
			global::OpenWire.Proxy.Pin.OWPinDeleted(this.OutputPin);
			global::OpenWire.Proxy.Pin.OWPinDeleted(this.SpectrumOutputPin);
			global::OpenWire.Proxy.Pin.OWPinDeleted(this.InputPin);

			if(__m_VCL_OutputPin is global::System.IDisposable) ((global::System.IDisposable)__m_VCL_OutputPin).Dispose();
			if(__m_VCL_SpectrumOutputPin is global::System.IDisposable) ((global::System.IDisposable)__m_VCL_SpectrumOutputPin).Dispose();
			if(__m_VCL_InputPin is global::System.IDisposable) ((global::System.IDisposable)__m_VCL_InputPin).Dispose();
		}

		/// <summary>
		/// Pin cleanup runs only when disposing is true, and base.Dispose runs in finally so the
		/// base is released even if pin cleanup throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				try
				{
					this._Dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		/// <summary>
		/// Backing fields for the pins, replaced both by the pin setters and by each
		/// _VCL_InitializeDefaults call.
		/// </summary>
		global::OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		global::OpenWire.Proxy.SourcePin __m_VCL_SpectrumOutputPin;
		global::OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		/// <summary>
		/// Buffer of pending setting values; each VclTmpStorage slot records a value and whether
		/// one was assigned, which VCL_PopulateFromStorage checks before copying.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public global::Vcl.VclTmpStorage<global::Ixvotix.SignalLab.WindowType> WindowType;
			public global::Vcl.VclTmpStorage<double> Alpha;
			public global::Vcl.VclTmpStorage<bool> IgnoreDC;
		}


		/// <summary>
		/// Non-null means buffered mode: the property getters and setters use this instead of the
		/// native handle.
		/// </summary>
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
	}
}
