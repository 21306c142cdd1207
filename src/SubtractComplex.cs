/*
 * Wraps a native TSLSubtractComplex component as a .NET component with two sink pins,
 * PositiveInputPin and NegativeInputPin, on top of the ComplexMultiInput base. Every constructor
 * funnels into _VCL_InitializeDefaults, which loads the native library, opens the native instance
 * unless told it is already open, creates and registers both pins, and then hands on to the base.
 * Registering pins, unregistering them and disposing each handle these two pins first and then
 * defer to the base class.
 */
namespace Ixvotix
{
  namespace SignalLab
  {
    [System.ComponentModel.Description("Combines two input complex signals by performing Subtract operation.")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(SubtractComplex))]
    [System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
    [System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLComponentConverter))]
    public class SubtractComplex : Ixvotix.SignalLab.ComplexMultiInput
    {

      private OpenWire.Proxy.SinkPin __m_VCL_PositiveInputPin;
      [System.ComponentModel.Category("OpenWire")]
      [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
      [System.ComponentModel.Description("The positive input pin for the subtraction.")]
      [System.ComponentModel.Browsable(true)]
      public OpenWire.Proxy.SinkPin PositiveInputPin
      {
        get
        {
          return __m_VCL_PositiveInputPin;
        }
        set
        {
          // The setter does not store the assigned value directly: it builds a new SinkPin from it
          // and registers that pin at once.
          __m_VCL_PositiveInputPin	=	new OpenWire.Proxy.SinkPin(this, "PositiveInputPin", value);
          __m_VCL_PositiveInputPin.OWPinRegister();
        }
      }
      private OpenWire.Proxy.SinkPin __m_VCL_NegativeInputPin;
      [System.ComponentModel.Category("OpenWire")]
      [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
      [System.ComponentModel.Description("The negative input pin for the subtraction.")]
      [System.ComponentModel.Browsable(true)]
      public OpenWire.Proxy.SinkPin NegativeInputPin
      {
        get
        {
          return __m_VCL_NegativeInputPin;
        }
        set
        {
          // Same pattern as PositiveInputPin: a fresh pin is built from the value and registered.
          __m_VCL_NegativeInputPin	=	new OpenWire.Proxy.SinkPin(this, "NegativeInputPin", value);
          __m_VCL_NegativeInputPin.OWPinRegister();
        }
      }

		/// <summary>
		/// Registers this class's two pins before the base registers its own, and relies on
		/// _VCL_InitializeDefaults having created both pins.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
      __m_VCL_PositiveInputPin.OWPinRegister();
      __m_VCL_NegativeInputPin.OWPinRegister();
			base._VCL_RegisterPins();
		}

		/// <summary>
		/// Mirror of _VCL_RegisterPins: marks both pins deleted, then lets the base unregister its
		/// pins.
		/// </summary>
		public override void _VCL_UnRegisterPins()
		{
      __m_VCL_PositiveInputPin.OWPinDeleted();
      __m_VCL_NegativeInputPin.OWPinDeleted();
			base._VCL_UnRegisterPins();
		}

    public override void VCL_DestroyIntStorage()
    {
      base.VCL_DestroyIntStorage();
    }

    /// <summary>
    /// Acts only when no update is open (m_InUpdate is 0). Re-running _VCL_InitializeDefaults with
    /// Opened false reaches OpenVcl and rebuilds both pins, and the base temporary storage is then
    /// discarded unless the call comes from an add-range.
    /// </summary>
    public override void MakeVCLInstance(bool FromAddRange)
    {
      if( m_InUpdate == 0 )
			{
			  _VCL_InitializeDefaults( false, false );
   			if( ! FromAddRange )
  				VCL_DestroyIntStorage();
      }
}

		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			Ixvotix.SignalLab.Native.TSLSubtractComplex._LoadVCLLibrary_();
			// The last argument is false only outside design mode while an update is open:
			// m_FromDesignMode false and m_InUpdate 1 gives false, while m_InUpdate 0 gives true.
			if( ! Opened )
				OpenVcl( "TSLSubtractComplex", FormInitSection, ! ( ! m_FromDesignMode && ( m_InUpdate != 0 ) ) );
			
			__m_VCL_PositiveInputPin = new OpenWire.Proxy.SinkPin( this, "PositiveInputPin" ); 
			__m_VCL_PositiveInputPin.OWPinRegister();
			__m_VCL_NegativeInputPin = new OpenWire.Proxy.SinkPin( this, "NegativeInputPin" ); 
			__m_VCL_NegativeInputPin.OWPinRegister();
			// The base is always told Opened true, because this method has already opened the
			// native instance or been told to skip that step.
			base._VCL_InitializeDefaults( FormInitSection, true );
		}
    /// <summary>
    /// Passes Opened true to _VCL_InitializeDefaults, so OpenVcl is skipped and only the library
    /// load and pin creation run.
    /// </summary>
    public SubtractComplex(System.ComponentModel.IComponent root, bool FormInitSection, bool Opened) : base( root, FormInitSection, false )
		{
      bool __vcl_committed = false;
			try
			{
				// The update counter is raised around initialization so that OpenVcl, when
				// reached, sees an open update.
				++m_InUpdate;
				_VCL_InitializeDefaults( root != null, true );
				--m_InUpdate;
     __vcl_committed = true;
				} finally
				{
   				// The flag is still false here only if initialization threw. base.Dispose is
   				// called directly, so this class's __ObjectDestroy pin cleanup does not run on a
   				// half-built object.
   				if( ! __vcl_committed )
              base.Dispose( true );
				}
      }

    public SubtractComplex(System.ComponentModel.IComponent root, bool FormInitSection) : base( root, FormInitSection, false )
		{
      bool __vcl_committed = false;
			try
			{
				++m_InUpdate;
				// _VCL_InitializeDefaults receives whether root is non-null rather than
				// FormInitSection.
				_VCL_InitializeDefaults( root != null, false );
				--m_InUpdate;
     __vcl_committed = true;
				} finally
				{
   				if( ! __vcl_committed )
              base.Dispose( true );
				}
      }

    /// <summary>
    /// No update counter is raised here, so OpenVcl receives true as its last argument.
    /// </summary>
    public SubtractComplex(bool FormInitSection) : base( FormInitSection )
		{
      bool __vcl_committed = false;
			try
			{
				_VCL_InitializeDefaults( FormInitSection, false );
     __vcl_committed = true;
				} finally
				{
   				if( ! __vcl_committed )
              base.Dispose( true );
				}
      }

    public SubtractComplex(System.ComponentModel.IContainer container) : base( container )
		{
      bool __vcl_committed = false;
			try
			{
				++m_InUpdate;
				// A non-null container is passed as the FormInitSection flag.
				_VCL_InitializeDefaults( container != null, false );
				--m_InUpdate;
     __vcl_committed = true;
				} finally
				{
   				if( ! __vcl_committed )
              base.Dispose( true );
				}
      }

    public SubtractComplex(System.ComponentModel.IComponent root) : base( root )
		{
      bool __vcl_committed = false;
			try
			{
				++m_InUpdate;
				_VCL_InitializeDefaults( root != null, false );
				--m_InUpdate;
     __vcl_committed = true;
				} finally
				{
   				if( ! __vcl_committed )
              base.Dispose( true );
				}
      }

    public SubtractComplex() : base( 100 )
		{
      bool __vcl_committed = false;
			try
			{
				_VCL_InitializeDefaults( false, false );
     __vcl_committed = true;
				} finally
				{
   				if( ! __vcl_committed )
              base.Dispose( true );
				}
      }


    public SubtractComplex(int Unused) : base( 100 )
		{
      bool __vcl_committed = false;
			try
			{
				// Opened true skips OpenVcl, leaving only the library load and pin setup.
				_VCL_InitializeDefaults( false, true );
     __vcl_committed = true;
				} finally
				{
   				if( ! __vcl_committed )
              base.Dispose( true );
				}
      }


		private void __ObjectDestroy()
		{
			// Returns early once disposed, so the pins are not deleted a second time.
			if( m_IsDisposed )
				return;
			
      __m_VCL_PositiveInputPin.OWPinDeleted();
      __m_VCL_NegativeInputPin.OWPinDeleted();
			
			if( __m_VCL_PositiveInputPin is System.IDisposable )
				( (System.IDisposable) __m_VCL_PositiveInputPin ).Dispose();
			if( __m_VCL_NegativeInputPin is System.IDisposable )
				( (System.IDisposable) __m_VCL_NegativeInputPin ).Dispose();
		}

    protected override void Dispose( bool disposing )
		{
      // Pin cleanup runs only on explicit disposal, and the finally block makes base.Dispose(true)
      // run even if __ObjectDestroy throws.
      if( disposing )
      {
    		try
		    {
				  __ObjectDestroy();
        }
        finally
        {
			    base.Dispose( true );
        }
      }
      else
		    base.Dispose( false );
		}
    }
  }
}
