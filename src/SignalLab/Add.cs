/*
 * Defines Add, a RealMultiInput component that uses the same native setup pattern as Abs and also
 * owns a PinListOwner named "InputPins". _VCL_InitializeDefaults loads the TSLAdd library and
 * opens "TSLAdd" unless Opened is true. It then creates and registers a fresh pin list and hands
 * over to the base. The list is registered again by the InputPins setter and by _VCL_RegisterPins,
 * and deleted by _VCL_UnRegisterPins. On disposal __Destroy deletes and disposes it. Constructors
 * that fail call base.Dispose directly, which bypasses this class's override and so skips
 * __Destroy.
 */
using System;

namespace Ixvotix.SignalLab
{
    /// <summary>Combines multiple input signals by performing Add operation over real data.
    /// <p>
    /// Combines multiple input signals by performing Add operation over real data.
    /// </p>
    /// <p>
    /// Combines multiple input signals by performing "Add" operation.
    /// </p>
    /// </summary>
    [System.ComponentModel.Description("Combines multiple input signals by performing Add operation over real data.")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.TypeConverterAttribute( typeof(Vcl.VCLComponentConverter))]
    [System.ComponentModel.Designer( typeof( Ixvotix.Design.SignalLab.LocalComponentDesigner ) )]
    [System.Drawing.ToolboxBitmap( typeof( Ixvotix.SignalLab.Add ) )]
    public class Add : Ixvotix.SignalLab.RealMultiInput
    {
        #region VCL
        /// <summary>
        /// Backing store for InputPins; replaced on each _VCL_InitializeDefaults call and by the
        /// setter, and read by pin registration and __Destroy.
        /// </summary>
        private OpenWire.Proxy.PinListOwner __m_VCL_InputPins;

