/*
 * Wraps a native player object, reached through the handle from Get_Own_Handle, as a designable
 * component with an output pin, a file name input pin, a progress state pin, and progress and
 * error events. While no native handle exists, the Mode, FileName and CurrentSample setters park
 * values in a private temporary storage object, and the getters read them back from it.
 * VCL_PopulateFromStorage later replays the assigned values into the native object once a handle
 * is present, and VCL_PopulateStorage snapshots them before its base call. Every constructor runs
 * _VCL_InitializeDefaults, which opens the native object, creates the event dispatchers and pins,
 * and registers the pins.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab
{
    [Description("Plays signal from file.")]
    [Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
    [ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(Player))]
    [TypeConverter(typeof(Vcl.VCLComponentConverter))]
    public class Player : CommonBaseRealGen
    {
        private OpenWire.Proxy.SourcePin FOutputPin;
        private OpenWire.Proxy.SinkPin FFileNamePin;
        private OpenWire.Proxy.StatePin FProgressPin;
        private ProgressEvent FOnProgress;
        /// <summary>
        /// Receives the combined Progress delegate under the name "OnProgress" on every add and
        /// remove; it is created in _VCL_InitializeDefaults, so the event accessors depend on
        /// initialization having run.
        /// </summary>
        private Ixvotix.SignalLab.Native.SLLogger._ProgressEvent_ FOnProgressDispatch;
        private ErrorEvent FOnError;
        private Ixvotix.SignalLab.Native.SLLogger._ErrorEvent_ FOnErrorDispatch;
        /// <summary>
        /// Holds property values while they are not in the native object, and is null once they
        /// have been replayed or discarded. While it is non-null, the Mode, FileName and
        /// CurrentSample accessors look at it before the native object.
        /// </summary>
        private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Get_Has_Storage()
        {
            return __VCL_TMP_Storage__ != null;
        }

        /// <summary>
        /// Creates storage only if none exists. It copies Mode and FileName into it only when a
        /// handle exists to read them from. The copy is made before the field is assigned, because
        /// while the field is null those getters read the native object. The base call runs in
        /// every case.
        /// </summary>
        public override void VCL_PopulateStorage([MarshalAs(UnmanagedType.U1)] bool InvalidateHandle)
        {
            if (__VCL_TMP_Storage__ == null)
            {
                __T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
                if (this.Get_Own_Handle() != 0)
                {
                    storage.Mode.Set(Mode);
                    storage.FileName.Set(FileName);
                }
                __VCL_TMP_Storage__ = storage;
            }
            base.VCL_PopulateStorage(InvalidateHandle);
        }

        /// <summary>
        /// Acts only when a native handle exists; otherwise only the base call runs and any storage
        /// stays in place.
        /// </summary>
        public override void VCL_PopulateFromStorage()
        {
            if (this.Get_Own_Handle() != 0)
            {
                if (__VCL_TMP_Storage__ != null)
                {
                    __T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
                    // The field is cleared before the values are replayed because each setter
                    // writes to storage while the field is non-null. With the field null and a
                    // handle present, the setters go to the native object. For example, a Mode
                    // stored before the handle existed is written here through
                    // VCL_SetIntegerProperty.
                    __VCL_TMP_Storage__ = null;
                    // Only slots that were actually assigned are replayed, so unset properties
                    // keep whatever the native object already holds.
                    if (storage.Mode.IsAssigned())
                        Mode = storage.Mode.Get();
                    if (storage.FileName.IsAssigned())
                        FileName = storage.FileName.Get();
                    if (storage.CurrentSample.IsAssigned())
                        CurrentSample = storage.CurrentSample.Get();
                    IDisposable disposable = storage as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }
                // Runs on every call that has a handle, even with no storage, and passes the
                // current combined delegates so the native side matches the managed handler lists.
                FOnProgressDispatch.CheckReff(this.Get_Own_Handle(), "OnProgress", FOnProgress);
                FOnErrorDispatch.CheckReff(this.Get_Own_Handle(), "OnError", FOnError);
            }
            base.VCL_PopulateFromStorage();
        }

        [Description("Player progress notification event.")]
        public event ProgressEvent Progress
        {
            add
            {
                // The combined delegate, not just the added one, goes to the dispatcher, so it
                // always sees the full handler list; combining with a null field yields value
                // itself.
                FOnProgress = (ProgressEvent)Delegate.Combine(FOnProgress, value);
                FOnProgressDispatch.AddReff(this.Get_Own_Handle(), "OnProgress", FOnProgress);
            }
            remove
            {
                // After the last handler is removed the field becomes null, and that null is what
                // RemoveReff receives.
                FOnProgress = (ProgressEvent)Delegate.Remove(FOnProgress, value);
                FOnProgressDispatch.RemoveReff(this.Get_Own_Handle(), "OnProgress", FOnProgress);
            }
        }

        [Description("Occurs on file error.")]
        public event ErrorEvent Error
        {
            add
            {
                // Same pattern as Progress, keyed by the name "OnError".
                FOnError = (ErrorEvent)Delegate.Combine(FOnError, value);
                FOnErrorDispatch.AddReff(this.Get_Own_Handle(), "OnError", FOnError);
            }
            remove
            {
                FOnError = (ErrorEvent)Delegate.Remove(FOnError, value);
                FOnErrorDispatch.RemoveReff(this.Get_Own_Handle(), "OnError", FOnError);
            }
        }

        [Category("OpenWire")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Description("The output pin of the player.")]
        public OpenWire.Proxy.SourcePin OutputPin
        {
            get { return FOutputPin; }
            // The passed pin is handed to a new SourcePin built for this component under the name
            // "OutputPin", and that new pin is what gets stored and registered.
            set
            {
                FOutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
            }
        }

        [Category("OpenWire")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("The File Name pin of the Player.")]
        [Browsable(true)]
        public OpenWire.Proxy.SinkPin FileNamePin
        {
            get { return FFileNamePin; }
            // Same rebuild-and-register pattern as OutputPin, with a SinkPin named "FileNamePin".
            set
            {
                FFileNamePin = new OpenWire.Proxy.SinkPin(this, "FileNamePin", value);
                OpenWire.Proxy.Pin.OWPinRegister(FileNamePin);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("The Play Progress Pin of the player.")]
        [Browsable(true)]
        [Category("OpenWire")]
        public OpenWire.Proxy.StatePin ProgressPin
        {
            get { return FProgressPin; }
            // Same rebuild-and-register pattern, with a StatePin named "ProgressPin".
            set
            {
                FProgressPin = new OpenWire.Proxy.StatePin(this, "ProgressPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(ProgressPin);
            }
        }

        [DefaultValue(PlayerMode.Stop)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Specifies the player mode - pmStop, pmRepeat, pmZero.")]
        [Browsable(true)]
        [Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public PlayerMode Mode
        {
            // Reads from storage whenever storage exists, then from the native integer property
            // when a handle exists, and otherwise falls back to PlayerMode.Stop, which matches
            // DefaultValue.
            get
            {
                if (__VCL_TMP_Storage__ != null)
                    return __VCL_TMP_Storage__.Mode.Get();
                if (this.Get_Own_Handle() != 0)
                    return (PlayerMode)Vcl.Native.Access.VCL_GetIntegerProperty(this.Get_VCL_Handle(), "Mode");
                return PlayerMode.Stop;
            }
            // With no handle and no storage, storage is created so the value is kept. With a
            // handle and no storage, the value goes straight to the native property as an integer.
            // If storage exists while a handle is present, the value still goes to storage until
            // VCL_PopulateFromStorage replays it.
            set
            {
                if (this.Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                if (__VCL_TMP_Storage__ != null)
                    __VCL_TMP_Storage__.Mode.Set(value);
                else
                    Vcl.Native.Access.VCL_SetIntegerProperty(this.Get_VCL_Handle(), "Mode", (int)value);
            }
        }

        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Name of the file to be Played.")]
        [Browsable(true)]
        [Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string FileName
        {
            get
            {
                // Storage is used only when its FileName slot was assigned. Otherwise the native
                // string is read, or "" is returned when there is no handle.
                if (__VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.FileName.IsAssigned())
                    return __VCL_TMP_Storage__.FileName.Get();
                if (this.Get_Own_Handle() != 0)
                    return Vcl.Native.Access.VCL_GetStringProperty(this.Get_VCL_Handle(), "FileName");
                return "";
            }
            set
            {
                if (this.Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                if (__VCL_TMP_Storage__ != null)
                    __VCL_TMP_Storage__.FileName.Set(value);
                else
                    Vcl.Native.Access.VCL_SetStringProperty(this.Get_VCL_Handle(), "FileName", value);
            }
        }

        [Description("Returns the total number of data samples in the file.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public long SamplesCount
        {
            // Always asks the native object through the handle; there is no storage fallback here.
            get { return Ixvotix.SignalLab.Native.TSLPlayer.GetSamplesCount(this.Get_Own_Handle()); }
        }

        [Browsable(false)]
        [Description("Current data sample being played.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public long CurrentSample
        {
            // Same order as Mode: storage first, then the native current sample, then 0.
            get
            {
                if (__VCL_TMP_Storage__ != null)
                    return __VCL_TMP_Storage__.CurrentSample.Get();
                if (this.Get_Own_Handle() != 0)
                    return Ixvotix.SignalLab.Native.TSLPlayer.GetCurrentSample(this.Get_Own_Handle());
                return 0L;
            }
            // Routes values like the Mode setter; on the native path it calls SetSample rather
            // than setting a named property.
            set
            {
                if (this.Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                if (__VCL_TMP_Storage__ != null)
                    __VCL_TMP_Storage__.CurrentSample.Set(value);
                else
                    Ixvotix.SignalLab.Native.TSLPlayer.SetSample(this.Get_Own_Handle(), value);
            }
        }

        public override void Pump()
        {
            // Forwards to the native Pump for this handle; no managed state is touched.
            Ixvotix.SignalLab.Native.TSLPlayer.Pump(this.Get_Own_Handle());
        }

        /// <summary>
        /// Registers the three pins before the base class registers its own.
        /// </summary>
        public override void _VCL_RegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinRegister(OutputPin);

            OpenWire.Proxy.Pin.OWPinRegister(FileNamePin);

            OpenWire.Proxy.Pin.OWPinRegister(ProgressPin);

            base._VCL_RegisterPins();
        }

        /// <summary>
        /// Mirrors _VCL_RegisterPins, removing the three pins before the base class removes its
        /// own.
        /// </summary>
        public override void _VCL_UnRegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);

            OpenWire.Proxy.Pin.OWPinDeleted(FileNamePin);

            OpenWire.Proxy.Pin.OWPinDeleted(ProgressPin);

            base._VCL_UnRegisterPins();
        }

        /// <summary>
        /// Discards stored values without replaying them, disposing the storage object if it
        /// implements IDisposable, then defers to the base class.
        /// </summary>
        public override void VCL_DestroyIntStorage()
        {
            if (__VCL_TMP_Storage__ != null)
            {
                IDisposable disposable = __VCL_TMP_Storage__ as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
                __VCL_TMP_Storage__ = null;
            }
            base.VCL_DestroyIntStorage();
        }

        /// <summary>
        /// Does nothing while m_InUpdate is non-zero. Otherwise it reruns _VCL_InitializeDefaults,
        /// which calls OpenVcl and rebuilds the dispatchers and pins, and then drops any stored
        /// values unless called from an add-range.
        /// </summary>
        public override void MakeVCLInstance([MarshalAs(UnmanagedType.U1)] bool FromAddRange)
        {
            if (m_InUpdate != 0)
                return;

            _VCL_InitializeDefaults(false, false);
            if (!FromAddRange)
                VCL_DestroyIntStorage();
        }

        /// <summary>
        /// Loads the native library and opens the object by its class name unless Opened. OpenVcl's
        /// third argument is true in design mode or when m_InUpdate is zero. It then builds both
        /// dispatchers and all three pins, registering each pin, and passes true as Opened to the
        /// base.
        /// </summary>
        protected void _VCL_InitializeDefaults([MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened)
        {
            Ixvotix.SignalLab.Native.TSLPlayer._LoadVCLLibrary_();
            // When Opened is true the native object is not opened here, for example in the
            // three-argument and compatibility constructors.
            if (!Opened)
                base.OpenVcl("TSLPlayer", FormInitSection, m_FromDesignMode || m_InUpdate == 0);
            // The dispatchers must exist before any Progress or Error handler is added, since the
            // event accessors call them.
            FOnProgressDispatch = new Ixvotix.SignalLab.Native.SLLogger._ProgressEvent_(this);
            FOnErrorDispatch = new Ixvotix.SignalLab.Native.SLLogger._ErrorEvent_(this);
            FOutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
            OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
            FFileNamePin = new OpenWire.Proxy.SinkPin(this, "FileNamePin");
            OpenWire.Proxy.Pin.OWPinRegister(FileNamePin);
            FProgressPin = new OpenWire.Proxy.StatePin(this, "ProgressPin");
            OpenWire.Proxy.Pin.OWPinRegister(ProgressPin);
            base._VCL_InitializeDefaults(FormInitSection, true);
        }

        /// <summary>
        /// Raises m_InUpdate during initialization, so a MakeVCLInstance call meanwhile returns
        /// early; the FormInitSection passed on is root != null rather than the parameter.
        /// </summary>
        public Player(IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened) : base(root, FormInitSection, false)
        {
            // If _VCL_InitializeDefaults throws, initialized stays false and the finally block
            // disposes the base part before the exception propagates.
            bool initialized = false;
            try
            {
                m_InUpdate++;
                _VCL_InitializeDefaults(root != null, true);
                m_InUpdate--;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Same as the three-argument form, except that the native object is opened during
        /// initialization.
        /// </summary>
        public Player(IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(root, FormInitSection, false)
        {
            bool initialized = false;
            try
            {
                m_InUpdate++;
                _VCL_InitializeDefaults(root != null, false);
                m_InUpdate--;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Does not raise m_InUpdate, and passes its own parameter on as FormInitSection.
        /// </summary>
        public Player([MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(FormInitSection)
        {
            bool initialized = false;
            try
            {
                _VCL_InitializeDefaults(FormInitSection, false);
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// FormInitSection becomes true whenever a container is supplied.
        /// </summary>
        public Player(IContainer container) : base(container)
        {
            bool initialized = false;
            try
            {
                m_InUpdate++;
                _VCL_InitializeDefaults(container != null, false);
                m_InUpdate--;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Same as the container form, with FormInitSection true when a root is supplied.
        /// </summary>
        public Player(IComponent root) : base(root)
        {
            bool initialized = false;
            try
            {
                m_InUpdate++;
                _VCL_InitializeDefaults(root != null, false);
                m_InUpdate--;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// The base receives 100, and initialization runs with Opened true, as in the
        /// three-argument form.
        /// </summary>
        public Player(int compatibility) : base(100)
        {
            bool initialized = false;
            try
            {
                _VCL_InitializeDefaults(false, true);
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// The base receives 100, FormInitSection is false, and this constructor does not raise
        /// m_InUpdate before OpenVcl is called.
        /// </summary>
        public Player() : base(100)
        {
            bool initialized = false;
            try
            {
                _VCL_InitializeDefaults(false, false);
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Returns at once if already disposed. Otherwise it disposes any storage, unregisters the
        /// pins before disposing them, and clears both event links on the native side. It then
        /// disposes each pin that implements IDisposable.
        /// </summary>
        private void ReleaseResources()
        {
            if (m_IsDisposed)
                return;

            if (__VCL_TMP_Storage__ != null)
            {
                IDisposable storage = __VCL_TMP_Storage__ as IDisposable;
                if (storage != null)
                    storage.Dispose();
            }
            OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
            OpenWire.Proxy.Pin.OWPinDeleted(FileNamePin);
            OpenWire.Proxy.Pin.OWPinDeleted(ProgressPin);
            FOnProgressDispatch.ClearReff(this.Get_Own_Handle(), "OnProgress");
            FOnErrorDispatch.ClearReff(this.Get_Own_Handle(), "OnError");
            IDisposable outputPin = FOutputPin as IDisposable;
            if (outputPin != null)
                outputPin.Dispose();
            IDisposable fileNamePin = FFileNamePin as IDisposable;
            if (fileNamePin != null)
                fileNamePin.Dispose();
            IDisposable progressPin = FProgressPin as IDisposable;
            if (progressPin != null)
                progressPin.Dispose();
        }

        /// <summary>
        /// When disposing is true, managed resources are released first, and the finally block
        /// makes base.Dispose(true) run even if that throws. On the other path only the base is
        /// disposed.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Holds one slot per stored property, and each slot tracks whether it was assigned;
        /// VCL_PopulateFromStorage checks that before replaying.
        /// </summary>
        private class __T_VCL_TMP_STORAGE__
        {
            public Vcl.VclTmpStorage<PlayerMode> Mode;
            public Vcl.VclTmpStorage<string> FileName;
            public Vcl.VclTmpStorage<long> CurrentSample;
        }
    }
}
