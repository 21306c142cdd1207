/*
 * Defines GenericInt, a BasicStartGenericInt component that forwards subscriptions of its
 * ProcessData event to the "OnProcessData" slot of a native "TSLGenericVCInteger" object.
 * Initialization loads the TSLGenericInt library, opens the object and completes the base
 * defaults. It then creates the dispatch that the event accessors, VCL_PopulateFromStorage and
 * __Destroy call with the component's handle. SendData pushes an IntegerBuffer through
 * TSLGenericInt.SendData using that handle. Dispose clears the native OnProcessData reference
 * before the base is released.
 */
using System;

namespace Ixvotix.SignalLab
{
    /// <summary>User defined filter for Binary data.
    /// <p>
    /// In addition to the UI user can write a source code for a specific Integer filter. 
    /// Since different users could have sligtly different requirements the GenericInt export the building 
    /// blocks which are used by the rest of the SignalLab components, so the user can freely combine the same building blocks.
    /// </p>
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.TypeConverterAttribute( typeof(Vcl.VCLComponentConverter))]
    [System.Drawing.ToolboxBitmap( typeof( Ixvotix.SignalLab.GenericInt ) )]
    [System.ComponentModel.Description("User defined filter for Binary data.")]
    public class GenericInt : Ixvotix.SignalLab.BasicStartGenericInt
    {
        #region VCL
        protected void _VCL_InitializeDefaults( bool FormInitSection )
        {
            Ixvotix.SignalLab.Native.TSLGenericInt._LoadVCLLibrary_() ;
            // OpenVcl runs on every call, without an Opened flag; the third argument is true only
            // while no update is in progress.
            base.OpenVcl( "TSLGenericVCInteger", FormInitSection, m_InUpdate == 0 ); 
            base._VCL_InitializeDefaults( FormInitSection, true ); 
            // The dispatch is created only after the base defaults complete; subscribing to
            // ProcessData or disposing before this line would hit a null field.
            __m_VCL_ProcessDataDispatch = new Ixvotix.SignalLab.Native.SLGenericInt._ProcessDataEvent_();
        }
        public override void VCL_PopulateFromStorage()
        {
            // With a zero handle there is nothing to check, so only the base population runs.
            if( this.Get_Own_Handle() != 0 )
            {
                __m_VCL_ProcessDataDispatch.CheckReff( this.Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
            }
            base.VCL_PopulateFromStorage(); 
        }

        public GenericInt( bool FormInitSection ) : 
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
        public GenericInt( System.ComponentModel.IContainer container ) : 
            base( container )
        {
            bool AClassInitialized_VCL = false;
            try
            { 
                // Raising the count makes OpenVcl's third argument false during setup; the other
                // constructors in this class leave m_InUpdate as the base set it.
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
        /// Passes root != null as FormInitSection and does not change m_InUpdate.
        /// </summary>
        public GenericInt ( System.ComponentModel.IComponent root ) :  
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
        public GenericInt ( ) : 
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
        /// Clears the OnProcessData reference stored for this handle; called from Dispose before
        /// base.Dispose(true).
        /// </summary>
        private void __Destroy ( )
        {
            __m_VCL_ProcessDataDispatch.ClearReff( this.Get_Own_Handle(), "OnProcessData" );
        }


        /// <summary>Occurs when a data buffer is received.
        /// <p>
        /// Use OnProcessData to receive IntegerBuffers from the dataflow.
        /// </p>
        /// </summary>
        [System.ComponentModel.Description("Occurs when a data buffer is received.")]
        public event Ixvotix.SignalLab.IntegerProcessDataEvent ProcessData
        {
            add
            {
                // Sends the whole combined delegate to AddReff, so the dispatch is updated with
                // every current subscriber on each add.
                __m_VCL_ProcessData = (Ixvotix.SignalLab.IntegerProcessDataEvent)System.Delegate.Combine( __m_VCL_ProcessData, value);
				__m_VCL_ProcessDataDispatch.AddReff( this.Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData ); 
            }
            remove
            {
                // After the final handler is removed the delegate is null, and RemoveReff is
                // called with that null.
                __m_VCL_ProcessData = (Ixvotix.SignalLab.IntegerProcessDataEvent)System.Delegate.Remove( __m_VCL_ProcessData, value );
				__m_VCL_ProcessDataDispatch.RemoveReff( this.Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
            }
        }  
        /// <summary>
        /// Subscriber list kept on the managed side and passed to CheckReff by
        /// VCL_PopulateFromStorage.
        /// </summary>
        private IntegerProcessDataEvent __m_VCL_ProcessData;
        private Ixvotix.SignalLab.Native.SLGenericInt._ProcessDataEvent_ __m_VCL_ProcessDataDispatch;


        /// <summary>
        /// Passes OutBuffer and this component's handle straight to TSLGenericInt.SendData; no
        /// check is made on either.
        /// </summary>
        public void SendData
            ( 
                Ixvotix.SignalLab.IntegerBuffer    OutBuffer
            ) 
        {
            Ixvotix.SignalLab.Native.TSLGenericInt.SendData
                ( 
                    this.Get_Own_Handle(), 
                    OutBuffer    
                ); 
        }

        #region VCL
        /// <summary>
        /// With A_Disposing true, the reference is cleared first and the base is still disposed in
        /// finally if that throws; with false, __Destroy is skipped.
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