        /// <summary>
        /// Hides the base InputPins; DesignerSerializationVisibility.Content makes the designer
        /// serialize the pins inside the list instead of the property value itself.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Content )]
        [System.ComponentModel.Browsable( true )] 
        [System.ComponentModel.Description("The Input Pins for the addition.")]
        [System.ComponentModel.Category("OpenWire")]
        public new OpenWire.Proxy.PinListOwner InputPins 
        {
            set
            {
                // Does not store value itself: builds a new PinListOwner bound to this component
                // from it, then registers that new list.
                __m_VCL_InputPins = new OpenWire.Proxy.PinListOwner( this, "InputPins", value );
                OpenWire.Proxy.Pin.OWPinRegister( InputPins );
            }
            get
            {
                return __m_VCL_InputPins;
            }
        }
        /// <summary>
        /// Registers this class's input pins before the base registers its own.
        /// </summary>
        public override void _VCL_RegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinRegister( InputPins );
            base._VCL_RegisterPins();
        }
        /// <summary>
        /// Deletes this class's input pins before the base unregisters its own, the same order used
        /// for registration.
        /// </summary>
        public override void _VCL_UnRegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinDeleted( InputPins );
            base._VCL_UnRegisterPins();
        }
        public override void VCL_DestroyIntStorage()
        {
            base.VCL_DestroyIntStorage();
        }
        public override void MakeVCLInstance( bool FromAddRange )
        {
            // Does nothing while an update is in progress; otherwise the rebuild also creates and
            // registers a fresh InputPins list.
            if( m_InUpdate == 0 )
            {
                _VCL_InitializeDefaults( false, false );
                if( !FromAddRange )
                    VCL_DestroyIntStorage();
            }
        }
        protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
        {
            Ixvotix.SignalLab.Native.TSLAdd._LoadVCLLibrary_() ;
            if( !Opened )
                base.OpenVcl( "TSLAdd", FormInitSection, m_FromDesignMode || m_InUpdate == 0 ); 
            // Created and registered before base._VCL_InitializeDefaults runs, so the list exists
            // while the base finishes its defaults.
            __m_VCL_InputPins = new OpenWire.Proxy.PinListOwner( this, "InputPins" );
            OpenWire.Proxy.Pin.OWPinRegister( InputPins );
            base._VCL_InitializeDefaults( FormInitSection, true );
        }
        /// <summary>
        /// Opened true means OpenVcl is not called here, and the form-init flag comes from root !=
        /// null.
        /// </summary>
        public Add (System.ComponentModel.IComponent root, bool FormInitSection, bool Opened) :  
            base(root, FormInitSection, false)
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                // Raising the count makes OpenVcl's third argument false outside design mode and
                // makes MakeVCLInstance do nothing during setup.
                ++m_InUpdate;
                _VCL_InitializeDefaults( (root != null), true);
                --m_InUpdate;
                AClassInitialized_VCL = true;
            }
            finally
            { 
                // Runs only when initialization threw; base.Dispose is called directly, so this
                // class's Dispose override and its __Destroy step are not run.
                if( !AClassInitialized_VCL )
                    base.Dispose( true );
            }
        }
        public Add (System.ComponentModel.IComponent root, bool FormInitSection) :  
            base(root, FormInitSection, false)
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                ++m_InUpdate;
                _VCL_InitializeDefaults( (root != null), false);
                --m_InUpdate;
                AClassInitialized_VCL = true;
            }
            finally
            { 
                if( !AClassInitialized_VCL )
                    base.Dispose( true );
            }
        }
        /// <summary>
        /// Does not raise m_InUpdate, so OpenVcl's third argument depends on the count left by the
        /// base constructor.
        /// </summary>
        public Add( bool FormInitSection ) : 
            base( FormInitSection )
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                _VCL_InitializeDefaults( FormInitSection, false );
                AClassInitialized_VCL = true;
            }
            finally
            { 
                if( !AClassInitialized_VCL )
                    base.Dispose( true );
            }
        }
        public Add( System.ComponentModel.IContainer container ) : 
            base( container )
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                ++m_InUpdate;
                _VCL_InitializeDefaults( (container != null), false );
                --m_InUpdate;
                AClassInitialized_VCL = true;
            }
            finally
            { 
                if( !AClassInitialized_VCL )
                    base.Dispose( true );
            }
        }
        public Add ( System.ComponentModel.IComponent root ) :  
            base( root )
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                ++m_InUpdate;
                _VCL_InitializeDefaults( (root != null), false );
                --m_InUpdate;
                AClassInitialized_VCL = true;
            }
            finally
            { 
                if( !AClassInitialized_VCL )
                    base.Dispose( true );
            }
        }
        /// <summary>
        /// The int argument is never read; Opened true skips OpenVcl, while the parameterless
        /// constructor below opens "TSLAdd".
        /// </summary>
        public Add (int Unused) : base(100)
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                _VCL_InitializeDefaults( false, true); 
                AClassInitialized_VCL = true;
            }
            finally
            { 
                if( !AClassInitialized_VCL )
                    base.Dispose( true );
            }
        }
        public Add ( ) : base(100)
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                _VCL_InitializeDefaults( false, false ); 
                AClassInitialized_VCL = true;
            }
            finally
            { 
                if( !AClassInitialized_VCL )
                    base.Dispose( true );
            }
        }
        #endregion VCL
        /// <summary>
        /// Releases the pin list: returns at once if the component is already disposed, otherwise
        /// reports the pins deleted and then disposes the list.
        /// </summary>
        private void __Destroy ( )
        {
            if( m_IsDisposed )
                return;
            OpenWire.Proxy.Pin.OWPinDeleted( InputPins );
            System.IDisposable Temp;
            // Disposal through IDisposable happens only when InputPins is not null.
            if( ( Temp = InputPins ) != null)
                Temp.Dispose();
        }

        #region VCL
        /// <summary>
        /// With A_Disposing true, __Destroy runs first and the finally block still disposes the
        /// base if it throws; with false, the base is disposed without touching the pin list.
        /// </summary>
        protected override void Dispose( bool A_Disposing ) 
        {   
            if( A_Disposing )
            {
                try
                {
                    __Destroy();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
                base.Dispose( false ); 
        }   
        #endregion VCL
	} 
}
