/*
 * Defines GenericComplexGen, a CommonComplexGen component whose Generate event is connected to the
 * native "OnGenerate" slot of a "TSLGenericVCComplexGen" object. Setup loads the
 * TSLGenericComplexGen library, opens the object, runs the base defaults and finally creates the
 * dispatch object. The event accessors, VCL_PopulateFromStorage and __Destroy all reach the native
 * side through that dispatch. They use the component's handle together with the whole current
 * Generate delegate. Disposal clears the OnGenerate reference before the base releases the
 * component.
 */
using System;

namespace Ixvotix.SignalLab
{
    /// <summary>User defined generator for Complex data.
    /// <p>
    /// In addition to the UI user can write a source code for a specific Complex filter. 
    /// Since different users could have sligtly different requirements the GenericComplex export the building 
    /// blocks which are used by the rest of the SignalLab components, so the user can freely combine the same building blocks.
    /// </p>
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.TypeConverterAttribute( typeof(Vcl.VCLComponentConverter))]
    [System.Drawing.ToolboxBitmap( typeof( Ixvotix.SignalLab.GenericComplexGen ) )]
    [System.ComponentModel.Description("User defined generator for Complex data.")]
    public class GenericComplexGen : Ixvotix.SignalLab.CommonComplexGen
    {
        #region VCL
        protected void _VCL_InitializeDefaults( bool FormInitSection )
        {
            Ixvotix.SignalLab.Native.TSLGenericComplexGen._LoadVCLLibrary_() ;
            // Called on every initialization with no Opened check; its third argument is only
            // m_InUpdate == 0, regardless of design mode.
            base.OpenVcl( "TSLGenericVCComplexGen", FormInitSection, m_InUpdate == 0 ); 
            base._VCL_InitializeDefaults( FormInitSection, true ); 
            // Must be assigned before any Generate subscription or disposal, since those paths
            // dereference it; every constructor reaches this line unless initialization throws
            // first.
            __m_VCL_GenerateDispatch = new Ixvotix.SignalLab.Native.SLGenericComplexGen._GenerateEvent_();
        }
        public override void VCL_PopulateFromStorage()
        {
            // Skips CheckReff when the handle is zero, but the base population still runs.
            if( this.Get_Own_Handle() != 0 )
            {
                __m_VCL_GenerateDispatch.CheckReff( this.Get_Own_Handle(), "OnGenerate", __m_VCL_Generate );
            }
            base.VCL_PopulateFromStorage(); 
        }

        public GenericComplexGen( bool FormInitSection ) : 
            base( FormInitSection )
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                _VCL_InitializeDefaults( FormInitSection );
                AClassInitialized_VCL = true;
            }
            finally
            { 
                if( !AClassInitialized_VCL )
                    base.Dispose( true );
            }
        }
        public GenericComplexGen( System.ComponentModel.IContainer container ) : 
            base( container )
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                // Unlike the other constructors here, this one raises m_InUpdate, making OpenVcl's
                // third argument false for the duration of setup.
                ++m_InUpdate;
                _VCL_InitializeDefaults( (container != null) );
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
        /// No m_InUpdate change here, so OpenVcl's third argument reflects the count left by the
        /// base constructor.
        /// </summary>
        public GenericComplexGen ( System.ComponentModel.IComponent root ) :  
            base( root )
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                _VCL_InitializeDefaults( (root != null) );
                AClassInitialized_VCL = true;
            }
            finally
            { 
                if( !AClassInitialized_VCL )
                    base.Dispose( true );
            }
        }
        public GenericComplexGen ( ) : 
            base()
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                _VCL_InitializeDefaults( false ); 
                AClassInitialized_VCL = true;
            }
            finally
            { 
                if( !AClassInitialized_VCL )
                    base.Dispose( true );
            }
        }
        #endregion VCL
        private void __Destroy ( )
        {
            // Removes the OnGenerate reference for this handle; the Dispose override calls it
            // before base.Dispose(true).
            __m_VCL_GenerateDispatch.ClearReff( this.Get_Own_Handle(), "OnGenerate" );
        }


        /// <summary>Occurs when a new buffer of data is generated.
        /// <p>
        /// Use Generate to generate new data and dispatch it to direct connections.
        /// </p>
        /// </summary>
        [System.ComponentModel.Description("Occurs when a new buffer of data is generated.")]
        public event Ixvotix.SignalLab.ComplexGenerateEvent Generate
        {
            add
            {
                // AddReff receives the combined delegate, so the dispatch always holds the
                // complete subscriber list rather than the single handler just added.
                __m_VCL_Generate = (Ixvotix.SignalLab.ComplexGenerateEvent)System.Delegate.Combine( __m_VCL_Generate, value);
				__m_VCL_GenerateDispatch.AddReff( this.Get_Own_Handle(), "OnGenerate", __m_VCL_Generate ); 
            }
            remove
            {
                // Once the last handler is removed, Delegate.Remove returns null and RemoveReff
                // gets that null together with the handle.
                __m_VCL_Generate = (Ixvotix.SignalLab.ComplexGenerateEvent)System.Delegate.Remove( __m_VCL_Generate, value );
				__m_VCL_GenerateDispatch.RemoveReff( this.Get_Own_Handle(), "OnGenerate", __m_VCL_Generate );
            }
        }  
        /// <summary>
        /// Managed copy of the subscribers, passed again to CheckReff when VCL_PopulateFromStorage
        /// runs.
        /// </summary>
        private ComplexGenerateEvent __m_VCL_Generate;
        private Ixvotix.SignalLab.Native.SLGenericComplexGen._GenerateEvent_ __m_VCL_GenerateDispatch;

        #region VCL
        /// <summary>
        /// With A_Disposing true, __Destroy runs inside try and the base is disposed in finally
        /// even if clearing the reference throws; with false, the base is disposed directly.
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
