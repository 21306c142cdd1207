/*
 * Wraps a native TSLSwitch component that exposes one source pin, two sink pins and two boolean
 * properties, Enabled and ResetOnEnable. While no native handle exists, property writes go into a
 * private temporary storage object. VCL_PopulateFromStorage later pushes the assigned values into
 * the native instance, and VCL_PopulateStorage snapshots native values into a new storage.
 * Constructors, MakeVCLInstance and _VCL_InitializeDefaults follow the same open-then-create-pins
 * sequence as SubtractComplex, and disposal releases the storage and the three pins before the
 * base.
 */
namespace Ixvotix
{
  namespace SignalLab
  {
    [System.ComponentModel.Description("Enables or disables the data to go trough.")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(Switch))]
    [System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
    [System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLComponentConverter))]
    public class Switch : Vcl.VclComponent
    {

      /// <summary>
      /// Holds property values written while no native handle exists. Each entry records whether it
      /// was assigned, and VCL_PopulateFromStorage checks that before applying it.
      /// </summary>
      private class __T_VCL_TMP_STORAGE__
      {
        public Vcl.VclTmpStorage< bool > Enabled;
        public Vcl.VclTmpStorage< bool > ResetOnEnable;
      }
      private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

      /// <summary>
      /// True exactly when a temporary storage object exists, whether or not any value in it was
      /// assigned.
      /// </summary>
      public override bool Get_Has_Storage()
      {
        return ( __VCL_TMP_Storage__ != null );
      }
      
      /// <summary>
      /// An existing storage is kept unchanged. With no handle, the new storage stays empty.
      /// </summary>
      public override void VCL_PopulateStorage( bool InvalidateHandle )
      {
        if ( __VCL_TMP_Storage__ == null )
        {
          var __typed_Storage__ = new __T_VCL_TMP_STORAGE__();
          // The new storage is filled before it is stored in the field, so the Enabled and
          // ResetOnEnable getters still read the native instance rather than the empty storage.
          if ( Get_Own_Handle() != 0 )
          {
            __typed_Storage__.Enabled.Set( Enabled );
            __typed_Storage__.ResetOnEnable.Set( ResetOnEnable );
          }
          
          __VCL_TMP_Storage__ = __typed_Storage__;
        }
        base.VCL_PopulateStorage( InvalidateHandle );
      }
      
      public override void VCL_PopulateFromStorage()
      {
        // Storage is applied only when a native handle exists, and otherwise it is left in place.
        if ( Get_Own_Handle() != 0 )
        if ( __VCL_TMP_Storage__ != null )
        {
          var __typed_Storage__ = __VCL_TMP_Storage__;
          // The field is cleared before the setters run: with a handle and no storage, each setter
          // writes through to the native property instead of back into storage.
          __VCL_TMP_Storage__ = null;
          // Only assigned entries are applied, so unset properties keep their native values.
          if ( __typed_Storage__.Enabled.IsAssigned() )
            Enabled = __typed_Storage__.Enabled.Get();
          if ( __typed_Storage__.ResetOnEnable.IsAssigned() )
            ResetOnEnable = __typed_Storage__.ResetOnEnable.Get();
            
          if ( __typed_Storage__ is System.IDisposable )
            ( (System.IDisposable) __typed_Storage__ ).Dispose();
        }
        base.VCL_PopulateFromStorage();
      }

      private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
      [System.ComponentModel.Category("OpenWire")]
      [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
      [System.ComponentModel.Description("The output pin of the filter.")]
      [System.ComponentModel.Browsable(true)]
      public OpenWire.Proxy.SourcePin OutputPin
      {
        get
        {
          return __m_VCL_OutputPin;
        }
        set
        {
          // As with the other pins, the setter wraps the assigned value in a new SourcePin and
          // registers it.
          __m_VCL_OutputPin	=	new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
          __m_VCL_OutputPin.OWPinRegister();
        }
      }
 
      private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
      [System.ComponentModel.Category("OpenWire")]
      [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
      [System.ComponentModel.Description("The Input Pin of the filter.")]
      [System.ComponentModel.Browsable(true)]
      public OpenWire.Proxy.SinkPin InputPin
      {
        get
        {
          return __m_VCL_InputPin;
        }
        set
        {
          __m_VCL_InputPin	=	new OpenWire.Proxy.SinkPin(this, "InputPin", value);
          __m_VCL_InputPin.OWPinRegister();
        }
      }

      private OpenWire.Proxy.SinkPin __m_VCL_EnabledPin;
      [System.ComponentModel.Category("OpenWire")]
      [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
      [System.ComponentModel.Description("The enable pin of the component.")]
      [System.ComponentModel.Browsable(true)]
      public OpenWire.Proxy.SinkPin EnabledPin
      {
        get
        {
          return __m_VCL_EnabledPin;
        }
        set
        {
          __m_VCL_EnabledPin	=	new OpenWire.Proxy.SinkPin(this, "EnabledPin", value);
          __m_VCL_EnabledPin.OWPinRegister();
        }
      }

      [System.ComponentModel.Description("Enables the data to go trough.")]
      [System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
      [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
      [System.ComponentModel.DefaultValue(true)]
      [System.ComponentModel.Browsable(true)]
      public bool Enabled
      {
        get
        {
          // Reads in order: an assigned stored value, then the native integer property (any
          // nonzero value is true), then true, which matches the DefaultValue attribute.
          if ( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Enabled.IsAssigned() )
            return __VCL_TMP_Storage__.Enabled.Get();
          if ( Get_Own_Handle() != 0 )
            return ( Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0 );
          return true;
        }
        set
        {
          // With no handle, storage is created on first write so the value is kept until the
          // native instance exists. Once storage exists, writes go to it even if a handle is
          // present, until VCL_PopulateFromStorage clears it.
          if ( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
          if( __VCL_TMP_Storage__ != null ) {
            __VCL_TMP_Storage__.Enabled.Set( value );
            return;
            }
          // The native side holds the flag as the integer 1 or 0.
          Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled",  ( value ? ( 1 ) : ( 0 ) ) );
        }
      }
      [System.ComponentModel.Description("Send a Stop/Start command when enabled.")]
      [System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
      [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
      [System.ComponentModel.DefaultValue(false)]
      [System.ComponentModel.Browsable(true)]
      public bool ResetOnEnable
      {
        get
        {
          // Any existing storage decides the result here, assigned or not. Otherwise the native
          // property is read, and false is returned when there is no handle, which matches
          // DefaultValue.
          if ( __VCL_TMP_Storage__ != null )
            return __VCL_TMP_Storage__.ResetOnEnable.Get();
          if ( Get_Own_Handle() != 0 )
            return ( Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "ResetOnEnable" ) != 0 );
          return false;
        }
        set
        {
          // Same storage-or-native write rule as Enabled.
          if ( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
          if( __VCL_TMP_Storage__ != null ) {
            __VCL_TMP_Storage__.ResetOnEnable.Set( value );
            return;
            }
          Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "ResetOnEnable",  ( value ? ( 1 ) : ( 0 ) ) );
        }
      }
		public override void _VCL_RegisterPins()
		{
      // Registers all three pins before the base; all three must already exist from
      // _VCL_InitializeDefaults.
      __m_VCL_OutputPin.OWPinRegister();
      __m_VCL_InputPin.OWPinRegister();
      __m_VCL_EnabledPin.OWPinRegister();
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
      // Marks the three pins deleted, then lets the base unregister its own.
      __m_VCL_OutputPin.OWPinDeleted();
      __m_VCL_InputPin.OWPinDeleted();
      __m_VCL_EnabledPin.OWPinDeleted();
			base._VCL_UnRegisterPins();
		}

    public override void VCL_DestroyIntStorage()
    {
      // Drops the storage, disposing it first if it implements IDisposable, so any values not yet
      // applied are discarded before the base storage is cleared.
      if( __VCL_TMP_Storage__ != null )
      {
        if ( __VCL_TMP_Storage__ is System.IDisposable )
          ( (System.IDisposable) __VCL_TMP_Storage__ ).Dispose();
        __VCL_TMP_Storage__ = null;
      }
      base.VCL_DestroyIntStorage();
    }

    public override void MakeVCLInstance(bool FromAddRange)
    {
      // Creates the native instance only when no update is open. Afterwards the property storage
      // is discarded unless the call comes from an add-range, where it is kept.
      if( m_InUpdate == 0 )
			{
			  _VCL_InitializeDefaults( false, false );
   			if( ! FromAddRange )
  				VCL_DestroyIntStorage();
      }
}

		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			Ixvotix.SignalLab.Native.TSLSwitch._LoadVCLLibrary_();
			if( ! Opened )
				OpenVcl( "TSLSwitch", FormInitSection, ! ( ! m_FromDesignMode && ( m_InUpdate != 0 ) ) );
			
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" ); 
			__m_VCL_OutputPin.OWPinRegister();
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" ); 
			__m_VCL_InputPin.OWPinRegister();
			__m_VCL_EnabledPin = new OpenWire.Proxy.SinkPin( this, "EnabledPin" ); 
			__m_VCL_EnabledPin.OWPinRegister();
			// The base is always told Opened true, because this method has already handled
			// opening.
			base._VCL_InitializeDefaults( FormInitSection, true );
		}
    /// <summary>
    /// Passes Opened true, so OpenVcl is skipped and only the library load and pin creation run.
    /// </summary>
    public Switch(System.ComponentModel.IComponent root, bool FormInitSection, bool Opened) : base( root, FormInitSection, false )
		{
      bool __vcl_committed = false;
			try
			{
				++m_InUpdate;
				_VCL_InitializeDefaults( root != null, true );
				--m_InUpdate;
     __vcl_committed = true;
				} finally
				{
   				// The flag is still false only if initialization threw. base.Dispose is called
   				// directly, so __ObjectDestroy does not touch pins that may not have been created.
   				if( ! __vcl_committed )
              base.Dispose( true );
				}
      }

    public Switch(System.ComponentModel.IComponent root, bool FormInitSection) : base( root, FormInitSection, false )
		{
      bool __vcl_committed = false;
			try
			{
				++m_InUpdate;
				// _VCL_InitializeDefaults receives whether root is non-null, not FormInitSection,
				// and the raised counter makes OpenVcl get false outside design mode.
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
    public Switch(bool FormInitSection) : base( FormInitSection )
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

    public Switch(System.ComponentModel.IContainer container) : base( container )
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

    public Switch(System.ComponentModel.IComponent root) : base( root )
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

    public Switch() : base( 100 )
		{
      bool __vcl_committed = false;
			try
			{
				// With Opened false, this path opens the native TSLSwitch instance itself.
				_VCL_InitializeDefaults( false, false );
     __vcl_committed = true;
				} finally
				{
   				if( ! __vcl_committed )
              base.Dispose( true );
				}
      }


    public Switch(int Unused) : base( 100 )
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
			// Skips all work once disposed.
			if( m_IsDisposed )
				return;
			
      if( __VCL_TMP_Storage__ != null )
        if ( __VCL_TMP_Storage__ is System.IDisposable )
          ( (System.IDisposable) __VCL_TMP_Storage__ ).Dispose();
			
      // All three pins are marked deleted before any of them is disposed.
      __m_VCL_OutputPin.OWPinDeleted();
      __m_VCL_InputPin.OWPinDeleted();
      __m_VCL_EnabledPin.OWPinDeleted();
			
			if( __m_VCL_OutputPin is System.IDisposable )
				( (System.IDisposable) __m_VCL_OutputPin ).Dispose();
			if( __m_VCL_InputPin is System.IDisposable )
				( (System.IDisposable) __m_VCL_InputPin ).Dispose();
			if( __m_VCL_EnabledPin is System.IDisposable )
				( (System.IDisposable) __m_VCL_EnabledPin ).Dispose();
		}

    protected override void Dispose( bool disposing )
		{
      // Storage and pin cleanup run only on explicit disposal, and the finally block makes
      // base.Dispose(true) run even if __ObjectDestroy throws.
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
