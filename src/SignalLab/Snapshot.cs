/*
 * Wraps two native signal blocks, a snapshot buffer and a two-input subtractor, as designer
 * components whose live state sits in a native object reached through a handle. Each class's
 * _VCL_InitializeDefaults loads its native library, opens the native block by type name unless it
 * is already open, creates and registers its OpenWire pins, then hands over to the base. Snapshot
 * keeps SnapShotSize in a temporary storage object while it has no native handle, and
 * VCL_PopulateFromStorage writes that value through once a handle exists. Constructors raise
 * m_InUpdate around initialization, and Dispose unregisters pins and native event links before the
 * base cleanup runs.
 */
namespace Ixvotix.SignalLab
{
/// <summary>
/// Snapshot adds a clock pin, an input pin, an output pin, a buffer size and a SnapshotTaken event
/// to the common filter, and forwards TakeSnapshot to the native block.
/// </summary>
[System.Drawing.ToolboxBitmap(typeof(Ixvotix.SignalLab.Snapshot))]
[System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
[System.ComponentModel.Description(@"Takes a snapshot of the data.")]
[System.ComponentModel.ToolboxItem(true)]
[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLComponentConverter))]
public class Snapshot : Ixvotix.SignalLab.CommonFilter
{
/// <summary>
/// Holds property values set while no native handle exists, so they can be applied once the native
/// object is created.
/// </summary>
private class __T_VCL_TMP_STORAGE__
{
        public Vcl.VclTmpStorage<int> SnapShotSize;
}
/// <summary>
/// Non-null exactly while values are pending; Get_Has_Storage and the SnapShotSize accessors test
/// this field to choose between the storage and the native property.
/// </summary>
private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
private OpenWire.Proxy.SinkPin __m_VCL_SnapshotPin;
private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
/// <summary>
/// Combined managed handlers for SnapshotTaken, passed to the dispatcher on every change so the
/// native "OnSnapshot" link can follow the current handler list.
/// </summary>
private SnapshotEvent __m_VCL_SnapshotTaken;
private Ixvotix.SignalLab.Native.SLSnapshot._SnapshotEvent_ __m_VCL_SnapshotTakenDispatch;
public override bool Get_Has_Storage()
{
	return __VCL_TMP_Storage__ != null;
}

public override void VCL_PopulateStorage(bool InvalidateHandle)
{
	// Storage is created only once, so a second call keeps any values already pending.
	if ( __VCL_TMP_Storage__ == null )
		{
		__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
		if ( Get_Own_Handle() != 0 )
			{
			// The getter runs while __VCL_TMP_Storage__ is still null, so it reads the current
			// native value rather than the new empty storage.
			storage.SnapShotSize.Set(SnapShotSize);
			}
		// Assigned only after copying, which is what makes the read above go to the native object.
		__VCL_TMP_Storage__ = storage;
		}
	base.VCL_PopulateStorage(InvalidateHandle);
}

public override void VCL_PopulateFromStorage()
{
	// With no native handle, the pending storage is left in place for a later call.
	if ( Get_Own_Handle() != 0 )
		{
		if ( __VCL_TMP_Storage__ != null )
			{
			__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
			// The field is cleared before the value is applied, so the SnapShotSize setter sees no
			// storage and writes to the native object; for example, a size of 2048 stored earlier
			// ends up in VCL_SetIntegerProperty.
			__VCL_TMP_Storage__ = null;
			if ( storage.SnapShotSize.IsAssigned() )
				SnapShotSize = storage.SnapShotSize.Get();
			}
		// Re-links the current managed handlers to the native "OnSnapshot" event for the handle
		// that now exists.
		__m_VCL_SnapshotTakenDispatch.CheckReff(Get_Own_Handle(), "OnSnapshot", __m_VCL_SnapshotTaken);
		}
	base.VCL_PopulateFromStorage();
}

