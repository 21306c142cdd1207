/*
 * Defines Abs, a CommonRealFilter component whose setup runs through the native TSLAbs library and
 * the base class's OpenVcl and _VCL_InitializeDefaults. Every constructor calls
 * _VCL_InitializeDefaults. That method loads the native library, opens the "TSLAbs" object unless
 * told it is already open, and then lets the base finish its defaults. Constructors that take a
 * root or container raise m_InUpdate around that call. Each constructor disposes the half-built
 * object if initialization throws. MakeVCLInstance repeats the same setup later, but only while no
 * update is in progress.
 */
namespace Ixvotix.SignalLab
{
    /// <summary>Converts the values of the buffers to absolute values.
    /// <p>
    /// The converted values are sent to the end of the pipeline.
    /// </p>
    /// </summary>
    [System.ComponentModel.Description("Converts the values of the buffers to absolute values.")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.TypeConverterAttribute( typeof(Vcl.VCLComponentConverter))]
    [System.ComponentModel.Designer( typeof( Ixvotix.Design.SignalLab.LocalComponentDesigner ) )]
    [System.Drawing.ToolboxBitmap( typeof( Ixvotix.SignalLab.Abs ) )]
    public class Abs : Ixvotix.SignalLab.CommonRealFilter
    {
        #region VCL
        /// <summary>
        /// Only forwards to the base teardown; MakeVCLInstance calls it after rebuilding defaults
        /// when FromAddRange is false.
        /// </summary>
        public override void VCL_DestroyIntStorage()
        {
            base.VCL_DestroyIntStorage();
        }
        public override void MakeVCLInstance( bool FromAddRange )
        {
            // Does nothing while m_InUpdate is nonzero, as inside the constructors below that
            // raise it.
            if( m_InUpdate == 0 )
            {
                // Passes Opened as false, so OpenVcl is called again for "TSLAbs"; the internal
                // storage is then destroyed only when FromAddRange is false.
                _VCL_InitializeDefaults( false, false );
                if( !FromAddRange )
                    VCL_DestroyIntStorage();
            }
        }
        protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
        {
            // Loaded on every path, including when Opened is true and OpenVcl is skipped.
            Ixvotix.SignalLab.Native.TSLAbs._LoadVCLLibrary_() ;
            // OpenVcl's third argument is true in design mode or when no update is in progress, so
            // constructors that raise m_InUpdate pass false outside design mode.
            if( !Opened )
                base.OpenVcl( "TSLAbs", FormInitSection, m_FromDesignMode || m_InUpdate == 0 ); 
            // Always passes Opened as true, since either OpenVcl was just called above or the
            // caller reported the object as open.
            base._VCL_InitializeDefaults( FormInitSection, true );
        }
        /// <summary>
        /// Calls _VCL_InitializeDefaults with Opened true, so OpenVcl is not called on this path;
        /// root != null, not FormInitSection, becomes the form-init flag for the defaults.
        /// </summary>
        public Abs (System.ComponentModel.IComponent root, bool FormInitSection, bool Opened) :  
            base(root, FormInitSection, false)
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                // After the increment m_InUpdate == 0 is false, so OpenVcl gets false outside
                // design mode and any MakeVCLInstance call during setup does nothing.
                ++m_InUpdate;
                _VCL_InitializeDefaults( (root != null), true);
                --m_InUpdate;
                AClassInitialized_VCL = true;
            }
            finally
            { 
                // The flag is still false only when initialization threw; the partly built
                // component is disposed and the exception keeps propagating.
                if( !AClassInitialized_VCL )
                    Dispose( true );
            }
        }
        public Abs (System.ComponentModel.IComponent root, bool FormInitSection) :  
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
                    Dispose( true );
            }
        }
        /// <summary>
        /// Leaves m_InUpdate untouched, so OpenVcl's third argument depends on the count the base
        /// constructor left.
        /// </summary>
        public Abs( bool FormInitSection ) : 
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
                    Dispose( true );
            }
        }
        public Abs( System.ComponentModel.IContainer container ) : 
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
                    Dispose( true );
            }
        }
        public Abs ( System.ComponentModel.IComponent root ) :  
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
                    Dispose( true );
            }
        }
        /// <summary>
        /// The int argument is never read; base(100) is used, and Opened true skips OpenVcl, unlike
        /// the parameterless constructor below, which opens "TSLAbs".
        /// </summary>
        public Abs (int Unused) : base(100)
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
                    Dispose( true );
            }
        }
        public Abs ( ) : base(100)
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
                    Dispose( true );
            }
        }
        #endregion VCL
	} 
}
