namespace Ixvotix {
namespace SignalLab {
#region -------ixvotix_OBJ_PROPS
#region -------ixvotix_OBJ_PROP_DESC_DivideComplex
  /// <summary>
  /// DivideComplex exposes two sink pins, DivisibleInputPin and DividerInputPin. It registers them
  /// alongside whatever pins the ComplexMultiInput base registers, and it keeps no temporary
  /// property storage of its own.
  /// </summary>
  [System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
  [System.Drawing.ToolboxBitmapAttribute(typeof(Ixvotix.SignalLab.DivideComplex))]
  [System.ComponentModel.ToolboxItem(true)]
  [System.ComponentModel.Description("Combines two input complex signals by performing Divide operation.")]
  [System.ComponentModel.TypeConverter(typeof(Vcl.VCLComponentConverter))]
  public class DivideComplex : Ixvotix.SignalLab.ComplexMultiInput {
    /// <summary>
    /// Registers both own pins before calling the base, so this class's pins come first.
    /// _VCL_UnRegisterPins mirrors this list, so a pin added here must also be deleted there.
    /// </summary>
    public override void _VCL_RegisterPins() {
      OpenWire.Proxy.Pin.OWPinRegister(this.DivisibleInputPin);
      OpenWire.Proxy.Pin.OWPinRegister(this.DividerInputPin);
      base._VCL_RegisterPins();
    }
    /// <summary>
    /// Deletes exactly the two pins that _VCL_RegisterPins registered, in the same order, then lets
    /// the base delete its own.
    /// </summary>
    public override void _VCL_UnRegisterPins() {
      OpenWire.Proxy.Pin.OWPinDeleted(this.DivisibleInputPin);
      OpenWire.Proxy.Pin.OWPinDeleted(this.DividerInputPin);
      base._VCL_UnRegisterPins();
    }
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.Category("OpenWire")]
    [System.ComponentModel.Description("The divisible input pin for the subtraction.")]
    [System.ComponentModel.Browsable(true)]
    public OpenWire.Proxy.SinkPin DivisibleInputPin {
      get { return __m_VCL_DivisibleInputPin; }
      // The setter does not store the incoming pin. It wraps the value in a new SinkPin owned by
      // this component under the name "DivisibleInputPin" and registers that wrapper. The previous
      // wrapper object is simply replaced in the field.
      set
      {
        __m_VCL_DivisibleInputPin = new OpenWire.Proxy.SinkPin(this, "DivisibleInputPin", value);
        OpenWire.Proxy.Pin.OWPinRegister(DivisibleInputPin);
      }
    }
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.Description("The divider input pin for the subtraction.")]
    [System.ComponentModel.Category("OpenWire")]
    [System.ComponentModel.Browsable(true)]
    public OpenWire.Proxy.SinkPin DividerInputPin {
      get { return __m_VCL_DividerInputPin; }
      set
      {
        // Builds the wrapper with the same name string that _VCL_InitializeDefaults uses for this
        // pin, then registers the new object.
        __m_VCL_DividerInputPin = new OpenWire.Proxy.SinkPin(this, "DividerInputPin", value);
        OpenWire.Proxy.Pin.OWPinRegister(DividerInputPin);
      }
    }
    /// <summary>
    /// No temporary storage exists at this level, so it only defers to the base. Fir and GaussGen
    /// override it to clear their own members first.
    /// </summary>
    public override void VCL_DestroyIntStorage() {
      base.VCL_DestroyIntStorage();
    }
    /// <summary>
    /// Acts only while m_InUpdate is zero, which is not the case while a constructor holds the
    /// counter raised. It reruns the defaults with Opened false, so OpenVcl is called. Unless the
    /// call comes from an AddRange path, it then discards internal storage.
    /// </summary>
    public override void MakeVCLInstance(bool FromAddRange) {
      if( m_InUpdate == 0 ) {
        _VCL_InitializeDefaults(false, false);
        if( !FromAddRange )
          VCL_DestroyIntStorage();
      }
    }
    /// <summary>
    /// Order matters. The library loader runs before OpenVcl, and OpenVcl runs only when Opened is
    /// false. The base is always called with Opened true, so OpenVcl is not repeated for this
    /// instance. OpenVcl's last argument is true in design mode or whenever no update is in
    /// progress.
    /// </summary>
    protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened) {
      Ixvotix.SignalLab.Native.TSLDivideComplex._LoadVCLLibrary_();
      if( !Opened )
        OpenVcl("TSLDivideComplex", FormInitSection, m_FromDesignMode || m_InUpdate == 0);
      // The pins are recreated on every call, so a later call from MakeVCLInstance replaces the
      // wrappers that the constructor made.
      __m_VCL_DivisibleInputPin = new OpenWire.Proxy.SinkPin(this, "DivisibleInputPin");
      OpenWire.Proxy.Pin.OWPinRegister(DivisibleInputPin);
      __m_VCL_DividerInputPin = new OpenWire.Proxy.SinkPin(this, "DividerInputPin");
      OpenWire.Proxy.Pin.OWPinRegister(DividerInputPin);
      base._VCL_InitializeDefaults(FormInitSection, true);
    }
    /// <summary>
    /// The Reserved flag is not read. FormInitSection is passed only to the base; the defaults
    /// receive root != null instead. Opened is true, so OpenVcl is skipped. m_InUpdate is raised
    /// around the call, so OpenVcl's update test and MakeVCLInstance both see an update in
    /// progress.
    /// </summary>
    public DivideComplex(System.ComponentModel.IComponent root, bool FormInitSection, bool Reserved) : base(root, FormInitSection, false) {
      bool initialized = false;
      try {
        ++m_InUpdate;
        _VCL_InitializeDefaults(root != null, true);
        --m_InUpdate;
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    /// <summary>
    /// Same pattern as the Reserved overload, except Opened is false, so OpenVcl runs while
    /// m_InUpdate is still raised.
    /// </summary>
    public DivideComplex(System.ComponentModel.IComponent root, bool FormInitSection) : base(root, FormInitSection, false) {
      bool initialized = false;
      try {
        ++m_InUpdate;
        _VCL_InitializeDefaults(root != null, false);
        --m_InUpdate;
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    /// <summary>
    /// Unlike the root and container overloads, this one leaves m_InUpdate alone and passes its own
    /// FormInitSection straight to the defaults.
    /// </summary>
    public DivideComplex(bool FormInitSection) : base(FormInitSection) {
      bool initialized = false;
      try {
        _VCL_InitializeDefaults(FormInitSection, false);
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    /// <summary>
    /// Uses container != null as the FormInitSection flag for the defaults, with the same
    /// raised-counter pattern as the root overloads.
    /// </summary>
    public DivideComplex(System.ComponentModel.IContainer container) : base(container) {
      bool initialized = false;
      try {
        ++m_InUpdate;
        _VCL_InitializeDefaults(container != null, false);
        --m_InUpdate;
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    public DivideComplex(System.ComponentModel.IComponent root) : base(root) {
      bool initialized = false;
      try {
        ++m_InUpdate;
        _VCL_InitializeDefaults(root != null, false);
        --m_InUpdate;
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    /// <summary>
    /// The Marker value is never read; the parameter only selects this overload. Opened is true, so
    /// OpenVcl is skipped, and the base receives 100.
    /// </summary>
    public DivideComplex(int Marker) : base(100) {
      bool initialized = false;
      try {
        _VCL_InitializeDefaults(false, true);
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    /// <summary>
    /// Parameterless form: the base receives 100, and the defaults open the instance with
    /// FormInitSection false.
    /// </summary>
    public DivideComplex() : base(100) {
      bool initialized = false;
      try {
        _VCL_InitializeDefaults(false, false);
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    /// <summary>
    /// The m_IsDisposed guard keeps a repeated dispose from deleting the pins twice. The pins are
    /// removed through OWPinDeleted before their wrappers are disposed, matching
    /// _VCL_UnRegisterPins. The IDisposable casts dispose a wrapper only when SinkPin implements
    /// that interface.
    /// </summary>
    private void DisposeMembers() {
      if( m_IsDisposed )
        return;
      OpenWire.Proxy.Pin.OWPinDeleted(DivisibleInputPin);
      OpenWire.Proxy.Pin.OWPinDeleted(DividerInputPin);
      (__m_VCL_DivisibleInputPin as System.IDisposable)?.Dispose();
      (__m_VCL_DividerInputPin as System.IDisposable)?.Dispose();
    }
    /// <summary>
    /// With disposing true, DisposeMembers runs inside try, so base.Dispose(true) still runs if pin
    /// teardown throws. The finalizer path (false) leaves the managed pin objects untouched.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if( disposing ) {
        try {
          DisposeMembers();
        } finally {
          base.Dispose(true);
        }
      }
      else
        base.Dispose(false);
    }
    /// <summary>
    /// These backing fields are replaced by the property setters and by every
    /// _VCL_InitializeDefaults call.
    /// </summary>
    private OpenWire.Proxy.SinkPin __m_VCL_DivisibleInputPin;
    private OpenWire.Proxy.SinkPin __m_VCL_DividerInputPin;
  }
#endregion
}
}
namespace Ixvotix {
namespace SignalLab {
#region -------ixvotix_OBJ_PROP_DESC_Fir
  /// <summary>
  /// Fir adds one owned child, the Taps collection of Reals, on top of CommonTapsFilter. Its
  /// construction, instancing and disposal follow the same pattern as DivideComplex.
  /// </summary>
  [System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
  [System.Drawing.ToolboxBitmapAttribute(typeof(Ixvotix.SignalLab.Fir))]
  [System.ComponentModel.TypeConverter(typeof(Vcl.VCLComponentConverter))]
  [System.ComponentModel.Description("Performs a FIR filter over the input signal.")]
  [System.ComponentModel.ToolboxItem(true)]
  public class Fir : Ixvotix.SignalLab.CommonTapsFilter {
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.Description("The FIR filter Coefficients(Taps).")]
    public Ixvotix.SignalLab.Reals Taps {
      get { return __m_VCL_Taps; }
      // The old collection is detached with Remove_VCL_Child before the new value is wrapped in a
      // fresh Reals named "Taps" and owned by this filter.
      set
      {
        Remove_VCL_Child(__m_VCL_Taps);
        __m_VCL_Taps = new Ixvotix.SignalLab.Reals(this, "Taps", value);
      }
    }
    #region -------ixvotix_DISCARD_CODE
    /// <summary>
    /// The setter accepts null and simply leaves the field null. A non-null object gets
    /// SetOwner(this) so it refers back to this filter. Browsable(false) hides the property from
    /// the grid, while the Visible setting keeps it serialized.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    public override Vcl.VclBinaryData InternalData {
      get { return fBinaryData; }
      set {
        fBinaryData = value;
        if(fBinaryData != null)
          fBinaryData.SetOwner(this);
      }
    }
    #endregion
    /// <summary>
    /// Taps clears its own storage before the base does. This relies on __m_VCL_Taps already
    /// existing, which every constructor ensures through _VCL_InitializeDefaults.
    /// </summary>
    public override void VCL_DestroyIntStorage() {
      __m_VCL_Taps.VCL_DestroyIntStorage();
      base.VCL_DestroyIntStorage();
    }
    /// <summary>
    /// Same rule as DivideComplex.MakeVCLInstance: it is skipped during constructor updates, and
    /// storage is dropped unless the call comes from AddRange.
    /// </summary>
    public override void MakeVCLInstance(bool FromAddRange) {
      if( m_InUpdate == 0 ) {
        _VCL_InitializeDefaults(false, false);
        if( !FromAddRange )
          VCL_DestroyIntStorage();
      }
    }
    protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened) {
      Ixvotix.SignalLab.Native.TSLFir._LoadVCLLibrary_();
      if( !Opened )
        OpenVcl("TSLFir", FormInitSection, m_FromDesignMode || m_InUpdate == 0);
      // Detaching the previous Taps first means a second run (constructor, then MakeVCLInstance)
      // does not leave a stale child behind the new Reals.
      Remove_VCL_Child(__m_VCL_Taps);
      __m_VCL_Taps = new Ixvotix.SignalLab.Reals(this, "Taps");
      base._VCL_InitializeDefaults(FormInitSection, true);
    }
    /// <summary>
    /// Reserved is ignored and root != null replaces FormInitSection for the defaults. The counter
    /// is raised and OpenVcl is skipped, as in DivideComplex.
    /// </summary>
    public Fir(System.ComponentModel.IComponent root, bool FormInitSection, bool Reserved) : base(root, FormInitSection, false) {
      bool initialized = false;
      try {
        ++m_InUpdate;
        _VCL_InitializeDefaults(root != null, true);
        --m_InUpdate;
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    /// <summary>
    /// Opens the native instance during construction while m_InUpdate is held raised.
    /// </summary>
    public Fir(System.ComponentModel.IComponent root, bool FormInitSection) : base(root, FormInitSection, false) {
      bool initialized = false;
      try {
        ++m_InUpdate;
        _VCL_InitializeDefaults(root != null, false);
        --m_InUpdate;
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    public Fir(bool FormInitSection) : base(FormInitSection) {
      bool initialized = false;
      try {
        _VCL_InitializeDefaults(FormInitSection, false);
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    public Fir(System.ComponentModel.IContainer container) : base(container) {
      bool initialized = false;
      try {
        ++m_InUpdate;
        _VCL_InitializeDefaults(container != null, false);
        --m_InUpdate;
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    public Fir(System.ComponentModel.IComponent root) : base(root) {
      bool initialized = false;
      try {
        ++m_InUpdate;
        _VCL_InitializeDefaults(root != null, false);
        --m_InUpdate;
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    /// <summary>
    /// Marker is unused. Opened is true, so no OpenVcl call is made.
    /// </summary>
    public Fir(int Marker) : base(100) {
      bool initialized = false;
      try {
        _VCL_InitializeDefaults(false, true);
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    public Fir() : base(100) {
      bool initialized = false;
      try {
        _VCL_InitializeDefaults(false, false);
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    /// <summary>
    /// Disposes Taps through a local IDisposable reference, with a null check, after the
    /// m_IsDisposed guard. Remove_VCL_Child is not called here.
    /// </summary>
    private void DisposeMembers() {
      if( m_IsDisposed )
        return;
      System.IDisposable taps = __m_VCL_Taps;
      if( taps != null )
        taps.Dispose();
    }
    protected override void Dispose(bool disposing) {
      if( disposing ) {
        try {
          DisposeMembers();
        } finally {
          base.Dispose(true);
        }
      }
      else
        base.Dispose(false);
    }
    /// <summary>
    /// Replaced by both the Taps setter and _VCL_InitializeDefaults.
    /// </summary>
    private Ixvotix.SignalLab.Reals __m_VCL_Taps;
  }
  #endregion

#region -------ixvotix_OBJ_PROP_DESC_GaussGen
  /// <summary>
  /// GaussGen holds Mean, StdDev and Seed in one of two places. While __VCL_TMP_Storage__ exists,
  /// reads and writes go to that object. Otherwise they go to the native instance through the
  /// handle, or return fixed defaults when there is no own handle.
  /// </summary>
  [System.Drawing.ToolboxBitmapAttribute(typeof(Ixvotix.SignalLab.GaussGen))]
  [System.ComponentModel.ToolboxItem(true)]
  [System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
  [System.ComponentModel.Description("Generates Gaussian distribution pseudo-random samples.")]
  [System.ComponentModel.TypeConverter(typeof(Vcl.VCLComponentConverter))]
  public class GaussGen : Ixvotix.SignalLab.CommonRealGen {
    #region -------ixvotix_DISCARD_CODE
    /// <summary>
    /// Reports storage exactly while the temporary object exists.
    /// </summary>
    public override bool Get_Has_Storage() { return __VCL_TMP_Storage__ != null; }
    /// <summary>
    /// Creates storage only if none exists. Values are copied in only when an own handle exists,
    /// read through the property getters, which still reach the native instance because the field
    /// is null at that moment. For example, native Mean 2.5 becomes storage Mean 2.5, and later
    /// Mean writes stay in storage. The base is called either way.
    /// </summary>
    public override void VCL_PopulateStorage(bool InvalidateHandle) {
      if( __VCL_TMP_Storage__ == null ) {
        __T_VCL_TMP_STORAGE__ Storage = new __T_VCL_TMP_STORAGE__();
        if( Get_Own_Handle() != 0 ) {
          Storage.Mean.Set(Mean);
          Storage.StdDev.Set(StdDev);
          Storage.Seed.Set(Seed);
        }
        __VCL_TMP_Storage__ = Storage;
      }
      base.VCL_PopulateStorage(InvalidateHandle);
    }
    /// <summary>
    /// Runs only with both an own handle and storage present. The field is cleared before the
    /// assignments, so each setter below takes its native branch. Only slots marked assigned are
    /// copied; unassigned ones leave the native value unchanged.
    /// </summary>
    public override void VCL_PopulateFromStorage() {
      if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null ) {
        __T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
        __VCL_TMP_Storage__ = null;
        if( Storage.Mean.IsAssigned() )
          Mean = Storage.Mean.Get();
        if( Storage.StdDev.IsAssigned() )
          StdDev = Storage.StdDev.Get();
        if( Storage.Seed.IsAssigned() )
          Seed = Storage.Seed.Get();
        (Storage as System.IDisposable)?.Dispose();
      }
      base.VCL_PopulateFromStorage();
    }
    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
    #endregion
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [System.ComponentModel.Description("The Mean of the Gaussian distribution.")]
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    public double Mean {
        // Priority is storage, then the native property, then 0. The storage value is returned
        // without checking IsAssigned, unlike Seed.
        get {
          if( __VCL_TMP_Storage__ != null )
            return __VCL_TMP_Storage__.Mean.Get();
          if( Get_Own_Handle() != 0 )
            return Vcl.Native.Access.VCL_GetDoubleProperty(Get_VCL_Handle(), "Mean");
          return 0;
        }
        set
        {
          // Without a handle, storage is created on the first write, so the value survives until
          // VCL_PopulateFromStorage can copy it. For example, setting Mean = 1.5 with no handle
          // fills the Mean slot. With a handle and no storage, the write goes directly to the
          // native property.
          if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
            __VCL_TMP_Storage__ = new  __T_VCL_TMP_STORAGE__();
          if( __VCL_TMP_Storage__ != null )
            __VCL_TMP_Storage__.Mean.Set(value);
          else
            Vcl.Native.Access.VCL_SetDoubleProperty(Get_VCL_Handle(), "Mean", value);
        }
    }
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [System.ComponentModel.Description("The Standard deviation of the Gaussian distribution.")]
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    public double StdDev {
        // Same lookup order as Mean, with 0 returned when there is neither storage nor a handle.
        get {
          if( __VCL_TMP_Storage__ != null )
            return __VCL_TMP_Storage__.StdDev.Get();
          if( Get_Own_Handle() != 0 )
            return Vcl.Native.Access.VCL_GetDoubleProperty(Get_VCL_Handle(), "StdDev");
          return 0;
        }
        set
        {
          // Same routing as the Mean setter: create storage when there is no handle, otherwise
          // write through to the native property.
          if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
            __VCL_TMP_Storage__ = new  __T_VCL_TMP_STORAGE__();
          if( __VCL_TMP_Storage__ != null )
            __VCL_TMP_Storage__.StdDev.Set(value);
          else
            Vcl.Native.Access.VCL_SetDoubleProperty(Get_VCL_Handle(), "StdDev", value);
        }
    }
    /// <summary>
    /// The declared default 31192 equals the getter's last fallback. The designer compares against
    /// it when deciding whether to serialize, so the two values must stay equal.
    /// </summary>
    [System.ComponentModel.DefaultValue(typeof(uint), "31192")]
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.Description("Initial seed value for the pseudo-random number generation.")]
    public uint Seed {
        get {
          // Seed checks IsAssigned. Storage that holds no seed falls through to the native value,
          // then to 31192.
          if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Seed.IsAssigned() )
            return __VCL_TMP_Storage__.Seed.Get();
          if( Get_Own_Handle() != 0 )
            return Vcl.Native.Access.VCL_GetCardinalProperty(Get_VCL_Handle(), "Seed");
          return 31192;
        }
        set
        {
          if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
            __VCL_TMP_Storage__ = new  __T_VCL_TMP_STORAGE__();
          // Writes go to the unsigned native property when storage is absent, otherwise to the
          // Seed slot.
          if( __VCL_TMP_Storage__ != null )
            __VCL_TMP_Storage__.Seed.Set(value);
          else
            Vcl.Native.Access.VCL_SetCardinalProperty(Get_VCL_Handle(), "Seed", value);
        }
    }
    /// <summary>
    /// Disposes and nulls the storage before the base runs. Afterwards, writes go to the native
    /// instance when a handle exists; otherwise the next write recreates storage.
    /// </summary>
    public override void VCL_DestroyIntStorage() {
      if( __VCL_TMP_Storage__ != null ) {
        (__VCL_TMP_Storage__ as System.IDisposable)?.Dispose();
        __VCL_TMP_Storage__ = null;
      }
      base.VCL_DestroyIntStorage();
    }
    /// <summary>
    /// Unless FromAddRange is set, the VCL_DestroyIntStorage call drops the storage object and any
    /// Mean, StdDev or Seed values held in it.
    /// </summary>
    public override void MakeVCLInstance(bool FromAddRange) {
      if( m_InUpdate == 0 ) {
        _VCL_InitializeDefaults(false, false);
        if( !FromAddRange )
          VCL_DestroyIntStorage();
      }
    }
    /// <summary>
    /// GaussGen creates no child objects. It only loads, opens when needed, and hands on to
    /// CommonRealGen with Opened true.
    /// </summary>
    protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened) {
      Ixvotix.SignalLab.Native.TSLGaussGen._LoadVCLLibrary_();
      if( !Opened )
        OpenVcl("TSLGaussGen", FormInitSection, m_FromDesignMode || m_InUpdate == 0);
      base._VCL_InitializeDefaults(FormInitSection, true);
    }
    public GaussGen(System.ComponentModel.IComponent root, bool FormInitSection, bool Reserved) : base(root, FormInitSection, false) {
      bool initialized = false;
      try {
        ++m_InUpdate;
        _VCL_InitializeDefaults(root != null, true);
        --m_InUpdate;
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    public GaussGen(System.ComponentModel.IComponent root, bool FormInitSection) : base(root, FormInitSection, false) {
      bool initialized = false;
      try {
        ++m_InUpdate;
        _VCL_InitializeDefaults(root != null, false);
        --m_InUpdate;
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    public GaussGen(bool FormInitSection) : base(FormInitSection) {
      bool initialized = false;
      try {
        _VCL_InitializeDefaults(FormInitSection, false);
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    public GaussGen(System.ComponentModel.IContainer container) : base(container) {
      bool initialized = false;
      try {
        ++m_InUpdate;
        _VCL_InitializeDefaults(container != null, false);
        --m_InUpdate;
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    public GaussGen(System.ComponentModel.IComponent root) : base(root) {
      bool initialized = false;
      try {
        ++m_InUpdate;
        _VCL_InitializeDefaults(root != null, false);
        --m_InUpdate;
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    public GaussGen(int Marker) : base(100) {
      bool initialized = false;
      try {
        _VCL_InitializeDefaults(false, true);
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    public GaussGen() : base(100) {
      bool initialized = false;
      try {
        _VCL_InitializeDefaults(false, false);
        initialized = true;
      } finally {
        if( !initialized )
          base.Dispose(true);
      }
    }
    /// <summary>
    /// Disposes the storage object after the m_IsDisposed guard, but leaves the field referencing
    /// it.
    /// </summary>
    private void DisposeMembers() {
      if( m_IsDisposed )
        return;
      if( __VCL_TMP_Storage__ != null )
        (__VCL_TMP_Storage__ as System.IDisposable)?.Dispose();
    }
    /// <summary>
    /// Same split as the other components: managed teardown runs under try, and base disposal
    /// always follows.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if( disposing ) {
        try {
          DisposeMembers();
        } finally {
          base.Dispose(true);
        }
      }
      else
        base.Dispose(false);
    }
    /// <summary>
    /// Holds one slot per property. Each slot tracks through IsAssigned whether it was set, which
    /// lets VCL_PopulateFromStorage copy back only the values actually written.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__ {
      public Vcl.VclTmpStorage<double> Mean;
      public Vcl.VclTmpStorage<double> StdDev;
      public Vcl.VclTmpStorage<uint> Seed;
    }
  }
#endregion
}
}
#endregion