   /// <summary>
   /// Occurs on snapshot.
   /// </summary>
   [System.ComponentModel.Description(@"Occurs on snapshot.")]
   public event Ixvotix.SignalLab.SnapshotEvent SnapshotTaken
   {
      add
      {
         // After combining, the dispatcher gets the whole handler list, not only the added one,
         // under the "OnSnapshot" key.
         __m_VCL_SnapshotTaken = (Ixvotix.SignalLab.SnapshotEvent)System.Delegate.Combine(__m_VCL_SnapshotTaken, value);
         __m_VCL_SnapshotTakenDispatch.AddReff(Get_Own_Handle(), "OnSnapshot", __m_VCL_SnapshotTaken);
      }
      remove
      {
         // When the last handler is removed, Delegate.Remove yields null and that null list is
         // what reaches RemoveReff.
         __m_VCL_SnapshotTaken = (Ixvotix.SignalLab.SnapshotEvent)System.Delegate.Remove(__m_VCL_SnapshotTaken, value);
         __m_VCL_SnapshotTakenDispatch.RemoveReff(Get_Own_Handle(), "OnSnapshot", __m_VCL_SnapshotTaken);
      }
   }
   
/// <summary>
/// Take Snapshot Clock Input Pin.
/// </summary>
[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
[System.ComponentModel.Category("OpenWire")]
[System.ComponentModel.Description(@"Take Snapshot Clock Input Pin.")]
[System.ComponentModel.Browsable(true)]
public OpenWire.Proxy.SinkPin SnapshotPin
{
   get
   {
      return __m_VCL_SnapshotPin;
   }
   set
   {
      // The setter does not keep the given pin; it wraps it in a new SinkPin owned by this
      // component and registers that wrapper.
      __m_VCL_SnapshotPin = new OpenWire.Proxy.SinkPin(this, "SnapshotPin", value);
      OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_SnapshotPin);
   }
}

/// <summary>
/// The output pin of the filter.
/// </summary>
[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.Category("OpenWire")]
[System.ComponentModel.Description(@"The output pin of the filter.")]
public OpenWire.Proxy.SourcePin OutputPin
{
   get
   {
      return __m_VCL_OutputPin;
   }
   set
   {
      __m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
      OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
   }
}

/// <summary>
/// The Input Pin of the filter.
/// </summary>
[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
[System.ComponentModel.Category("OpenWire")]
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.Description(@"The Input Pin of the filter.")]
public OpenWire.Proxy.SinkPin InputPin
{
   get
   {
      return __m_VCL_InputPin;
   }
   set
   {
      __m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin", value);
      OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_InputPin);
   }
}

/// <summary>
/// Specifies the size of the snapshot buffer.
/// </summary>
[System.ComponentModel.Description(@"Specifies the size of the snapshot buffer.")]
[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
[System.ComponentModel.DefaultValue(1024)]
public int SnapShotSize
{
	get
	{
		// Pending storage wins over the native value, so a size set before the handle existed is
		// what callers read.
		if ( __VCL_TMP_Storage__ != null )
			return __VCL_TMP_Storage__.SnapShotSize.Get();
		else if ( Get_Own_Handle() != 0 )
			return Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "SnapShotSize");
		// With neither storage nor a handle, the getter returns 1024, the same value as the
		// DefaultValue attribute.
		return 1024;
	}
	set
	{
		// Without a handle, storage is created on demand so the value is not lost; with a handle
		// and no storage, the value goes straight to the native property.
		if ( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		// If storage exists even though a handle is present, the value still goes to storage and
		// reaches the native object only through VCL_PopulateFromStorage.
		if ( __VCL_TMP_Storage__ != null )
			__VCL_TMP_Storage__.SnapShotSize.Set(value);
		else
			Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "SnapShotSize", value);
	}
}

public void TakeSnapshot()
{
	// The call is made with Get_Own_Handle as is, with no check here for a zero handle.
	Ixvotix.SignalLab.Native.TSLSnapshot.TakeSnapshot(Get_Own_Handle());
}

public override void _VCL_RegisterPins()
{
   // Pins of this class are registered before the base registers its own; _VCL_UnRegisterPins
   // deletes them in the same order.
   OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_SnapshotPin);
   OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
   OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_InputPin);
   base._VCL_RegisterPins();
}

public override void _VCL_UnRegisterPins()
{
   OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_SnapshotPin);
   OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_OutputPin);
   OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_InputPin);
   base._VCL_UnRegisterPins();
}

public override void VCL_DestroyIntStorage()
{
	// Pending values are dropped without being applied to the native object.
	if ( __VCL_TMP_Storage__ != null )
		{
		__VCL_TMP_Storage__ = null;
		}
	base.VCL_DestroyIntStorage();
}

public override void MakeVCLInstance(bool FromAddRange)
{
// Runs only when no update is in progress; while a constructor holds m_InUpdate above zero, the
// call does nothing.
if ( m_InUpdate == 0 )
	{
	_VCL_InitializeDefaults(false, false);
	// An add-range call keeps the temporary storage, so pending values survive for a later
	// populate step.
	if ( ! FromAddRange )
		VCL_DestroyIntStorage();
	}
}

