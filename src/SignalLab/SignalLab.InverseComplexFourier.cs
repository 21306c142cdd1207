/*
 * Wraps a native TSLInverseComplexFourier object as a designer component with one input pin, one
 * output pin and an integer Order setting. While __VCL_TMP_Storage__ exists it holds Order;
 * otherwise the native property is read and written through the handle. Constructors run
 * _VCL_InitializeDefaults, which opens the native object, builds and registers both pins and
 * chains to the base. The storage methods move Order between the buffer and the native object, and
 * Dispose unregisters and releases the pins.
 */
namespace Ixvotix.SignalLab
{

	[global::System.ComponentModel.Designer(typeof(global::Ixvotix.Design.SignalLab.LocalComponentDesigner))]
	[global::System.ComponentModel.TypeConverter(typeof(global::Vcl.VCLComponentConverter))]
	[global::System.ComponentModel.Description("Performs Complex Inverse Fast Fourier Transformation (Inverse FFT).")]
	[global::System.Drawing.ToolboxBitmap(typeof(global::Ixvotix.SignalLab.InverseComplexFourier))]
	[global::System.ComponentModel.ToolboxItem(true)]
	public class InverseComplexFourier : global::Ixvotix.SignalLab.FourierComponent
	{
		/// <summary>
		/// True while Order is buffered instead of read from the native object.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}

		/// <summary>
		/// Creates a buffer only if none exists, capturing the live Order when a handle is present;
		/// the field is assigned after that read so the getter still reaches the native object.
		/// </summary>
		public override void VCL_PopulateStorage(bool InvalidateHandle)
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ TempStorage = new __T_VCL_TMP_STORAGE__();

				if( this.Get_Own_Handle() != 0 )
				{
					TempStorage.Order.Set(this.Order);
				}

