/*
 * Splits a complex signal into real and imaginary outputs by wrapping a native "TSLComplexToReal"
 * instance and exposing one OpenWire sink pin and two source pins. _VCL_InitializeDefaults loads
 * the native library, opens the instance unless already opened, and then creates and registers all
 * three pins. Each pin setter wraps the assigned value in a new pin bound to this component and
 * registers it. _VCL_RegisterPins and _VCL_UnRegisterPins register or delete the three pins
 * together before deferring to the base. Disposal deletes the pin registrations first and then
 * disposes the pin objects; the class keeps no buffered property values.
 */
namespace Ixvotix.SignalLab
{
    /// <summary>Converts Complex buffer to Real and Imaginary buffers.</summary>
    [global::System.Drawing.ToolboxBitmap(typeof(global::Ixvotix.SignalLab.ComplexToReal))]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.Designer(typeof(global::Ixvotix.Design.SignalLab.LocalComponentDesigner))]
    [global::System.ComponentModel.TypeConverter(typeof(global::Vcl.VCLComponentConverter))]
    [global::System.ComponentModel.Description("Converts Complex buffer to Real and Imaginary buffers.")]
    public class ComplexToReal : global::Vcl.VclComponent
    {
        /// <summary>
        /// The pin fields are filled by _VCL_InitializeDefaults and replaced whenever the matching
        /// property is set. Each pin carries the name of its property.
        /// </summary>
        private global::OpenWire.Proxy.SinkPin __m_VCL_InputPin;
        private global::OpenWire.Proxy.SourcePin __m_VCL_RealOutputPin;
        private global::OpenWire.Proxy.SourcePin __m_VCL_ImagOutputPin;
        /// <summary>The Complex input pin for the component.</summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.Category(("OpenWire"))]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [global::System.ComponentModel.Description("The Complex input pin for the component.")]
        public global::OpenWire.Proxy.SinkPin InputPin
        {
            get
            {
                return __m_VCL_InputPin;
            }
            set
            {
                // The given pin is not stored as is: a new SinkPin named "InputPin" is built from
                // it and bound to this component. The register call reads it back through the
                // getter, so the new object is the one registered.
                __m_VCL_InputPin = new global::OpenWire.Proxy.SinkPin(this, ("InputPin"), value);
                global::OpenWire.Proxy.Pin.OWPinRegister(((global::OpenWire.Proxy.Pin)(this.InputPin)));
            }
        }
        
        /// <summary>The Real part Output Pin of the filter.</summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.Category(("OpenWire"))]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [global::System.ComponentModel.Description("The Real part Output Pin of the filter.")]
        public global::OpenWire.Proxy.SourcePin RealOutputPin
        {
            get
            {
                return __m_VCL_RealOutputPin;
            }
            set
            {
                // Same wrap-and-register step as InputPin, building a SourcePin named
                // "RealOutputPin" from the assigned value.
                __m_VCL_RealOutputPin = new global::OpenWire.Proxy.SourcePin(this, ("RealOutputPin"), value);
                global::OpenWire.Proxy.Pin.OWPinRegister(((global::OpenWire.Proxy.Pin)(this.RealOutputPin)));
            }
        }
        
        /// <summary>The Imaginary part Output Pin of the filter.</summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.Category(("OpenWire"))]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [global::System.ComponentModel.Description("The Imaginary part Output Pin of the filter.")]
        public global::OpenWire.Proxy.SourcePin ImagOutputPin
        {
            get
            {
                return __m_VCL_ImagOutputPin;
            }
            set
            {
                // Same wrap-and-register step, building a SourcePin named "ImagOutputPin".
                __m_VCL_ImagOutputPin = new global::OpenWire.Proxy.SourcePin(this, ("ImagOutputPin"), value);
                global::OpenWire.Proxy.Pin.OWPinRegister(((global::OpenWire.Proxy.Pin)(this.ImagOutputPin)));
            }
        }
        
        /// <summary>
        /// Registers the input before the two outputs, then the base's pins. It reads through the
        /// properties, so whichever pin objects the fields hold at that moment are registered.
        /// </summary>
        public override void _VCL_RegisterPins ()
        {
            global::OpenWire.Proxy.Pin.OWPinRegister(((global::OpenWire.Proxy.Pin)(this.InputPin)));
            global::OpenWire.Proxy.Pin.OWPinRegister(((global::OpenWire.Proxy.Pin)(this.RealOutputPin)));
            global::OpenWire.Proxy.Pin.OWPinRegister(((global::OpenWire.Proxy.Pin)(this.ImagOutputPin)));
            base._VCL_RegisterPins();
        }
        
        /// <summary>
        /// Mirror of registration using OWPinDeleted, in the same order, with the base last.
        /// </summary>
        public override void _VCL_UnRegisterPins ()
        {
            global::OpenWire.Proxy.Pin.OWPinDeleted(((global::OpenWire.Proxy.Pin)(this.InputPin)));
            global::OpenWire.Proxy.Pin.OWPinDeleted(((global::OpenWire.Proxy.Pin)(this.RealOutputPin)));
            global::OpenWire.Proxy.Pin.OWPinDeleted(((global::OpenWire.Proxy.Pin)(this.ImagOutputPin)));
            base._VCL_UnRegisterPins();
        }
        
        /// <summary>
        /// Only delegates, since this class buffers no property values of its own.
        /// </summary>
        public override void VCL_DestroyIntStorage ()
        {
            base.VCL_DestroyIntStorage();
        }
        
        /// <summary>
        /// Acts only when m_InUpdate is zero. Each run re-enters _VCL_InitializeDefaults, which
        /// builds and registers new pin objects that replace the current field values. Base storage
        /// is then dropped unless FromAddRange is true.
        /// </summary>
        public override void MakeVCLInstance ([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FromAddRange)
        {
            if (this.m_InUpdate == 0)
            {
                this._VCL_InitializeDefaults(false, false);
                if (!(FromAddRange))
                {
                    VCL_DestroyIntStorage();
                }
            }
        }
        
        /// <summary>
        /// When not already marked disposed, deletes the registration of all three pins before
        /// disposing any of them. Each pin is disposed only if it implements IDisposable.
        /// </summary>
        private void _VCL_Dispose ()
        {
            if (!(this.m_IsDisposed))
            {
                global::OpenWire.Proxy.Pin.OWPinDeleted(((global::OpenWire.Proxy.Pin)(this.InputPin)));
                global::OpenWire.Proxy.Pin.OWPinDeleted(((global::OpenWire.Proxy.Pin)(this.RealOutputPin)));
                global::OpenWire.Proxy.Pin.OWPinDeleted(((global::OpenWire.Proxy.Pin)(this.ImagOutputPin)));
                global::System.IDisposable inputDisposable = (__m_VCL_InputPin as global::System.IDisposable);
                if (((inputDisposable != null)))
                    inputDisposable.Dispose();
                global::System.IDisposable realDisposable = (__m_VCL_RealOutputPin as global::System.IDisposable);
                if (((realDisposable != null)))
                    realDisposable.Dispose();
                global::System.IDisposable imagDisposable = (__m_VCL_ImagOutputPin as global::System.IDisposable);
                if (((imagDisposable != null)))
                    imagDisposable.Dispose();
            }
        }
        
        /// <summary>
        /// Explicit disposal cleans up the pins first and keeps base.Dispose(true) in finally so it
        /// runs even if pin cleanup throws. The finalizer path only calls base.Dispose(false).
        /// </summary>
        protected override void Dispose ([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool Disposing)
        {
            if (Disposing)
            {
                try
                {
                    _VCL_Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        
        /// <summary>
        /// Loads the TSLComplexToReal library and opens the native instance unless Opened is true.
        /// The OpenVcl flag is true in design mode or when m_InUpdate is zero. Pins are created
        /// only after that step, and the base is called last with Opened true.
        /// </summary>
        protected void _VCL_InitializeDefaults ([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool Opened)
        {
            global::Ixvotix.SignalLab.Native.TSLComplexToReal._LoadVCLLibrary_();
            if (!(Opened))
            {
                this.OpenVcl(("TSLComplexToReal"), FormInitSection, this.m_FromDesignMode || this.m_InUpdate == 0);
            }
            // Each pin is registered right after it is created, through its property getter.
            this.__m_VCL_InputPin = new global::OpenWire.Proxy.SinkPin(this, ("InputPin"));
            global::OpenWire.Proxy.Pin.OWPinRegister(((global::OpenWire.Proxy.Pin)(this.InputPin)));
            this.__m_VCL_RealOutputPin = new global::OpenWire.Proxy.SourcePin(this, ("RealOutputPin"));
            global::OpenWire.Proxy.Pin.OWPinRegister(((global::OpenWire.Proxy.Pin)(this.RealOutputPin)));
            this.__m_VCL_ImagOutputPin = new global::OpenWire.Proxy.SourcePin(this, ("ImagOutputPin"));
            global::OpenWire.Proxy.Pin.OWPinRegister(((global::OpenWire.Proxy.Pin)(this.ImagOutputPin)));
            base._VCL_InitializeDefaults(FormInitSection, true);
        }
        
        /// <summary>
        /// Opened is forced true, so no native open happens here; pins are still created. root !=
        /// null is passed as FormInitSection while m_InUpdate is raised.
        /// </summary>
        public ComplexToReal (global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool Opened) : 
                base(root, FormInitSection, false)
        {
            // If initialization throws, fail is still true and the base is disposed before the
            // exception leaves the constructor.
            bool fail = true;
            try
            {
                this.m_InUpdate++;
                this._VCL_InitializeDefaults((root != null), true);
                this.m_InUpdate--;
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Opens natively with root != null as FormInitSection; the FormInitSection parameter only
        /// reaches the base.
        /// </summary>
        public ComplexToReal (global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection) : 
                base(root, FormInitSection, false)
        {
            bool fail = true;
            try
            {
                this.m_InUpdate++;
                this._VCL_InitializeDefaults((root != null), false);
                this.m_InUpdate--;
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// FormInitSection goes to both the base and the native open. m_InUpdate is not raised
        /// here.
        /// </summary>
        public ComplexToReal ([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection) : 
                base(FormInitSection)
        {
            bool fail = true;
            try
            {
                this._VCL_InitializeDefaults(FormInitSection, false);
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Container variant: container != null decides FormInitSection, and m_InUpdate is raised
        /// around initialization.
        /// </summary>
        public ComplexToReal (global::System.ComponentModel.IContainer container) : 
                base(container)
        {
            bool fail = true;
            try
            {
                this.m_InUpdate++;
                this._VCL_InitializeDefaults((container != null), false);
                this.m_InUpdate--;
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Root-only variant of the guarded open, using root != null as FormInitSection.
        /// </summary>
        public ComplexToReal (global::System.ComponentModel.IComponent root) : 
                base(root)
        {
            bool fail = true;
            try
            {
                this.m_InUpdate++;
                this._VCL_InitializeDefaults((root != null), false);
                this.m_InUpdate--;
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Passes Opened true so OpenVcl is skipped, but the three pins are still created and
        /// registered.
        /// </summary>
        public ComplexToReal (int Unused) : 
                base(100)
        {
            bool fail = true;
            try
            {
                this._VCL_InitializeDefaults(false, true);
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Opens the native instance and creates the pins with FormInitSection false, without
        /// raising m_InUpdate.
        /// </summary>
        public ComplexToReal() : 
                base(100)
        {
            bool fail = true;
            try
            {
                this._VCL_InitializeDefaults(false, false);
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
    }
}
