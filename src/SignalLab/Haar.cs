/*
 * Wraps a native component, opened under the type name "TSLHaar", as a designer-visible .NET
 * component with one input pin and two output pins, named for the detail and coarse parts. It has
 * no settings or events, so it keeps no temporary storage, and VCL_DestroyIntStorage only defers
 * to the base. Every constructor runs _VCL_InitializeDefaults, which loads the native library,
 * opens the native object unless told it is already open, and creates and registers the three
 * pins. Dispose(true) removes the pins from the OpenWire registry and disposes them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Vcl.Native;
namespace Ixvotix.SignalLab
{
    /// <summary>
    /// All behaviour is carried by the native object and the three OpenWire pins; the class itself
    /// holds no values besides the pin references.
    /// </summary>
    [System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLComponentConverter))]
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
    [Description("Performs Forward single-level discrete wavelet Haar transformation.")]
    [global::System.Drawing.ToolboxBitmap(typeof(Ixvotix.SignalLab.Haar))]
    public class Haar : Vcl.VclComponent
    {
        private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("OpenWire")]
        [System.ComponentModel.Browsable(true)]
        [Description("The Real(double) Input Pin of the filter.")]
        public OpenWire.Proxy.SinkPin InputPin
        {
            get
            {
                return this.__m_VCL_InputPin;
            }
            // The assigned value is not stored as given: a new SinkPin named "InputPin" is built
            // from it for this component and registered.
            set
            {
                this.__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(InputPin);
            }
        }
        private OpenWire.Proxy.SourcePin __m_VCL_DetailOutputPin;
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("OpenWire")]
        [System.ComponentModel.Browsable(true)]
        [Description("Real(double) Output Pin of the component, for the detail \"high frequency” component of the input signal.")]
        public OpenWire.Proxy.SourcePin DetailOutputPin
        {
            get
            {
                return this.__m_VCL_DetailOutputPin;
            }
            // Wraps the assigned value in a new SourcePin named "DetailOutputPin" and registers
            // it, as the InputPin setter does.
            set
            {
                this.__m_VCL_DetailOutputPin = new OpenWire.Proxy.SourcePin(this, "DetailOutputPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(DetailOutputPin);
            }
        }
        private OpenWire.Proxy.SourcePin __m_VCL_CoarseOutputPin;
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("OpenWire")]
        [System.ComponentModel.Browsable(true)]
        [Description("Real(double) Output Pin of the component, for the coarse “low frequency” component of the input signal.")]
        public OpenWire.Proxy.SourcePin CoarseOutputPin
        {
            get
            {
                return this.__m_VCL_CoarseOutputPin;
            }
            // Wraps the assigned value in a new SourcePin named "CoarseOutputPin" and registers
            // it.
            set
            {
                this.__m_VCL_CoarseOutputPin = new OpenWire.Proxy.SourcePin(this, "CoarseOutputPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(CoarseOutputPin);
            }
        }
        /// <summary>
        /// Registers the three pin objects currently held, then calls the base implementation.
        /// </summary>
        public override void _VCL_RegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinRegister( this.InputPin );
            OpenWire.Proxy.Pin.OWPinRegister( this.DetailOutputPin );
            OpenWire.Proxy.Pin.OWPinRegister( this.CoarseOutputPin );
            base._VCL_RegisterPins();
        }
        /// <summary>
        /// Removes the same three pins from the OpenWire registry, then calls the base
        /// implementation.
        /// </summary>
        public override void _VCL_UnRegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinDeleted( this.InputPin );
            OpenWire.Proxy.Pin.OWPinDeleted( this.DetailOutputPin );
            OpenWire.Proxy.Pin.OWPinDeleted( this.CoarseOutputPin );
            base._VCL_UnRegisterPins();
        }
        /// <summary>
        /// There are no pending property values here, so only the base implementation has anything
        /// to release.
        /// </summary>
        public override void VCL_DestroyIntStorage()
        {
            base.VCL_DestroyIntStorage();
        }
        /// <summary>
        /// A no-op while m_InUpdate is non-zero; otherwise it opens the native object again and
        /// replaces all three pins, then, unless called from AddRange, runs VCL_DestroyIntStorage.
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
        /// The native library must be loaded before OpenVcl creates a "TSLHaar" object; pins are
        /// created and registered before the base initialization, which is passed Opened = true.
        /// </summary>
        protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
        {
            Ixvotix.SignalLab.Native.TSLHaar._LoadVCLLibrary_();
            // The last argument is false only outside design mode while m_InUpdate is non-zero.
            if (Opened == false)
                base.OpenVcl("TSLHaar", FormInitSection, !((m_FromDesignMode == false) && (m_InUpdate != 0)));
            this.__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
            OpenWire.Proxy.Pin.OWPinRegister( this.InputPin );
            this.__m_VCL_DetailOutputPin = new OpenWire.Proxy.SourcePin( this, "DetailOutputPin" );
            OpenWire.Proxy.Pin.OWPinRegister( this.DetailOutputPin );
            this.__m_VCL_CoarseOutputPin = new OpenWire.Proxy.SourcePin( this, "CoarseOutputPin" );
            OpenWire.Proxy.Pin.OWPinRegister( this.CoarseOutputPin );
            base._VCL_InitializeDefaults(FormInitSection, true );
        }

		/// <summary>
		/// Initialization runs with Opened = true, so no OpenVcl call is made here.
		/// </summary>
		public Haar(IComponent root, bool FormInitSection, bool Opened)
			: base(root, FormInitSection, false)
		{
            // If initialization throws, ok__ stays false and the base part is disposed before the
            // exception leaves the constructor.
            bool ok__ = false;
			try
			{
				// m_InUpdate is raised so MakeVCLInstance does nothing during construction.
				m_InUpdate = m_InUpdate + 1;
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
		/// Opens a new native object, using root != null as the form-init flag.
		/// </summary>
		public Haar(IComponent root, bool FormInitSection)
			: base(root, FormInitSection, false)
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
		/// Leaves m_InUpdate alone and passes FormInitSection through, so OpenVcl gets true as its
		/// last argument unless m_InUpdate is already non-zero outside design mode.
		/// </summary>
		public Haar(bool FormInitSection) : base(FormInitSection)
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
		/// As the root constructor, with container != null as the form-init flag.
		/// </summary>
		public Haar(IContainer container) : base(container)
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

		public Haar(IComponent root) : base(root)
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
		/// Creates the pins without opening a native object, since initialization is passed Opened
		/// = true.
		/// </summary>
		public Haar(int id)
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
		public Haar() : base(100)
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
		/// Skipped once m_IsDisposed is set; each pin is removed from the OpenWire registry before
		/// it is disposed.
		/// </summary>
		private void DestroyComponents()
        {
			if(!m_IsDisposed)
			{
                OpenWire.Proxy.Pin.OWPinDeleted( this.InputPin );
                OpenWire.Proxy.Pin.OWPinDeleted( this.DetailOutputPin );
                OpenWire.Proxy.Pin.OWPinDeleted( this.CoarseOutputPin );
                if (this.__m_VCL_InputPin as IDisposable != null)
					((IDisposable) this.__m_VCL_InputPin).Dispose();
                if (this.__m_VCL_DetailOutputPin as IDisposable != null)
					((IDisposable) this.__m_VCL_DetailOutputPin).Dispose();
                if (this.__m_VCL_CoarseOutputPin as IDisposable != null)
					((IDisposable) this.__m_VCL_CoarseOutputPin).Dispose();
			}
		}

		/// <summary>
		/// base.Dispose(true) sits in finally, so the base cleanup still runs if removing or
		/// disposing a pin throws.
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
