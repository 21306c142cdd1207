/*
 * Wraps a native "TSLConjugate" complex filter and exposes its single boolean setting, Flip. Flip
 * is read and written through the native integer property "Flip" when Get_Own_Handle() is nonzero
 * and no buffer exists. Otherwise it is held in a private __T_VCL_TMP_STORAGE__ buffer.
 * VCL_PopulateStorage copies the native value into that buffer, VCL_PopulateFromStorage applies it
 * and clears the buffer, and VCL_DestroyIntStorage discards it. Constructors run
 * _VCL_InitializeDefaults, which loads the library and opens the native instance unless told it is
 * already opened.
 */
namespace Ixvotix.SignalLab
{
    /// <summary>Performs Conjugater conversion.</summary>
    [global::System.Drawing.ToolboxBitmap(typeof(global::Ixvotix.SignalLab.Conjugate))]
    [global::System.ComponentModel.Designer(typeof(global::Ixvotix.Design.SignalLab.LocalComponentDesigner))]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.TypeConverter(typeof(global::Vcl.VCLComponentConverter))]
    [global::System.ComponentModel.Description("Performs Conjugater conversion.")]
    public class Conjugate : global::Ixvotix.SignalLab.CommonComplexFilter
    {
        /// <summary>
        /// Buffer for Flip, or null when the property goes directly to the native instance. The
        /// setter creates it whenever Get_Own_Handle() is zero.
        /// </summary>
        private global::Ixvotix.SignalLab.Conjugate.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
        /// <summary>
        /// True from buffer creation until VCL_PopulateFromStorage or VCL_DestroyIntStorage sets
        /// the field back to null.
        /// </summary>
        [global::System.Runtime.InteropServices.PreserveSig()]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Get_Has_Storage ()
        {
            return __VCL_TMP_Storage__ != null;
        }
        
        /// <summary>
        /// Creates a buffer only if none exists, so a value already buffered is not overwritten by
        /// a fresh snapshot.
        /// </summary>
        public override void VCL_PopulateStorage ([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool InvalidateHandle)
        {
            if (__VCL_TMP_Storage__ == null)
            {
                global::Ixvotix.SignalLab.Conjugate.__T_VCL_TMP_STORAGE__ temp = (new global::Ixvotix.SignalLab.Conjugate.__T_VCL_TMP_STORAGE__());
                if (this.Get_Own_Handle() != 0)
                {
                    // Read through the property while the field is still null, so the getter
                    // returns the native value rather than the empty new buffer.
                    temp.Flip.Set(this.Flip);
                }
                __VCL_TMP_Storage__ = temp;
            }
            base.VCL_PopulateStorage(InvalidateHandle);
        }
        
        public override void VCL_PopulateFromStorage ()
        {
            // Applies the buffered value only when there is both a handle and a buffer; the base
            // is called either way.
            if (this.Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null)
            {
                global::Ixvotix.SignalLab.Conjugate.__T_VCL_TMP_STORAGE__ temp = __VCL_TMP_Storage__;
                // Cleared before the setter runs, because the setter writes into any existing
                // buffer; without this, Flip would be stored back into the buffer instead of
                // reaching the native instance.
                __VCL_TMP_Storage__ = null;
                // An unassigned slot is skipped, so the native Flip keeps its current value.
                if (temp.Flip.IsAssigned())
                    this.Flip = temp.Flip.Get();
                global::System.IDisposable disposable = (temp as global::System.IDisposable);
                if (((disposable != null)))
                    disposable.Dispose();
            }
            base.VCL_PopulateFromStorage();
        }
        
        /// <summary>
        /// Holds one VclTmpStorage slot whose IsAssigned state tells VCL_PopulateFromStorage
        /// whether Flip was set.
        /// </summary>
        private class __T_VCL_TMP_STORAGE__
        {
            public global::Vcl.VclTmpStorage<bool> Flip;
        }
        /// <summary>Reverse order.</summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.Editor(typeof(global::Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
        [global::System.ComponentModel.DefaultValue(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [global::System.ComponentModel.Description("Reverse order.")]
        public bool Flip
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // An existing buffer is returned even if Flip was never set in it.
                if (__VCL_TMP_Storage__ != null)
                    return __VCL_TMP_Storage__.Flip.Get();
                // Any nonzero native integer counts as true, so 2 reads as true and only 0 reads
                // as false. Without a handle or buffer the result is false, matching DefaultValue.
                if (this.Get_Own_Handle() != 0)
                    return global::Vcl.Native.Access.VCL_GetIntegerProperty(this.Get_VCL_Handle(), ("Flip")) != 0;
                else
                    return false;
            }
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                // Without a handle a buffer is created, an existing buffer always takes the value,
                // and only with a handle and no buffer does the value go native.
                if (this.Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
                {
                    __VCL_TMP_Storage__ = new global::Ixvotix.SignalLab.Conjugate.__T_VCL_TMP_STORAGE__();
                }
                if (__VCL_TMP_Storage__ != null)
                {
                    __VCL_TMP_Storage__.Flip.Set(value);
                }
                else
                {
                    // Encodes the bool as 1 or 0 for the native integer property.
                    global::Vcl.Native.Access.VCL_SetIntegerProperty(this.Get_VCL_Handle(), ("Flip"), value ? 1 : 0);
                }
            }
        }
        
        /// <summary>
        /// Discards a buffered Flip without applying it, then clears base storage.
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
        /// Runs only when m_InUpdate is zero, so calls made while a constructor has raised it do
        /// nothing. The buffer is discarded afterwards unless FromAddRange is true.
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
        
        private void _VCL_Dispose ()
        {
            // Disposes the buffer only when not already marked disposed and the buffer implements
            // IDisposable; the field is left set.
            if (!(this.m_IsDisposed) && __VCL_TMP_Storage__ != null)
            {
                global::System.IDisposable disposable = (__VCL_TMP_Storage__ as global::System.IDisposable);
                if (((disposable != null)))
                    disposable.Dispose();
            }
        }
        
        /// <summary>
        /// base.Dispose(true) sits in finally so it runs even if local cleanup throws; the
        /// finalizer path skips local cleanup.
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
        /// Loads the TSLConjugate library, then opens the native instance unless Opened is true.
        /// The OpenVcl flag is true in design mode or when m_InUpdate is zero. The base is always
        /// called with Opened true.
        /// </summary>
        protected void _VCL_InitializeDefaults ([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool Opened)
        {
            global::Ixvotix.SignalLab.Native.TSLConjugate._LoadVCLLibrary_();
            if (!(Opened))
            {
                this.OpenVcl(("TSLConjugate"), FormInitSection, this.m_FromDesignMode || this.m_InUpdate == 0);
            }
            base._VCL_InitializeDefaults(FormInitSection, true);
        }
        
        /// <summary>
        /// Opened is forced true, so no native open happens, and root != null is passed as
        /// FormInitSection while m_InUpdate is raised.
        /// </summary>
        public Conjugate (global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool Opened) : 
                base(root, FormInitSection, false)
        {
            // On an exception fail is still true, so the base is disposed before the exception
            // leaves the constructor.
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
        /// Uses root != null as FormInitSection; the FormInitSection parameter only reaches the
        /// base.
        /// </summary>
        public Conjugate (global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection) : 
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
        /// FormInitSection drives both the base and the native open, without raising m_InUpdate.
        /// </summary>
        public Conjugate ([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection) : 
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
        /// container != null decides FormInitSection for the guarded open.
        /// </summary>
        public Conjugate (global::System.ComponentModel.IContainer container) : 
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
        /// Root-only variant of the guarded open.
        /// </summary>
        public Conjugate (global::System.ComponentModel.IComponent root) : 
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
        public Conjugate (int Unused) : 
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
        /// Opens natively with FormInitSection false and without raising m_InUpdate.
        /// </summary>
        public Conjugate() : 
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
