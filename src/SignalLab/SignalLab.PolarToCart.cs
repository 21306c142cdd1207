/*
 * Wraps a native TSLPolarToCart object as a designable component with magnitude and phase input
 * pins and one output pin. Every constructor runs _VCL_InitializeDefaults, which loads the native
 * library, opens the object unless told it is already open, and creates and registers the three
 * pins. MakeVCLInstance reruns that initialization when not inside an update. Dispose(true)
 * unregisters and disposes the pins before disposing the base class. No temporary property storage
 * is kept at this level.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab
{
    [System.Drawing.ToolboxBitmap(typeof(PolarToCart))]
    [Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
    [Description("Converts the polar form magnitude/phase pairs stored in input signals to Cartesian coordinate form.")]
    [ToolboxItem(true)]
    [TypeConverter(typeof(Vcl.VCLComponentConverter))]
    public class PolarToCart : MultiInput
    {
        /// <summary>
        /// Each pin is created and registered in _VCL_InitializeDefaults, and is replaced through
        /// its property setter.
        /// </summary>
        private OpenWire.Proxy.SinkPin FMagnInputPin;
        private OpenWire.Proxy.SinkPin FPhaseInputPin;
        private OpenWire.Proxy.SourcePin FOutputPin;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Description("The Magnitude Input Pin of the component.")]
        [Category("OpenWire")]
        public OpenWire.Proxy.SinkPin MagnInputPin
        {
            get { return FMagnInputPin; }
            set
            {
                // The given pin is passed to a new SinkPin owned by this component and named
                // "MagnInputPin", and that new pin is stored and registered.
                FMagnInputPin = new OpenWire.Proxy.SinkPin(this, "MagnInputPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(MagnInputPin);
            }
        }

        [Category("OpenWire")]
        [Description("The Phase Input Pin of the component.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public OpenWire.Proxy.SinkPin PhaseInputPin
        {
            get { return FPhaseInputPin; }
            set
            {
                // Same rebuild-and-register pattern, named "PhaseInputPin".
                FPhaseInputPin = new OpenWire.Proxy.SinkPin(this, "PhaseInputPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(PhaseInputPin);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Description("The Complex output pin of the component.")]
        [Category("OpenWire")]
        public OpenWire.Proxy.SourcePin OutputPin
        {
            get { return FOutputPin; }
            set
            {
                // Same pattern with a SourcePin named "OutputPin".
                FOutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
            }
        }

        /// <summary>
        /// Registers the magnitude, phase and output pins, then the base class's pins.
        /// </summary>
        public override void _VCL_RegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinRegister(MagnInputPin);

            OpenWire.Proxy.Pin.OWPinRegister(PhaseInputPin);

            OpenWire.Proxy.Pin.OWPinRegister(OutputPin);

            base._VCL_RegisterPins();
        }

        /// <summary>
        /// Mirrors _VCL_RegisterPins, removing this class's pins first.
        /// </summary>
        public override void _VCL_UnRegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinDeleted(MagnInputPin);

            OpenWire.Proxy.Pin.OWPinDeleted(PhaseInputPin);

            OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);

            base._VCL_UnRegisterPins();
        }

        /// <summary>
        /// There is no storage at this level to discard, so only the base is called.
        /// </summary>
        public override void VCL_DestroyIntStorage()
        {
            base.VCL_DestroyIntStorage();
        }

        /// <summary>
        /// Returns early while m_InUpdate is non-zero. Otherwise it reruns initialization and,
        /// unless called from an add-range, destroys the base storage.
        /// </summary>
        public override void MakeVCLInstance([MarshalAs(UnmanagedType.U1)] bool FromAddRange)
        {
            if (m_InUpdate != 0)
                return;

            _VCL_InitializeDefaults(false, false);
            if (!FromAddRange)
                VCL_DestroyIntStorage();
        }

        /// <summary>
        /// Loads the library, then calls OpenVcl unless Opened, with its third argument true in
        /// design mode or when m_InUpdate is zero. It creates and registers the pins in
        /// input-then-output order and passes true as Opened to the base.
        /// </summary>
        protected void _VCL_InitializeDefaults([MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened)
        {
            Ixvotix.SignalLab.Native.TSLPolarToCart._LoadVCLLibrary_();
            if (!Opened)
                base.OpenVcl("TSLPolarToCart", FormInitSection, m_FromDesignMode || m_InUpdate == 0);
            FMagnInputPin = new OpenWire.Proxy.SinkPin(this, "MagnInputPin");
            OpenWire.Proxy.Pin.OWPinRegister(MagnInputPin);
            FPhaseInputPin = new OpenWire.Proxy.SinkPin(this, "PhaseInputPin");
            OpenWire.Proxy.Pin.OWPinRegister(PhaseInputPin);
            FOutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
            OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
            base._VCL_InitializeDefaults(FormInitSection, true);
        }

        /// <summary>
        /// Raises m_InUpdate around initialization and skips OpenVcl; FormInitSection becomes root
        /// != null.
        /// </summary>
        public PolarToCart(IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened) : base(root, FormInitSection, false)
        {
            // If initialization throws, initialized stays false and the finally block disposes the
            // base part before the exception propagates.
            bool initialized = false;
            try
            {
                m_InUpdate++;
                _VCL_InitializeDefaults(root != null, true);
                m_InUpdate--;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Like the three-argument form, but the native object is opened during initialization.
        /// </summary>
        public PolarToCart(IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(root, FormInitSection, false)
        {
            bool initialized = false;
            try
            {
                m_InUpdate++;
                _VCL_InitializeDefaults(root != null, false);
                m_InUpdate--;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Does not raise m_InUpdate, and passes its parameter on as FormInitSection.
        /// </summary>
        public PolarToCart([MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(FormInitSection)
        {
            bool initialized = false;
            try
            {
                _VCL_InitializeDefaults(FormInitSection, false);
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        public PolarToCart(IContainer container) : base(container)
        {
            bool initialized = false;
            try
            {
                m_InUpdate++;
                _VCL_InitializeDefaults(container != null, false);
                m_InUpdate--;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        public PolarToCart(IComponent root) : base(root)
        {
            bool initialized = false;
            try
            {
                m_InUpdate++;
                _VCL_InitializeDefaults(root != null, false);
                m_InUpdate--;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// The base receives 100, and initialization skips OpenVcl because Opened is true.
        /// </summary>
        public PolarToCart(int compatibility) : base(100)
        {
            bool initialized = false;
            try
            {
                _VCL_InitializeDefaults(false, true);
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// The base receives 100, FormInitSection is false, and OpenVcl is called during
        /// initialization.
        /// </summary>
        public PolarToCart() : base(100)
        {
            bool initialized = false;
            try
            {
                _VCL_InitializeDefaults(false, false);
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Returns at once if already disposed; otherwise it unregisters all three pins and then
        /// disposes each one that implements IDisposable.
        /// </summary>
        private void ReleaseResources()
        {
            if (m_IsDisposed)
                return;

            OpenWire.Proxy.Pin.OWPinDeleted(MagnInputPin);
            OpenWire.Proxy.Pin.OWPinDeleted(PhaseInputPin);
            OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
            IDisposable magnInputPin = FMagnInputPin as IDisposable;
            if (magnInputPin != null)
                magnInputPin.Dispose();
            IDisposable phaseInputPin = FPhaseInputPin as IDisposable;
            if (phaseInputPin != null)
                phaseInputPin.Dispose();
            IDisposable outputPin = FOutputPin as IDisposable;
            if (outputPin != null)
                outputPin.Dispose();
        }

        /// <summary>
        /// base.Dispose(true) runs in a finally block, so the base is disposed even if releasing
        /// the pins throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseResources();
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
    }
}
