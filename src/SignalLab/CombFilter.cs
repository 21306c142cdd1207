/*
 * Wraps a native comb filter instance so .NET designers and code can use its Coefficient, Delay
 * and Feed settings as properties. A property goes straight to the native side through
 * Vcl.Native.Access when Get_Own_Handle() is nonzero and no buffer exists. Otherwise the value is
 * held in a private __T_VCL_TMP_STORAGE__ buffer. VCL_PopulateStorage copies native values into
 * that buffer, VCL_PopulateFromStorage pushes assigned values back and clears it, and
 * VCL_DestroyIntStorage drops it without applying anything. Every constructor runs
 * _VCL_InitializeDefaults, which loads the native library and opens the "TSLCombFilter" instance
 * unless told it is already opened.
 */
namespace Ixvotix.SignalLab
{
    /// <summary>Performs a Comb filter over the input signal.</summary>
    [global::System.ComponentModel.Designer(typeof(global::Ixvotix.Design.SignalLab.LocalComponentDesigner))]
    [global::System.Drawing.ToolboxBitmap(typeof(global::Ixvotix.SignalLab.CombFilter))]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.TypeConverter(typeof(global::Vcl.VCLComponentConverter))]
    [global::System.ComponentModel.Description("Performs a Comb filter over the input signal.")]
    public class CombFilter : global::Ixvotix.SignalLab.CommonRealFilter
    {
        /// <summary>
        /// Buffer for property values, or null when reads and writes go directly to the native
        /// instance. A setter creates it on demand whenever Get_Own_Handle() is zero, and
        /// VCL_PopulateStorage creates it on request.
        /// </summary>
        private global::Ixvotix.SignalLab.CombFilter.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
        /// <summary>
        /// True from the moment a buffer is created until VCL_PopulateFromStorage or
        /// VCL_DestroyIntStorage sets the field back to null.
        /// </summary>
        [global::System.Runtime.InteropServices.PreserveSig()]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Get_Has_Storage ()
        {
            return __VCL_TMP_Storage__ != null;
        }
        
        /// <summary>
        /// Makes sure a buffer exists before the base runs. An existing buffer is kept unchanged,
        /// so values already written into it are not overwritten by a fresh snapshot.
        /// </summary>
        public override void VCL_PopulateStorage ([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool InvalidateHandle)
        {
            if (__VCL_TMP_Storage__ == null)
            {
                global::Ixvotix.SignalLab.CombFilter.__T_VCL_TMP_STORAGE__ temp = (new global::Ixvotix.SignalLab.CombFilter.__T_VCL_TMP_STORAGE__());
                // Without a handle there is nothing native to read, so the new buffer starts with
                // no assigned slots.
                if (this.Get_Own_Handle() != 0)
                {
                    // These reads go through the properties while the field is still null, so each
                    // getter reaches the native instance rather than the empty new buffer.
                    temp.Coefficient.Set(this.Coefficient);
                    temp.Delay.Set(this.Delay);
                    temp.Feed.Set(this.Feed);
                }
                // Assigned only after the snapshot; assigning it first would make the getters
                // above read back from the empty buffer.
                __VCL_TMP_Storage__ = temp;
            }
            base.VCL_PopulateStorage(InvalidateHandle);
        }
        
        /// <summary>
        /// Does nothing of its own unless there is both a handle and a buffer, and always ends by
        /// calling the base.
        /// </summary>
        public override void VCL_PopulateFromStorage ()
        {
            if ((this.Get_Own_Handle() != 0) && (__VCL_TMP_Storage__ != null))
            {
                global::Ixvotix.SignalLab.CombFilter.__T_VCL_TMP_STORAGE__ temp = __VCL_TMP_Storage__;
                // Cleared before the setters run, because every setter writes into the buffer
                // while one exists; keeping it would store the values back into the same buffer
                // instead of sending them to the native instance.
                __VCL_TMP_Storage__ = null;
                // Only assigned slots are applied, so an unset property keeps its native value.
                // Example: a buffer holding only Delay = 50 sends Delay 50 and leaves Coefficient
                // and Feed as they are.
                if (temp.Coefficient.IsAssigned())
                    this.Coefficient = temp.Coefficient.Get();
                if (temp.Delay.IsAssigned())
                    this.Delay = temp.Delay.Get();
                if (temp.Feed.IsAssigned())
                    this.Feed = temp.Feed.Get();
                global::System.IDisposable disposable = (temp as global::System.IDisposable);
                if (((disposable != null)))
                    disposable.Dispose();
            }
            base.VCL_PopulateFromStorage();
        }
        
        /// <summary>
        /// One VclTmpStorage slot per property; IsAssigned marks slots that received a value, which
        /// VCL_PopulateFromStorage and the Delay getter use to skip unset slots.
        /// </summary>
        private class __T_VCL_TMP_STORAGE__
        {
            public global::Vcl.VclTmpStorage<double> Coefficient;
            public global::Vcl.VclTmpStorage<uint> Delay;
            public global::Vcl.VclTmpStorage<global::Ixvotix.SignalLab.CombFeed> Feed;
        }
        /// <summary>Specifies the multiplication coefficient for the Comb filter.</summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.Editor(typeof(global::Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [global::System.ComponentModel.Description("Specifies the multiplication coefficient for the Comb filter.")]
        public double Coefficient
        {
            get
            {
                // Whenever a buffer exists its Coefficient slot is returned, whether or not
                // Coefficient was set in it, so the native value is not consulted. With no buffer
                // and no handle the result is 0.0.
                if (__VCL_TMP_Storage__ != null)
                    return __VCL_TMP_Storage__.Coefficient.Get();
                if (this.Get_Own_Handle() != 0)
                    return global::Vcl.Native.Access.VCL_GetDoubleProperty(this.Get_VCL_Handle(), ("Coefficient"));
                else
                    return 0.0;
            }
            set
            {
                // Routing shared by all three setters: with no handle a buffer is created, any
                // existing buffer takes the value, and only with a handle and no buffer does the
                // value go to the native property. Example: on a fresh instance with handle 0,
                // setting Coefficient to 0.5 creates the buffer and stores 0.5 in it.
                if ((this.Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                {
                    __VCL_TMP_Storage__ = new global::Ixvotix.SignalLab.CombFilter.__T_VCL_TMP_STORAGE__();
                }
                if (__VCL_TMP_Storage__ != null)
                {
                    __VCL_TMP_Storage__.Coefficient.Set(value);
                }
                else
                {
                    global::Vcl.Native.Access.VCL_SetDoubleProperty(this.Get_VCL_Handle(), ("Coefficient"), value);
                }
            }
        }
        /// <summary>Specifies the delay in samples.</summary>
        [global::System.ComponentModel.DefaultValue(typeof(uint), "1000")]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.Editor(typeof(global::Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [global::System.ComponentModel.Description("Specifies the delay in samples.")]
        public uint Delay
        {
            get
            {
                // The buffer is used only when its Delay slot is assigned; otherwise this falls
                // through to the native "Delay" value, or to 1000 without a handle, matching the
                // DefaultValue attribute. Example: a buffer created by setting Coefficient, with
                // no handle, still reads Delay as 1000.
                if (__VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Delay.IsAssigned())
                    return __VCL_TMP_Storage__.Delay.Get();
                if (this.Get_Own_Handle() != 0)
                    return global::Vcl.Native.Access.VCL_GetCardinalProperty(this.Get_VCL_Handle(), ("Delay"));
                else
                    return 1000;
            }
            set
            {
                if ((this.Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                {
                    __VCL_TMP_Storage__ = new global::Ixvotix.SignalLab.CombFilter.__T_VCL_TMP_STORAGE__();
                }
                if (__VCL_TMP_Storage__ != null)
                {
                    __VCL_TMP_Storage__.Delay.Set(value);
                }
                else
                {
                    // Sent as an unsigned cardinal property, so the full uint range passes through
                    // without conversion.
                    global::Vcl.Native.Access.VCL_SetCardinalProperty(this.Get_VCL_Handle(), ("Delay"), value);
                }
            }
        }
        /// <summary>Specifies the type of feed ( Forward or Back ).</summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.Editor(typeof(global::Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
        [global::System.ComponentModel.DefaultValue(global::Ixvotix.SignalLab.CombFeed.Forwards)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [global::System.ComponentModel.Description("Specifies the type of feed ( Forward or Back ).")]
        public global::Ixvotix.SignalLab.CombFeed Feed
        {
            // Reads prefer buffered values, then the native block, then the DefaultValue.
            get
            {
                // As with Coefficient, an existing buffer wins even if Feed was never set in it.
                if (__VCL_TMP_Storage__ != null)
                    return __VCL_TMP_Storage__.Feed.Get();
                if (this.Get_Own_Handle() != 0)
                    return ((global::Ixvotix.SignalLab.CombFeed)(global::Vcl.Native.Access.VCL_GetIntegerProperty(this.Get_VCL_Handle(), ("Feed"))));
                else
                    return global::Ixvotix.SignalLab.CombFeed.Forwards;
            }
            set
            {
                if ((this.Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                {
                    __VCL_TMP_Storage__ = new global::Ixvotix.SignalLab.CombFilter.__T_VCL_TMP_STORAGE__();
                }
                if (__VCL_TMP_Storage__ != null)
                {
                    __VCL_TMP_Storage__.Feed.Set(value);
                }
                else
                {
                    // Stored natively as the enum's underlying int.
                    global::Vcl.Native.Access.VCL_SetIntegerProperty(this.Get_VCL_Handle(), ("Feed"), ((int)(value)));
                }
            }
        }
        /// <summary>
        /// Exposes the base's fBinaryData. Assigning a non-null value also calls SetOwner(this) to
        /// tie the data to this filter; null is stored without that call.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::Vcl.VclBinaryData InternalData
        {
            get
            {
                return fBinaryData;
            }
            set
            {
                fBinaryData = value;
                if (this.fBinaryData != null) this.fBinaryData.SetOwner(this);
            }
        }
        /// <summary>
        /// Discards buffered values without applying them, then lets the base clear its own
        /// storage.
        /// </summary>
        public override void VCL_DestroyIntStorage ()
        {
            if (__VCL_TMP_Storage__ != null)
            {
                global::System.IDisposable disposable = (__VCL_TMP_Storage__ as global::System.IDisposable);
                if (((disposable != null)))
                    disposable.Dispose();
                __VCL_TMP_Storage__ = null;
            }
            base.VCL_DestroyIntStorage();
        }
        
        /// <summary>
        /// Builds the native instance only when m_InUpdate is zero, so calls made while a
        /// constructor has raised it do nothing. Afterwards the buffer is discarded unless
        /// FromAddRange is true, in which case buffered values are kept.
        /// </summary>
        public override void MakeVCLInstance ([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FromAddRange)
        {
            if (this.m_InUpdate == 0)
            {
                this._VCL_InitializeDefaults(false, false);
                if (!(FromAddRange))
                {
                    VCL_DestroyIntStorage();
                }
            }
        }
        
        /// <summary>
        /// Runs only when not already marked disposed and a buffer exists, and disposes the buffer
        /// only if it implements IDisposable; the field itself is left set.
        /// </summary>
        private void _VCL_Dispose ()
        {
            if (!(this.m_IsDisposed) && (__VCL_TMP_Storage__ != null))
            {
                global::System.IDisposable disposable = (__VCL_TMP_Storage__ as global::System.IDisposable);
                if (((disposable != null)))
                    disposable.Dispose();
            }
        }
        
        /// <summary>
        /// On explicit disposal the local cleanup runs first, and base.Dispose(true) sits in
        /// finally so it still runs if that cleanup throws. The finalizer path goes straight to
        /// base.Dispose(false).
        /// </summary>
        protected override void Dispose ([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool Disposing)
        {
            if (Disposing)
            {
                try
                {
                    _VCL_Dispose();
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
        /// Loads the TSLCombFilter native library first, then opens the instance unless Opened is
        /// true. The third OpenVcl argument is true in design mode or when m_InUpdate is zero, so
        /// constructors that raise m_InUpdate open with it false outside design mode. The base call
        /// is always made with Opened true.
        /// </summary>
        protected void _VCL_InitializeDefaults ([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool Opened)
        {
            global::Ixvotix.SignalLab.Native.TSLCombFilter._LoadVCLLibrary_();
            if (!(Opened))
            {
                this.OpenVcl(("TSLCombFilter"), FormInitSection, this.m_FromDesignMode || this.m_InUpdate == 0);
            }
            base._VCL_InitializeDefaults(FormInitSection, true);
        }
        
        /// <summary>
        /// Initialization always runs with Opened true here, so OpenVcl is skipped, and root !=
        /// null is passed as FormInitSection.
        /// </summary>
        public CombFilter (global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool Opened) : 
                base(root, FormInitSection, false)
        {
            // fail stays true unless initialization finishes; on an exception the finally block
            // disposes the base before the exception leaves the constructor.
            bool fail = true;
            try
            {
                this.m_InUpdate++;
                this._VCL_InitializeDefaults((root != null), true);
                this.m_InUpdate--;
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Opens the native instance using root != null as FormInitSection; the FormInitSection
        /// parameter only reaches the base constructor.
        /// </summary>
        public CombFilter (global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection) : 
                base(root, FormInitSection, false)
        {
            bool fail = true;
            try
            {
                this.m_InUpdate++;
                this._VCL_InitializeDefaults((root != null), false);
                this.m_InUpdate--;
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// FormInitSection drives both the base and the native open, and m_InUpdate is not raised,
        /// so the OpenVcl flag depends on its value as the base left it.
        /// </summary>
        public CombFilter ([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection) : 
                base(FormInitSection)
        {
            bool fail = true;
            try
            {
                this._VCL_InitializeDefaults(FormInitSection, false);
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Same guarded open as the root constructors, with container != null as FormInitSection.
        /// </summary>
        public CombFilter (global::System.ComponentModel.IContainer container) : 
                base(container)
        {
            bool fail = true;
            try
            {
                this.m_InUpdate++;
                this._VCL_InitializeDefaults((container != null), false);
                this.m_InUpdate--;
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Root-only variant: raises m_InUpdate and opens with root != null as FormInitSection.
        /// </summary>
        public CombFilter (global::System.ComponentModel.IComponent root) : 
                base(root)
        {
            bool fail = true;
            try
            {
                this.m_InUpdate++;
                this._VCL_InitializeDefaults((root != null), false);
                this.m_InUpdate--;
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Skips OpenVcl by passing Opened true, with FormInitSection false.
        /// </summary>
        public CombFilter (int Unused) : 
                base(100)
        {
            bool fail = true;
            try
            {
                this._VCL_InitializeDefaults(false, true);
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Opens the native instance with FormInitSection false and without raising m_InUpdate.
        /// </summary>
        public CombFilter() : 
                base(100)
        {
            bool fail = true;
            try
            {
                this._VCL_InitializeDefaults(false, false);
                fail = false;
            }
            finally
            {
                if (fail)
                {
                    base.Dispose(true);
                }
            }
        }
    }
}
