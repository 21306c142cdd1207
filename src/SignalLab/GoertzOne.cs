/*
 * Wraps a native component, opened under the type name "TSLGoertzOne", as a designer-visible .NET
 * component with one input pin, two output pins, a Frequency setting and a Calculate event. While
 * no native handle exists, Frequency is kept in a temporary storage object.
 * VCL_PopulateFromStorage later moves an assigned value onto the native object, and
 * VCL_PopulateStorage copies the native value back out. Calculate handlers are combined into one
 * managed chain, which the dispatch object hooks to the native "OnCalculate" callback. Every
 * constructor runs _VCL_InitializeDefaults, which loads the native library, may open the native
 * object, and creates and registers the pins and dispatcher; Dispose(true) deletes and disposes
 * them again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Vcl.Native;
namespace Ixvotix.SignalLab
{
    /// <summary>
    /// Values come from the native object only while Get_Own_Handle() is non-zero; with a zero
    /// handle the class falls back to temporary storage or to defaults.
    /// </summary>
    [System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLComponentConverter))]
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
    [Description("Computes the Discrete Fourier Transform ( Goertzel DFT ) for a given frequency.")]
    [global::System.Drawing.ToolboxBitmap(typeof(Ixvotix.SignalLab.GoertzOne))]
    public class GoertzOne : Vcl.VclComponent
    {
        /// <summary>
        /// Holds values set while there is no native object; each VclTmpStorage records whether it
        /// was assigned, so VCL_PopulateFromStorage pushes only values that were actually set.
        /// </summary>
        private class __T_VCL_TMP_STORAGE__
        {
            public Vcl.VclTmpStorage<Double> Frequency = new Vcl.VclTmpStorage<Double>();
        }
        /// <summary>
        /// Null means Frequency reads and writes go to the native object, or a read gives 0 without
        /// a handle; non-null means they go here, even when a handle exists.
        /// </summary>
        private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
        /// <summary>
        /// True while values are pending in temporary storage rather than living on the native
        /// object.
        /// </summary>
        public override bool Get_Has_Storage()
        {
            return this.__VCL_TMP_Storage__ != null;
        }
        /// <summary>
        /// Creates the storage only if none exists, and with a native handle snapshots the current
        /// native Frequency into it so VCL_PopulateFromStorage can restore it; storage that already
        /// exists is left untouched.
        /// </summary>
        public override void VCL_PopulateStorage(bool InvalidateHandle)
        {
            if (this.__VCL_TMP_Storage__ == null)
            {
                GoertzOne.__T_VCL_TMP_STORAGE__ TempStorageInst = new GoertzOne.__T_VCL_TMP_STORAGE__();
                // With a zero handle the Frequency slot stays unassigned, so a later
                // VCL_PopulateFromStorage leaves the native default in place.
                if (Get_Own_Handle() != 0)
                {
                    TempStorageInst.Frequency.Set(this.Frequency);
                }
                // Assigned only after the copy above: had the storage been in place first, the
                // Frequency getter would have read the new, empty storage instead of the native
                // value.
                this.__VCL_TMP_Storage__ = TempStorageInst;
            }
            base.VCL_PopulateStorage(InvalidateHandle);
        }
        /// <summary>
        /// Does nothing of its own while the handle is zero, so pending values stay in storage
        /// until a native object exists.
        /// </summary>
        public override void VCL_PopulateFromStorage()
        {
            if (Get_Own_Handle() != 0)
            {
                if (this.__VCL_TMP_Storage__ != null)
                {
                    GoertzOne.__T_VCL_TMP_STORAGE__ TempStorageInst = this.__VCL_TMP_Storage__;
                    // Detached before the write below, so the Frequency setter sees no storage and
                    // a non-zero handle and writes to the native object instead of back into this
                    // storage.
                    this.__VCL_TMP_Storage__ = null;
                    if (TempStorageInst.Frequency.IsAssigned())
                    {
                        this.Frequency = TempStorageInst.Frequency.Get();
                    }
                    if (TempStorageInst as IDisposable != null)
                    {
                        ((IDisposable)TempStorageInst).Dispose();
                    }
                }
                // Runs even when there was no storage: if any Calculate handler is attached, the
                // native hook is cleared and added again against the current handle, covering
                // handlers that were added under an earlier handle value.
                this.__m_VCL_OnCalculateDispatch.CheckReff(Get_Own_Handle(), "OnCalculate", this.__m_VCL_OnCalculate);
            }
            base.VCL_PopulateFromStorage();
        }
        [System.ComponentModel.Description("Occurs when a new set of values has been calculated.")]
        public event Ixvotix.SignalLab.ComplexNotifyEvent Calculate
        {
            // Combining with a null chain yields just the new handler; the whole chain, not only
            // the added handler, is handed to the dispatcher, which makes it its callback and
            // registers the native hook.
            add
            {
                this.__m_VCL_OnCalculate = (Ixvotix.SignalLab.ComplexNotifyEvent) System.Delegate.Combine(this.__m_VCL_OnCalculate, value);
                this.__m_VCL_OnCalculateDispatch.AddReff(Get_Own_Handle(), "OnCalculate", this.__m_VCL_OnCalculate);
            }
            // The remaining chain is handed over; when the last handler goes, Delegate.Remove
            // yields null and the dispatcher clears the native hook.
            remove
            {
                this.__m_VCL_OnCalculate = (Ixvotix.SignalLab.ComplexNotifyEvent) System.Delegate.Remove(this.__m_VCL_OnCalculate, value);
                this.__m_VCL_OnCalculateDispatch.RemoveReff(Get_Own_Handle(), "OnCalculate", this.__m_VCL_OnCalculate);
            }
        }
        private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("OpenWire")]
        [System.ComponentModel.Browsable(true)]
        [Description("The Real(double) or Complex input pin of the Goertzel DFT.")]
        public OpenWire.Proxy.SinkPin InputPin
        {
            get
            {
                return this.__m_VCL_InputPin;
            }
            // The assigned object is not stored as given: a new SinkPin bound to this component
            // under the name "InputPin" is built from it and registered, so the getter then
            // returns that new pin.
            set
            {
                this.__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(InputPin);
            }
        }
        private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("OpenWire")]
        [System.ComponentModel.Browsable(true)]
        [Description("Single sample Complex Output Pin.")]
        public OpenWire.Proxy.SourcePin OutputPin
        {
            get
            {
                return this.__m_VCL_OutputPin;
            }
            // As with InputPin, the assigned value is wrapped in a new SourcePin named "OutputPin"
            // and registered.
            set
            {
                this.__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
            }
        }
        private OpenWire.Proxy.SourcePin __m_VCL_SpectrumOutputPin;
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("OpenWire")]
        [System.ComponentModel.Browsable(true)]
        [Description("Real(double) single sample data output pin of the component.")]
        public OpenWire.Proxy.SourcePin SpectrumOutputPin
        {
            get
            {
                return this.__m_VCL_SpectrumOutputPin;
            }
            // Wraps the assigned value in a new SourcePin named "SpectrumOutputPin" and registers
            // it.
            set
            {
                this.__m_VCL_SpectrumOutputPin = new OpenWire.Proxy.SourcePin(this, "SpectrumOutputPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(SpectrumOutputPin);
            }
        }
        /// <summary>
        /// Created in _VCL_InitializeDefaults; the Calculate accessors, VCL_PopulateFromStorage and
        /// DestroyComponents all dereference it, so they rely on initialization having run.
        /// </summary>
        private Ixvotix.SignalLab.Native.SLGoertzOne._ComplexNotifyEvent_ __m_VCL_OnCalculateDispatch;
        /// <summary>
        /// The managed handler chain for Calculate; null when no handler is attached.
        /// </summary>
        private Ixvotix.SignalLab.ComplexNotifyEvent __m_VCL_OnCalculate;
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Frequency for the Goertzel DFT.")]
        public Double Frequency
        {
            // Lookup order is pending storage first, then the native property, then 0. Example: on
            // a component with no handle, setting 1000 creates storage and a read returns 1000;
            // with no handle and nothing set, the read is 0.
            get
            {
                Double result;
                if (__VCL_TMP_Storage__ != null)
                    result = __VCL_TMP_Storage__.Frequency.Get();
                else
                    if (Get_Own_Handle() != 0)
                    {
                        result = Access.VCL_GetDoubleProperty(Get_VCL_Handle(), "Frequency");
                    }
                    else
                    {
                        result = 0;
                    }
                
                return result;
            }
            set
            {
                // Without a handle, storage is created on demand so the value is kept until
                // VCL_PopulateFromStorage.
                if((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                // While storage exists the value goes there even if a handle exists; only a handle
                // with no storage writes straight to the native property.
                if(__VCL_TMP_Storage__ != null)
                    __VCL_TMP_Storage__.Frequency.Set(value);
                else
                    Vcl.Native.Access.VCL_SetDoubleProperty(Get_VCL_Handle(), "Frequency", value);
                
            }
        }
        /// <summary>
        /// Registers the three pin objects currently held, then calls the base implementation.
        /// </summary>
        public override void _VCL_RegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinRegister( this.InputPin );
            OpenWire.Proxy.Pin.OWPinRegister( this.OutputPin );
            OpenWire.Proxy.Pin.OWPinRegister( this.SpectrumOutputPin );
            base._VCL_RegisterPins();
        }
        /// <summary>
        /// Mirrors _VCL_RegisterPins: removes the same three pins from the OpenWire registry before
        /// the base implementation runs.
        /// </summary>
        public override void _VCL_UnRegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinDeleted( this.InputPin );
            OpenWire.Proxy.Pin.OWPinDeleted( this.OutputPin );
            OpenWire.Proxy.Pin.OWPinDeleted( this.SpectrumOutputPin );
            base._VCL_UnRegisterPins();
        }
        /// <summary>
        /// Discards pending values without pushing them to the native object; the next Frequency
        /// access then goes to the native property, or reads 0 without a handle.
        /// </summary>
        public override void VCL_DestroyIntStorage()
        {
            if (__VCL_TMP_Storage__ != null)
            {
                if (__VCL_TMP_Storage__ as IDisposable != null)
                {
                    ((IDisposable) __VCL_TMP_Storage__).Dispose();
                }
                __VCL_TMP_Storage__ = null;
            }
            base.VCL_DestroyIntStorage();
        }
        /// <summary>
        /// Skipped entirely while m_InUpdate is non-zero, as during the root and container
        /// constructors. Otherwise initialization runs again, opening the native object and
        /// replacing the dispatcher and pins, and unless called from AddRange the pending storage
        /// is then dropped by VCL_DestroyIntStorage.
        /// </summary>
        public override void MakeVCLInstance(bool FromAddRange)
        {
            if(this.m_InUpdate == 0)
            {
                this._VCL_InitializeDefaults(false, false);
                if (FromAddRange == false)
                {
                    this.VCL_DestroyIntStorage();
                }
            }
        }
        /// <summary>
        /// Order matters: the native library is loaded before OpenVcl can create a "TSLGoertzOne"
        /// object, and the dispatcher and pins are created and registered before the base
        /// initialization, which is told the object is already opened.
        /// </summary>
        protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
        {
            Ixvotix.SignalLab.Native.TSLGoertzOne._LoadVCLLibrary_();
            // The last argument is false only outside design mode while m_InUpdate is non-zero;
            // for example, a runtime root constructor that raised m_InUpdate to 1 passes false,
            // while any design-mode call passes true.
            if (Opened == false)
                base.OpenVcl("TSLGoertzOne", FormInitSection, !((m_FromDesignMode == false) && (m_InUpdate != 0)));
            // Replaced on every call, so a re-run through MakeVCLInstance starts with a dispatcher
            // that holds no callback.
            this.__m_VCL_OnCalculateDispatch = new Ixvotix.SignalLab.Native.SLGoertzOne._ComplexNotifyEvent_(this);
            this.__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
            OpenWire.Proxy.Pin.OWPinRegister( this.InputPin );
            this.__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
            OpenWire.Proxy.Pin.OWPinRegister( this.OutputPin );
            this.__m_VCL_SpectrumOutputPin = new OpenWire.Proxy.SourcePin( this, "SpectrumOutputPin" );
            OpenWire.Proxy.Pin.OWPinRegister( this.SpectrumOutputPin );
            base._VCL_InitializeDefaults(FormInitSection, true );
        }

		/// <summary>
		/// The third parameter is unused; initialization is given Opened = true, so no native
		/// object is opened by this constructor.
		/// </summary>
		public GoertzOne(IComponent root, bool FormInitSection, bool Opened)
			: base(root, FormInitSection, false)
		{
            // If initialization throws, ok__ stays false and the finally block disposes the base
            // part before the exception propagates.
            bool ok__ = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				// Whether root is non-null serves as the form-init flag for initialization.
				this._VCL_InitializeDefaults( (root != null), true );
				m_InUpdate = m_InUpdate - 1;
                ok__ = true;
			}
            finally
 			{
               if(!ok__)
                 base.Dispose(true);
            }
		}
		
		/// <summary>
		/// Opens a new native object, with root != null as the form-init flag.
		/// </summary>
		public GoertzOne(IComponent root, bool FormInitSection)
			: base(root, FormInitSection, false)
		{
            bool ok__ = false;
			try
			{
				// Raising m_InUpdate during initialization makes MakeVCLInstance a no-op and,
				// outside design mode, passes false as the last OpenVcl argument.
				m_InUpdate = m_InUpdate + 1;
				this._VCL_InitializeDefaults( (root != null), false );
				m_InUpdate = m_InUpdate - 1;
                ok__ = true;
			}
            finally
 			{
               if(!ok__)
                 base.Dispose(true);
            }
		}

		/// <summary>
		/// Unlike the root and container constructors, m_InUpdate is not raised here, and
		/// FormInitSection is passed through unchanged.
		/// </summary>
		public GoertzOne(bool FormInitSection) : base(FormInitSection)
		{
            bool ok__ = false;
			try
			{
				_VCL_InitializeDefaults( FormInitSection, false );
                ok__ = true;
            }
            finally
            {
                if(!ok__)
                    base.Dispose(true);
			}
		}

		/// <summary>
		/// Same as the root constructor, with container != null as the form-init flag.
		/// </summary>
		public GoertzOne(IContainer container) : base(container)
		{
            bool ok__ = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				this._VCL_InitializeDefaults( (container != null), false );
				m_InUpdate = m_InUpdate - 1;
                ok__ = true;
			}
            finally
            {
				if(!ok__)
				   base.Dispose(true);
            }
		}

		public GoertzOne(IComponent root) : base(root)
		{
            bool ok__ = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				this._VCL_InitializeDefaults( (root != null), false );
				m_InUpdate = m_InUpdate - 1;
                ok__ = true;
			}
			finally
			{
			    if(!ok__)
					base.Dispose(true);
            }
		}
		/// <summary>
		/// Initialization runs with Opened = true, so pins and dispatcher are created but no native
		/// object is opened here.
		/// </summary>
		public GoertzOne(int id)
			: base(100)
		{
            bool ok__ = false;
			try
			{
				this._VCL_InitializeDefaults( false, true );
                ok__ = true;
            }
            finally
            {
				if (!ok__)
                  base.Dispose(true);
            }
		}

		/// <summary>
		/// Opens a new native object with form-init false and without raising m_InUpdate.
		/// </summary>
		public GoertzOne() : base(100)
		{
            bool ok__ = false;
			try
			{
				this._VCL_InitializeDefaults( false, false );
                ok__ = true;
			}
            finally
			{
				if(!ok__)
					base.Dispose(true);
			}
		}
		/// <summary>
		/// Skipped once m_IsDisposed is set. Pins are removed from the OpenWire registry before
		/// they are disposed, and the native OnCalculate hook is cleared against the current handle
		/// whether or not handlers remain.
		/// </summary>
		private void DestroyComponents()
        {
			if(!m_IsDisposed)
			{

                if( __VCL_TMP_Storage__ != null )
                {
                    if (__VCL_TMP_Storage__ as IDisposable != null)
                    {
                        ((IDisposable) __VCL_TMP_Storage__).Dispose();
                    }
                }
                OpenWire.Proxy.Pin.OWPinDeleted( this.InputPin );
                OpenWire.Proxy.Pin.OWPinDeleted( this.OutputPin );
                OpenWire.Proxy.Pin.OWPinDeleted( this.SpectrumOutputPin );
                this.__m_VCL_OnCalculateDispatch.ClearReff(Get_Own_Handle(), "OnCalculate");
                if (this.__m_VCL_InputPin as IDisposable != null)
					((IDisposable) this.__m_VCL_InputPin).Dispose();
                if (this.__m_VCL_OutputPin as IDisposable != null)
					((IDisposable) this.__m_VCL_OutputPin).Dispose();
                if (this.__m_VCL_SpectrumOutputPin as IDisposable != null)
					((IDisposable) this.__m_VCL_SpectrumOutputPin).Dispose();
			}
		}

		/// <summary>
		/// With Disposing true, the finally block makes base disposal run even if DestroyComponents
		/// throws; the false path touches no managed members of this class.
		/// </summary>
		protected override void Dispose(bool Disposing)
		{
			if(Disposing)
			{
				try
				{
					this.DestroyComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
                base.Dispose(false);
		}
	}
}
