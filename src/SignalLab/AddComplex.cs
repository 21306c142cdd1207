/*
 * Wraps a native component that adds several complex input signals together, and exposes its list
 * of input pins to the .NET designer and to OpenWire. Every constructor goes through
 * _VCL_InitializeDefaults. That method loads the native library and opens the native instance
 * unless told it is already open. It then creates and registers the InputPins list and hands on to
 * the base class with Opened set. m_InUpdate is raised around constructor initialization, so
 * MakeVCLInstance does nothing until the count is back at zero. Pin registration and deletion are
 * paired in _VCL_RegisterPins, _VCL_UnRegisterPins and disposal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Vcl;
using Ixvotix.SignalLab.Native;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
	[ToolboxBitmap( typeof(AddComplex) )]
    [ToolboxItem(true)]
	[Description("Combines multiple input signals by performing Add operation over complex data.")]
	[Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
	[TypeConverter(typeof(Vcl.VCLComponentConverter))]
	public class AddComplex : ComplexMultiInput
	{
		/// <summary>
		/// Owner of the input pin list. It is replaced by _VCL_InitializeDefaults and by the
		/// InputPins setter, and disposed in DisposeManaged.
		/// </summary>
		OpenWire.Proxy.PinListOwner __m_VCL_InputPins;

        [Category("OpenWire")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Description("The Input Pins for the addition.")]
		public OpenWire.Proxy.PinListOwner InputPins
        {
			get
            {
				return this.__m_VCL_InputPins;
            }
			set
            {
				// The assigned list is not stored as given: it is wrapped in a new owner bound to
				// this component under the name "InputPins" and then registered with OpenWire.
				this.__m_VCL_InputPins = new OpenWire.Proxy.PinListOwner( this, "InputPins", value);
				OpenWire.Proxy.Pin.OWPinRegister( InputPins);
            }
        }

		


        #region .Net Component Standard Constructors

         public override void _VCL_RegisterPins()
         {
	         // This class's pins are registered before the base class registers its own, and
	         // _VCL_UnRegisterPins deletes them in the same order.
	         OpenWire.Proxy.Pin.OWPinRegister( InputPins);
	         base._VCL_RegisterPins();
         }

         public override void _VCL_UnRegisterPins()
         {
	         OpenWire.Proxy.Pin.OWPinDeleted( InputPins);
	         base._VCL_UnRegisterPins();
         }

#region _VCL_INIT
         public override void VCL_DestroyIntStorage()
		{

         	base.VCL_DestroyIntStorage();
		}

		public override void MakeVCLInstance( bool FromAddRange)
        {
        	// While a constructor is still running, m_InUpdate is above zero and creation is left
        	// to that constructor.
        	if( m_InUpdate != 0 )
        		return;

         	_VCL_InitializeDefaults( false, false);
			// Internal storage is kept when called from an add-range operation and discarded
			// otherwise.
			if( ! FromAddRange )
	         	VCL_DestroyIntStorage();
        }
#endregion // _VCL_INIT

         
        protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
        {
					TSLAddComplex._LoadVCLLibrary_();

            // The last argument works out to m_FromDesignMode || m_InUpdate == 0. For example, a
            // constructor outside design mode has raised m_InUpdate to 1, so the argument is
            // false.
            if( !Opened )
                OpenVcl( "TSLAddComplex", FormInitSection, ! ( ! m_FromDesignMode && m_InUpdate != 0));

			// A new pin list owner is created and registered on every initialization.
			__m_VCL_InputPins = new OpenWire.Proxy.PinListOwner( this, "InputPins");
			OpenWire.Proxy.Pin.OWPinRegister( InputPins);
			// Opened is passed as true because the native instance was either opened just above or
			// was already open.
			base._VCL_InitializeDefaults( FormInitSection, true);
        }

        public AddComplex(System.ComponentModel.IComponent root, bool FormInitSection, bool Opened) : base( root, FormInitSection, false)
        {
            bool notDone = true;
        	// Raised so MakeVCLInstance returns early during construction, and lowered only after
        	// initialization has completed.
        	m_InUpdate++;

            try
            {
	            // Opened is true here, so OpenVcl is skipped, and the form-init flag comes from
	            // whether a root was given.
	            _VCL_InitializeDefaults(root != null, true);
				m_InUpdate--;
                notDone = false;
            }
            finally
            {
                // If initialization throws, the partly built component is disposed before the
                // exception leaves the constructor.
                if (notDone)
                    Dispose(true);
            }
        }

        public AddComplex(System.ComponentModel.IComponent root, bool FormInitSection) : base( root, FormInitSection, false)
        {
            bool notDone = true;
        	m_InUpdate++;

            try
            {
	            _VCL_InitializeDefaults(root != null, false);
				m_InUpdate--;
                notDone = false;
            }
            finally
            {
                if (notDone)
                    Dispose(true);
            }
        }

        public AddComplex(bool FormInitSection) : base( FormInitSection)
        {
            bool notDone = true;
            try
            {
	            _VCL_InitializeDefaults(FormInitSection, false);
                notDone = false;
            }
            finally
            {
                if (notDone)
                    Dispose(true);
            }
        }

        public AddComplex(System.ComponentModel.IContainer container) : base( container)
        {
            bool notDone = true;
        	m_InUpdate++;

            try
            {
	            _VCL_InitializeDefaults(container != null, false);
				m_InUpdate--;
                notDone = false;
            }
            finally
            {
                if (notDone)
                    Dispose(true);
            }
        }

        public AddComplex(System.ComponentModel.IComponent root) : base( root)
        {
            bool notDone = true;
        	m_InUpdate++;

            try
            {
	            _VCL_InitializeDefaults(root != null, false);
				m_InUpdate--;
                notDone = false;
            }
            finally
            {
                if (notDone)
                    Dispose(true);
            }
        }

        /// <summary>
        /// With base(100) and Opened set to true, this constructor does not open a native instance
        /// itself.
        /// </summary>
        public AddComplex(int Unused) : base( 100)
        {
            bool notDone = true;
            try
            {
	            _VCL_InitializeDefaults(false, true);
                notDone = false;
            }
            finally
            {
                if (notDone)
                    Dispose(true);
            }
        }

        public AddComplex() : base( 100)
        {
            bool notDone = true;
            try
            {
	            _VCL_InitializeDefaults(false, false);
                notDone = false;
            }
            finally
            {
                if (notDone)
                    Dispose(true);
            }
        }

        #endregion // .Net Component Standard Constructors

        private void DisposeManaged()
        {
        	// Returns at once when the component is already marked as disposed.
        	if( m_IsDisposed )
        		return;

			OpenWire.Proxy.Pin.OWPinDeleted( InputPins);
			IDisposable _Disposable = __m_VCL_InputPins;
			if ( _Disposable != null )
				_Disposable.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                try
                {
                    DisposeManaged();
                }
                finally
                {
                    // Placed in a finally block so base disposal runs even if releasing the pins
                    // throws.
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
		



	}
}
