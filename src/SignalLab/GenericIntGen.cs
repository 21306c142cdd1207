/*
 * Defines GenericIntGen, a CommonIntGen component whose Generate event is connected to the
 * "OnGenerate" slot of a native "TSLGenericVCIntegerGen" object. _VCL_InitializeDefaults loads the
 * TSLGenericIntGen library, opens the object and runs the base defaults. It then creates the
 * dispatch object. Adding or removing a Generate handler passes the full combined delegate and the
 * component's handle to that dispatch. VCL_PopulateFromStorage checks the reference again, and
 * disposal clears it before the base releases the component.
 */
using System;

namespace Ixvotix.SignalLab
{
    /// <summary>User defined generator for Integer data.
    /// <p>
    /// In addition to the UI user can write a source code for a specific Integer source. 
    /// Since different users could have sligtly different requirements the GenericInt export the building 
    /// blocks which are used by the rest of the SignalLab components, so the user can freely combine the same building blocks.
    /// </p>
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.TypeConverterAttribute( typeof(Vcl.VCLComponentConverter))]
    [System.Drawing.ToolboxBitmap( typeof( Ixvotix.SignalLab.GenericIntGen ) )]
    [System.ComponentModel.Description("User defined generator for Integer data.")]
    public class GenericIntGen : Ixvotix.SignalLab.CommonIntGen
    {
        #region VCL
        protected void _VCL_InitializeDefaults( bool FormInitSection )
        {
            Ixvotix.SignalLab.Native.TSLGenericIntGen._LoadVCLLibrary_() ;
            // Always opens the object, with no Opened check; the third argument is m_InUpdate == 0
            // and takes no account of design mode.
            base.OpenVcl( "TSLGenericVCIntegerGen", FormInitSection, m_InUpdate == 0 ); 
            base._VCL_InitializeDefaults( FormInitSection, true ); 
            // Assigned after the base defaults; the Generate accessors and __Destroy depend on
            // this field being set.
            __m_VCL_GenerateDispatch = new Ixvotix.SignalLab.Native.SLGenericIntGen._GenerateEvent_();
        }
        public override void VCL_PopulateFromStorage()
        {
            // The reference check needs a nonzero handle; when it is zero only the base population
            // runs.
            if( this.Get_Own_Handle() != 0 )
            {
                __m_VCL_GenerateDispatch.CheckReff( this.Get_Own_Handle(), "OnGenerate", __m_VCL_Generate );
            }
            base.VCL_PopulateFromStorage(); 
        }

        public GenericIntGen( bool FormInitSection ) : 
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
        public GenericIntGen( System.ComponentModel.IContainer container ) : 
            base( container )
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                // Only this constructor raises m_InUpdate around setup, making OpenVcl's third
                // argument false here.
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
        /// Leaves m_InUpdate as the base constructor set it and uses root != null as
        /// FormInitSection.
        /// </summary>
        public GenericIntGen ( System.ComponentModel.IComponent root ) :  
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
        public GenericIntGen ( ) : 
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
            // Drops the OnGenerate reference for this handle; Dispose calls it before
            // base.Dispose(true).
            __m_VCL_GenerateDispatch.ClearReff( this.Get_Own_Handle(), "OnGenerate" );
        }


        /// <summary>Occurs when a new buffer of data is generated.
        /// <p>
        /// Use Generate to generate new data and dispatch it to direct connections.
        /// </p>
        /// </summary>
        [System.ComponentModel.Description("Occurs when a new buffer of data is generated.")]
        public event Ixvotix.SignalLab.IntegerGenerateEvent Generate
        {
            add
            {
                // AddReff is given the combined delegate, not only value, so each call carries
                // every current subscriber.
                __m_VCL_Generate = (Ixvotix.SignalLab.IntegerGenerateEvent)System.Delegate.Combine( __m_VCL_Generate, value);
				__m_VCL_GenerateDispatch.AddReff( this.Get_Own_Handle(), "OnGenerate", __m_VCL_Generate ); 
            }
            remove
            {
                // When the last handler goes, the delegate becomes null and RemoveReff is called
                // with null.
                __m_VCL_Generate = (Ixvotix.SignalLab.IntegerGenerateEvent)System.Delegate.Remove( __m_VCL_Generate, value );
				__m_VCL_GenerateDispatch.RemoveReff( this.Get_Own_Handle(), "OnGenerate", __m_VCL_Generate );
            }
        }  
        /// <summary>
        /// Managed subscriber list, passed again to CheckReff by VCL_PopulateFromStorage.
        /// </summary>
        private IntegerGenerateEvent __m_VCL_Generate;
        private Ixvotix.SignalLab.Native.SLGenericIntGen._GenerateEvent_ __m_VCL_GenerateDispatch;

        #region VCL
        /// <summary>
        /// With A_Disposing true, __Destroy runs in try and the base is disposed in finally even if
        /// it throws; with false, the OnGenerate reference is not cleared here.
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