				__VCL_TMP_Storage__ = TempStorage;
			}
			base.VCL_PopulateStorage(InvalidateHandle);
		}

		/// <summary>
		/// Applies a buffered Order to the native object once a handle exists, then drops the
		/// buffer; clearing the field first makes the Order setter write to the handle rather than
		/// back into the buffer.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if(( this.Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ))
			{
				__T_VCL_TMP_STORAGE__ TempStorage = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;

				if( TempStorage.Order.IsAssigned() )
					this.Order = TempStorage.Order.Get();

				if(TempStorage is global::System.IDisposable) ((global::System.IDisposable)TempStorage).Dispose(); else  TempStorage = null;
			}

			base.VCL_PopulateFromStorage();
		}

		[global::System.ComponentModel.Description("The Complex output pin of the Inverse FFT.")]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[global::System.ComponentModel.Category("OpenWire")]
		[global::System.ComponentModel.Browsable(true)]
		public global::OpenWire.Proxy.SourcePin OutputPin 
		{ 
			// Wraps the assigned value in a new SourcePin named OutputPin, owned by this
			// component, and registers it.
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

		[global::System.ComponentModel.Category("OpenWire")]
		[global::System.ComponentModel.Description("The Complex input pin for the Inverse FFT.")]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[global::System.ComponentModel.Browsable(true)]
		public global::OpenWire.Proxy.SinkPin InputPin 
		{ 
			// Same as OutputPin, but builds a SinkPin named InputPin.
			set
			{
				this.__m_VCL_InputPin = new global::OpenWire.Proxy.SinkPin(this, "InputPin", value);
				global::OpenWire.Proxy.Pin.OWPinRegister(this.InputPin);
			}
			get
			{
				return this.__m_VCL_InputPin;
			}
		}

		[global::System.ComponentModel.DefaultValue(10)]
		[global::System.ComponentModel.Editor(typeof(global::Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[global::System.ComponentModel.Description("The order of the FFT.")]
		[global::System.ComponentModel.Browsable(true)]
		public int Order
		{
			// Buffer first, then the native integer, then 10 when neither exists, matching the
			// DefaultValue attribute.
			get
			{
				if ( this.__VCL_TMP_Storage__ != null )
				return this.__VCL_TMP_Storage__.Order.Get();

				if ( this.Get_Own_Handle() != 0 )
				return global::Vcl.Native.Access.VCL_GetIntegerProperty(this.Get_VCL_Handle(), "Order");

				return 10;
			}
			// Buffers the value whenever a buffer exists or no handle exists yet; only with a
			// handle and no buffer is it sent to the native object. No range check happens here,
			// so any int passes through.
			set
			{
				if ( (this.Get_Own_Handle() == 0) && ( this.__VCL_TMP_Storage__ == null ) )
				this.__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( this.__VCL_TMP_Storage__ != null )
				{
					this.__VCL_TMP_Storage__.Order.Set( value );
				}
				else
				{
					global::Vcl.Native.Access.VCL_SetIntegerProperty(this.Get_VCL_Handle(), "Order", value);
				}
			}
		}
		/// <summary>
		/// Registers both pins before the base; _VCL_UnRegisterPins deletes them in the same order.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			global::OpenWire.Proxy.Pin.OWPinRegister(this.OutputPin);
			global::OpenWire.Proxy.Pin.OWPinRegister(this.InputPin);

			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			global::OpenWire.Proxy.Pin.OWPinDeleted(this.OutputPin);
			global::OpenWire.Proxy.Pin.OWPinDeleted(this.InputPin);

			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// Discards a buffered Order without applying it, then lets the base discard its own
		/// storage.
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
		/// Skipped while m_InUpdate is nonzero; otherwise reinitializes and, unless called from
		/// AddRange, drops the buffer.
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
		/// Loads the native library, opens a TSLInverseComplexFourier instance unless Opened is
		/// true, creates new pin objects and registers them, then chains to the base with Opened
		/// true.
		/// </summary>
		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			global::Ixvotix.SignalLab.Native.TSLInverseComplexFourier._LoadVCLLibrary_();
			if( !Opened )
			{
				base.OpenVcl("TSLInverseComplexFourier", FormInitSection, ((this.m_FromDesignMode == true) || ( this.m_InUpdate == 0 )));
			}
			this.__m_VCL_OutputPin = new global::OpenWire.Proxy.SourcePin(this, "OutputPin");
			global::OpenWire.Proxy.Pin.OWPinRegister(this.OutputPin);
			this.__m_VCL_InputPin = new global::OpenWire.Proxy.SinkPin(this, "InputPin");
			global::OpenWire.Proxy.Pin.OWPinRegister(this.InputPin);

			base._VCL_InitializeDefaults( FormInitSection, true );
		}

		/// <summary>
		/// Initializes with Opened true, so OpenVcl is not called from here.
		/// </summary>
		public InverseComplexFourier(global::System.ComponentModel.IComponent root, bool FormInitSection, bool Opened)
		: base(root, FormInitSection, false)
		{
			bool initialized = false;
			// initialized becomes true only after initialization returns. If initialization throws, the
			// finally block disposes the base before the exception propagates.
			try
			{
				// m_InUpdate stays raised only while initialization runs, making MakeVCLInstance
				// return early inside that window.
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

		public InverseComplexFourier(global::System.ComponentModel.IComponent root, bool FormInitSection)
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
		/// Initializes without touching m_InUpdate.
		/// </summary>
		public InverseComplexFourier(bool FormInitSection)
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

		public InverseComplexFourier(global::System.ComponentModel.IContainer container)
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

		public InverseComplexFourier(global::System.ComponentModel.IComponent root)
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
		/// The argument is not read; Opened is true, so no native instance is opened.
		/// </summary>
		public InverseComplexFourier(int Unused)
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

		public InverseComplexFourier()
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
		/// Does nothing if already disposed; otherwise releases the buffer if disposable, deletes
		/// both pin registrations and disposes the pin objects that implement IDisposable.
		/// </summary>
		void _Dispose()
		{
			if( this.m_IsDisposed ) return;

			if(__VCL_TMP_Storage__ is global::System.IDisposable) ((global::System.IDisposable)__VCL_TMP_Storage__).Dispose();
			global::OpenWire.Proxy.Pin.OWPinDeleted(this.OutputPin);
			global::OpenWire.Proxy.Pin.OWPinDeleted(this.InputPin);

			if(__m_VCL_OutputPin is global::System.IDisposable) ((global::System.IDisposable)__m_VCL_OutputPin).Dispose();
			if(__m_VCL_InputPin is global::System.IDisposable) ((global::System.IDisposable)__m_VCL_InputPin).Dispose();
		}

		/// <summary>
		/// The finally block makes sure base.Dispose(true) runs even if _Dispose throws; with
		/// disposing false, pin cleanup is skipped.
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

		global::OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		global::OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		/// <summary>
		/// Holds Order while buffered; IsAssigned tells whether a value was set.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public global::Vcl.VclTmpStorage<int> Order;
		}


		/// <summary>
		/// When non-null, Order reads and writes go here rather than to the native handle.
		/// </summary>
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
	}
}
