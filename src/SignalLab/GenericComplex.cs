/*
 * Defines GenericComplex, a BasicStartGenericComplex component that links its ProcessData event to
 * the native "OnProcessData" slot of a "TSLGenericVCComplex" object through a dispatch object.
 * _VCL_InitializeDefaults loads the library, opens the object and lets the base finish. Only after
 * that does it create the dispatch. The event accessors, VCL_PopulateFromStorage and __Destroy all
 * call that dispatch with the component's own handle. Each change to the subscriber list hands the
 * whole combined delegate to the dispatch, and VCL_PopulateFromStorage checks it again against the
 * handle. SendData passes a ComplexBuffer to TSLGenericComplex.SendData with the same handle.
 */
using System;

namespace Ixvotix.SignalLab
{
    /// <summary>User defined filter for Binary data.
    /// <p>
    /// In addition to the UI user can write a source code for a specific Complex filter. 
    /// Since different users could have sligtly different requirements the GenericComplex export the building 
    /// blocks which are used by the rest of the SignalLab components, so the user can freely combine the same building blocks.
    /// </p>
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.TypeConverterAttribute( typeof(Vcl.VCLComponentConverter))]
    [System.Drawing.ToolboxBitmap( typeof( Ixvotix.SignalLab.GenericComplex ) )]
    [System.ComponentModel.Description("User defined filter for Binary data.")]
    public class GenericComplex : Ixvotix.SignalLab.BasicStartGenericComplex
    {
        #region VCL
        protected void _VCL_InitializeDefaults( bool FormInitSection )
        {
            Ixvotix.SignalLab.Native.TSLGenericComplex._LoadVCLLibrary_() ;
            // There is no Opened flag here: OpenVcl is called on every initialization, and its
            // third argument does not consider design mode.
            base.OpenVcl( "TSLGenericVCComplex", FormInitSection, m_InUpdate == 0 ); 
            base._VCL_InitializeDefaults( FormInitSection, true ); 
            // Created last, after the base defaults; the event accessors and __Destroy dereference
            // this field, so they rely on this step having run.
            __m_VCL_ProcessDataDispatch = new Ixvotix.SignalLab.Native.SLGenericComplex._ProcessDataEvent_();
        }
        public override void VCL_PopulateFromStorage()
        {
            // A zero handle means there is no object to check against, so the reference check is
            // skipped while the base still populates.
            if( this.Get_Own_Handle() != 0 )
            {
                __m_VCL_ProcessDataDispatch.CheckReff( this.Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
            }
            base.VCL_PopulateFromStorage(); 
        }

        public GenericComplex( bool FormInitSection ) : 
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
        public GenericComplex( System.ComponentModel.IContainer container ) : 
            base( container )
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                // Only this constructor raises m_InUpdate, so only here is OpenVcl's third
                // argument sure to be false; the other constructors use whatever count the base
                // left.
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
        public GenericComplex ( System.ComponentModel.IComponent root ) :  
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
        public GenericComplex ( ) : 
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
        /// <summary>
        /// Clears the OnProcessData reference held for this handle; the Dispose override runs it
        /// before base.Dispose(true).
        /// </summary>
        private void __Destroy ( )
        {
            __m_VCL_ProcessDataDispatch.ClearReff( this.Get_Own_Handle(), "OnProcessData" );
        }


        /// <summary>Occurs when a data buffer is received.
        /// <p>
        /// Use OnProcessData to receive ComplexBuffers from the dataflow.
        /// </p>
        /// </summary>
        [System.ComponentModel.Description("Occurs when a data buffer is received.")]
        public event Ixvotix.SignalLab.ComplexProcessDataEvent ProcessData
        {
            add
            {
                // The combined multicast delegate, not just value, goes to AddReff, so each call
                // receives the full current subscriber list.
                __m_VCL_ProcessData = (Ixvotix.SignalLab.ComplexProcessDataEvent)System.Delegate.Combine( __m_VCL_ProcessData, value);
				__m_VCL_ProcessDataDispatch.AddReff( this.Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData ); 
            }
            remove
            {
                // Removing the last handler leaves null, and that null is what RemoveReff
                // receives.
                __m_VCL_ProcessData = (Ixvotix.SignalLab.ComplexProcessDataEvent)System.Delegate.Remove( __m_VCL_ProcessData, value );
				__m_VCL_ProcessDataDispatch.RemoveReff( this.Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
            }
        }  
        /// <summary>
        /// Managed subscriber list; VCL_PopulateFromStorage passes it to CheckReff so the dispatch
        /// can be compared with the current handlers.
        /// </summary>
        private ComplexProcessDataEvent __m_VCL_ProcessData;
        private Ixvotix.SignalLab.Native.SLGenericComplex._ProcessDataEvent_ __m_VCL_ProcessDataDispatch;


        /// <summary>
        /// Forwards OutBuffer with this component's handle to the native SendData; nothing is
        /// checked here, so a null buffer or a zero handle is passed on unchanged.
        /// </summary>
        public void SendData
            ( 
                Ixvotix.SignalLab.ComplexBuffer    OutBuffer
            ) 
        {
            Ixvotix.SignalLab.Native.TSLGenericComplex.SendData
                ( 
                    this.Get_Own_Handle(), 
                    OutBuffer    
                ); 
        }

        #region VCL
        /// <summary>
        /// With A_Disposing true, the OnProcessData reference is cleared first and the finally
        /// block still disposes the base if that throws; with false, only the base is disposed.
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