protected   void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
{
// The native library must be loaded before OpenVcl can open the "TSLSnapshot" block.
Ixvotix.SignalLab.Native.TSLSnapshot._LoadVCLLibrary_();
// Callers that already opened the native object pass Opened as true to skip a second OpenVcl.
if ( !Opened )
	base.OpenVcl("TSLSnapshot", FormInitSection, m_FromDesignMode || m_InUpdate == 0);
// The dispatcher is created before the pins so it exists before any SnapshotTaken handler can be
// added.
__m_VCL_SnapshotTakenDispatch = new Ixvotix.SignalLab.Native.SLSnapshot._SnapshotEvent_(this);
__m_VCL_SnapshotPin = new OpenWire.Proxy.SinkPin(this, "SnapshotPin");
// Registers through the property getter, which returns the pin just assigned to the field.
OpenWire.Proxy.Pin.OWPinRegister(SnapshotPin);
__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin");
OpenWire.Proxy.Pin.OWPinRegister(InputPin);
// Passes Opened as true to the base because the native block is already open at this point.
base._VCL_InitializeDefaults(FormInitSection, true);
}

   /// <summary>
   /// Raising m_InUpdate during initialization makes OpenVcl's last argument depend only on
   /// m_FromDesignMode and keeps MakeVCLInstance from acting; because the byte cast wraps, a count
   /// of 255 would become 0.
   /// </summary>
   public Snapshot(System.ComponentModel.IComponent root, bool FormInitSection, bool Opened) : base(root, FormInitSection, false)
   {
   bool initialized = false;
   try
   {
   m_InUpdate = ( (System.Byte)( m_InUpdate +1 ) );
   // FormInitSection here is true whenever a root is given, and Opened is true, so this
   // constructor never calls OpenVcl itself.
   _VCL_InitializeDefaults(root != null , true);
   m_InUpdate = ( (System.Byte)( m_InUpdate -1 ) );
   initialized = true;
   }
   finally	
   {
   // Any exception before initialized is set leaves a partly built object, which is disposed
   // before the exception propagates.
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

   /// <summary>
   /// Same sequence as the three-argument constructor, but with Opened false, so the native block
   /// is opened here.
   /// </summary>
   public Snapshot(System.ComponentModel.IComponent root, bool FormInitSection) : base(root, FormInitSection, false)
   {
   bool initialized = false;
   try
   {
   m_InUpdate = ( (System.Byte)( m_InUpdate +1 ) );
   _VCL_InitializeDefaults(root != null , false);
   m_InUpdate = ( (System.Byte)( m_InUpdate -1 ) );
   initialized = true;
   }
   finally	
   {
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

   /// <summary>
   /// Does not raise m_InUpdate, so OpenVcl's last argument is true here.
   /// </summary>
   public Snapshot(System.Boolean FormInitSection) : base(FormInitSection)
   {
   bool initialized = false;
   try
   {
   _VCL_InitializeDefaults(FormInitSection, false);
   initialized = true;
   }
   finally	
   {
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

   /// <summary>
   /// A container counts as a form init section for initialization.
   /// </summary>
   public Snapshot(System.ComponentModel.IContainer container) : base(container)
   {
   bool initialized = false;
   try
   {
   m_InUpdate = ( (System.Byte)( m_InUpdate +1 ) );
   _VCL_InitializeDefaults(container != null , false);
   m_InUpdate = ( (System.Byte)( m_InUpdate -1 ) );
   initialized = true;
   }
   finally	
   {
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

   public Snapshot(System.ComponentModel.IComponent root) : base(root)
   {
   bool initialized = false;
   try
   {
   m_InUpdate = ( (System.Byte)( m_InUpdate +1 ) );
   _VCL_InitializeDefaults(root != null , false);
   m_InUpdate = ( (System.Byte)( m_InUpdate -1 ) );
   initialized = true;
   }
   finally	
   {
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

   /// <summary>
   /// The int argument is not read; with Opened true and m_InUpdate unchanged, pins and dispatcher
   /// are set up without opening the native block.
   /// </summary>
   public Snapshot(int Unused) : base(100)
   {
   bool initialized = false;
   try
   {
   _VCL_InitializeDefaults(false, true);
   initialized = true;
   }
   finally	
   {
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

   /// <summary>
   /// Opens the native block with no root or container and no update in progress.
   /// </summary>
   public Snapshot() : base(100)
   {
   bool initialized = false;
   try
   {
   _VCL_InitializeDefaults(false, false);
   initialized = true;
   }
   finally	
   {
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

    private static void DisposeIfDisposable(object value)
    {
    // Pins that do not implement IDisposable, or are null, are skipped without error.
    System.IDisposable disposable = value as System.IDisposable;
    if ( disposable != null )
    	disposable.Dispose();
    }

    void DisposeComponents()
    {
    // A component already marked disposed skips all cleanup, so a second Dispose does not delete
    // pins or clear event links again.
    if ( m_IsDisposed )
    	return;
	if ( __VCL_TMP_Storage__ != null )
		{
		__VCL_TMP_Storage__ = null;
		}
	// Pins are removed from the registry before they are disposed.
	OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_SnapshotPin);
	OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_OutputPin);
	OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_InputPin);

	// Removes every native "OnSnapshot" link for the handle while the handle is still available,
	// before the base dispose runs.
	__m_VCL_SnapshotTakenDispatch.ClearReff(Get_Own_Handle(), "OnSnapshot");
	DisposeIfDisposable(__m_VCL_SnapshotPin);
	DisposeIfDisposable(__m_VCL_OutputPin);
	DisposeIfDisposable(__m_VCL_InputPin);
    }

   protected  override  void Dispose(bool Disposing)
   {
   // Only a disposing call cleans up pins, storage and event links; a finalizer-style call goes
   // straight to the base.
   if ( Disposing )
   	{
   	try
   	{
	DisposeComponents();
	}
	finally	
	{
   		// Sits in the finally block so the base cleanup runs even when component cleanup throws.
   		base.Dispose(true);
	 	}
	}
      else
      base.Dispose(false);
   }

}
}

namespace Ixvotix.SignalLab
{
/// <summary>
/// Subtract exposes a positive and a negative input pin on top of the real multi-input base; it has
/// no properties or events of its own to hold in storage.
/// </summary>
[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLComponentConverter))]
[System.ComponentModel.ToolboxItem(true)]
[System.Drawing.ToolboxBitmap(typeof(Ixvotix.SignalLab.Subtract))]
[System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
[System.ComponentModel.Description(@"Combines two input real signals by performing Subtract operation.")]
public class Subtract : Ixvotix.SignalLab.RealMultiInput
{
/// <summary>
/// Both pin fields are set in _VCL_InitializeDefaults and replaced, not kept, by the property
/// setters.
/// </summary>
private OpenWire.Proxy.SinkPin __m_VCL_PositiveInputPin;
private OpenWire.Proxy.SinkPin __m_VCL_NegativeInputPin;
/// <summary>
/// The positive input pin for the subtraction.
/// </summary>
[System.ComponentModel.Category("OpenWire")]
[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.Description(@"The positive input pin for the subtraction.")]
public OpenWire.Proxy.SinkPin PositiveInputPin
{
   get
   {
      return __m_VCL_PositiveInputPin;
   }
   set
   {
      // Wraps the given pin in a new SinkPin owned by this component and registers that wrapper
      // instead of storing the value itself.
      __m_VCL_PositiveInputPin = new OpenWire.Proxy.SinkPin(this, "PositiveInputPin", value);
      OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_PositiveInputPin);
   }
}

/// <summary>
/// The negative input pin for the subtraction.
/// </summary>
[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
[System.ComponentModel.Category("OpenWire")]
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.Description(@"The negative input pin for the subtraction.")]
public OpenWire.Proxy.SinkPin NegativeInputPin
{
   get
   {
      return __m_VCL_NegativeInputPin;
   }
   set
   {
      __m_VCL_NegativeInputPin = new OpenWire.Proxy.SinkPin(this, "NegativeInputPin", value);
      OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_NegativeInputPin);
   }
}

/// <summary>
/// This class's two pins are registered before the base pins, and _VCL_UnRegisterPins deletes them
/// in the same order.
/// </summary>
public override void _VCL_RegisterPins()
{
   OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_PositiveInputPin);
   OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_NegativeInputPin);
   base._VCL_RegisterPins();
}

public override void _VCL_UnRegisterPins()
{
   OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_PositiveInputPin);
   OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_NegativeInputPin);
   base._VCL_UnRegisterPins();
}

/// <summary>
/// No storage of its own exists here, so this only forwards to the base.
/// </summary>
public override void VCL_DestroyIntStorage()
{
	base.VCL_DestroyIntStorage();
}

public override void MakeVCLInstance(bool FromAddRange)
{
if ( m_InUpdate == 0 )
	{
	// Like Snapshot, this always reopens the native block, even when called from an add-range.
	_VCL_InitializeDefaults(false, false);
	if ( ! FromAddRange )
		VCL_DestroyIntStorage();
	}
}

protected   void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
{
// The native library must be loaded before OpenVcl can open the "TSLSubtract" block.
Ixvotix.SignalLab.Native.TSLSubtract._LoadVCLLibrary_();
if ( !Opened )
	base.OpenVcl("TSLSubtract", FormInitSection, m_FromDesignMode || m_InUpdate == 0);
// The positive pin is created and registered before the negative one.
__m_VCL_PositiveInputPin = new OpenWire.Proxy.SinkPin(this, "PositiveInputPin");
OpenWire.Proxy.Pin.OWPinRegister(PositiveInputPin);
__m_VCL_NegativeInputPin = new OpenWire.Proxy.SinkPin(this, "NegativeInputPin");
OpenWire.Proxy.Pin.OWPinRegister(NegativeInputPin);
// Passes Opened as true because the native block is open by now.
base._VCL_InitializeDefaults(FormInitSection, true);
}

   /// <summary>
   /// Same construction rules as Snapshot: m_InUpdate is raised during initialization, and the
   /// partly built object is disposed if initialization throws.
   /// </summary>
   public Subtract(System.ComponentModel.IComponent root, bool FormInitSection, bool Opened) : base(root, FormInitSection, false)
   {
   bool initialized = false;
   try
   {
   m_InUpdate = ( (System.Byte)( m_InUpdate +1 ) );
   _VCL_InitializeDefaults(root != null , true);
   m_InUpdate = ( (System.Byte)( m_InUpdate -1 ) );
   initialized = true;
   }
   finally	
   {
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

   public Subtract(System.ComponentModel.IComponent root, bool FormInitSection) : base(root, FormInitSection, false)
   {
   bool initialized = false;
   try
   {
   m_InUpdate = ( (System.Byte)( m_InUpdate +1 ) );
   _VCL_InitializeDefaults(root != null , false);
   m_InUpdate = ( (System.Byte)( m_InUpdate -1 ) );
   initialized = true;
   }
   finally	
   {
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

   public Subtract(System.Boolean FormInitSection) : base(FormInitSection)
   {
   bool initialized = false;
   try
   {
   _VCL_InitializeDefaults(FormInitSection, false);
   initialized = true;
   }
   finally	
   {
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

   public Subtract(System.ComponentModel.IContainer container) : base(container)
   {
   bool initialized = false;
   try
   {
   m_InUpdate = ( (System.Byte)( m_InUpdate +1 ) );
   _VCL_InitializeDefaults(container != null , false);
   m_InUpdate = ( (System.Byte)( m_InUpdate -1 ) );
   initialized = true;
   }
   finally	
   {
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

   public Subtract(System.ComponentModel.IComponent root) : base(root)
   {
   bool initialized = false;
   try
   {
   m_InUpdate = ( (System.Byte)( m_InUpdate +1 ) );
   _VCL_InitializeDefaults(root != null , false);
   m_InUpdate = ( (System.Byte)( m_InUpdate -1 ) );
   initialized = true;
   }
   finally	
   {
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

   /// <summary>
   /// The int argument is not read; Opened is true, so no native block is opened here.
   /// </summary>
   public Subtract(int Unused) : base(100)
   {
   bool initialized = false;
   try
   {
   _VCL_InitializeDefaults(false, true);
   initialized = true;
   }
   finally	
   {
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

   public Subtract() : base(100)
   {
   bool initialized = false;
   try
   {
   _VCL_InitializeDefaults(false, false);
   initialized = true;
   }
   finally	
   {
   if ( ! initialized )
   	base.Dispose(true);
    }
   }

    private static void DisposeIfDisposable(object value)
    {
    System.IDisposable disposable = value as System.IDisposable;
    if ( disposable != null )
    	disposable.Dispose();
    }

    /// <summary>
    /// Deletes both pins from the registry and then disposes them; an already disposed component is
    /// skipped.
    /// </summary>
    void DisposeComponents()
    {
    if ( m_IsDisposed )
    	return;
	OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_PositiveInputPin);
	OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_NegativeInputPin);
	DisposeIfDisposable(__m_VCL_PositiveInputPin);
	DisposeIfDisposable(__m_VCL_NegativeInputPin);
    }

   /// <summary>
   /// As in Snapshot, the base dispose runs in a finally block even if pin cleanup throws.
   /// </summary>
   protected  override  void Dispose(bool Disposing)
   {
   if ( Disposing )
   	{
   	try
   	{
	DisposeComponents();
	}
	finally	
	{
   		base.Dispose(true);
	 	}
	}
      else
      base.Dispose(false);
   }

}
}
