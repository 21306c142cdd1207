/*
 * Wraps a native filter that applies one integer constant to each sample using a chosen operation,
 * with Multiply as the default. Value and ApplyOperation are held either in the native object,
 * accessed by property name through Access, or in a private temporary storage object while there
 * is no native handle. VCL_PopulateStorage captures the native values into storage, and
 * VCL_PopulateFromStorage writes them back and discards the storage, so a handle change calls them
 * in that order. Constructors raise m_InUpdate around _VCL_InitializeDefaults, which keeps
 * MakeVCLInstance from acting until construction has finished.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Vcl;
using Ixvotix.SignalLab.Native;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
	[ToolboxBitmap( typeof(ApplyIntConst) )]
    [ToolboxItem(true)]
	[Description("Applies a Integer constant to each sample.")]
	[Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
	[TypeConverter(typeof(Vcl.VCLComponentConverter))]
	public partial class ApplyIntConst : CommonIntegerFilter
	{
		/// <summary>
		/// Buffered copies of the two properties. Each VclTmpStorage field tracks whether it was
		/// set, so only values that were actually set are written back.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<System.Int32> Value;
			public VclTmpStorage<IntApplyOperation> ApplyOperation;
		}
		/// <summary>
		/// When this is null, property access goes directly to the native object.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}



		public override void VCL_PopulateStorage( bool InvalidateHandle)
		{
					// Only creates storage when none exists, which leaves already buffered values
					// untouched.
					if ( __VCL_TMP_Storage__ == null )
					{
								__T_VCL_TMP_STORAGE__ _Storage = new __T_VCL_TMP_STORAGE__();
								if ( Get_Own_Handle() != 0 )
								{
											// Read through the getters while the field is still
											// null, so the values come from the native object
											// rather than from the new storage.
											_Storage.Value.Set( Value );
											_Storage.ApplyOperation.Set( ApplyOperation );
								}

								__VCL_TMP_Storage__ = _Storage;
					}

			base.VCL_PopulateStorage( InvalidateHandle);
		}

		public override void VCL_PopulateFromStorage()
		{
					// Nothing is written back unless there is a native handle and something
					// buffered.
					if ( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
					{
								__T_VCL_TMP_STORAGE__ _Storage = __VCL_TMP_Storage__;
								// Cleared first so the setters below write to the native object
								// instead of buffering again.
								__VCL_TMP_Storage__ = null;
								// Unassigned entries are skipped, leaving the native object's
								// current values in place.
								if ( _Storage.Value.IsAssigned() )
											Value = _Storage.Value.Get();
								if ( _Storage.ApplyOperation.IsAssigned() )
											ApplyOperation = _Storage.ApplyOperation.Get();
								IDisposable _Disposable = _Storage as IDisposable;
								if ( _Disposable != null )
											_Disposable.Dispose();
					}

			base.VCL_PopulateFromStorage();
		}
        #region !!! INTERNL !!!

		[Description("Integer constant to apply to each buffer.")]
		[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public System.Int32 Value
        {
			get
            {
				 System.Int32 _Result;
                // Buffered values win over the native object, and with no handle and no storage
                // the result is 0.
                if ( __VCL_TMP_Storage__ != null )
							_Result = __VCL_TMP_Storage__.Value.Get();
				else
                if ( Get_Own_Handle() != 0 )
                {
								_Result = Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Value");
                } // if
				else
                    _Result = 0;
				 return _Result;
            }
			set
            {
                // On the first write before a handle exists, storage is created so the value is
                // kept for VCL_PopulateFromStorage.
                if ( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if ( __VCL_TMP_Storage__ != null )
                	__VCL_TMP_Storage__.Value.Set( value );
				else
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Value", value);
            }
        }

		[Browsable(true)]
		[DefaultValue( IntApplyOperation.Multiply)]
		[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Type of Apply operation to be performed.")]
		public IntApplyOperation ApplyOperation
        {
			get
            {
				 IntApplyOperation _Result;
                // The operation falls back to the native object and then to Multiply when storage
                // exists but holds no assigned operation, which matches the DefaultValue
                // attribute.
                if ( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.ApplyOperation.IsAssigned() )
							_Result = __VCL_TMP_Storage__.ApplyOperation.Get();
				else
                if ( Get_Own_Handle() != 0 )
								_Result = (IntApplyOperation)Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "ApplyOperation");
				else
                    _Result = IntApplyOperation.Multiply;
				 return _Result;
            }
			set
            {
                if ( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if ( __VCL_TMP_Storage__ != null )
                	__VCL_TMP_Storage__.ApplyOperation.Set( value );
				else
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "ApplyOperation", (int)value);
            }
        }

		#endregion // !!! INTERNL !!!





		


        #region .Net Component Standard Constructors

#region _VCL_INIT
         public override void VCL_DestroyIntStorage()
		{
			// Discards the buffered values, so values never written to the native object are lost.
			if ( __VCL_TMP_Storage__ != null )
			{
				IDisposable _Disposable = __VCL_TMP_Storage__ as IDisposable;
				if ( _Disposable != null )
					_Disposable.Dispose();
				__VCL_TMP_Storage__ = null;
			}

         	base.VCL_DestroyIntStorage();
		}

		public override void MakeVCLInstance( bool FromAddRange)
        {
        	// Leaves creation to the running constructor while m_InUpdate is non-zero.
        	if( m_InUpdate != 0 )
        		return;

         	_VCL_InitializeDefaults( false, false);
			// Storage survives only when called from an add-range operation.
			if( ! FromAddRange )
	         	VCL_DestroyIntStorage();
        }
#endregion // _VCL_INIT

         
        protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
        {
					TSLApplyIntConst._LoadVCLLibrary_();

            if( !Opened )
                OpenVcl( "TSLApplyIntConst", FormInitSection, ! ( ! m_FromDesignMode && m_InUpdate != 0));

			// Opened is passed as true since the native instance is already open at this point.
			base._VCL_InitializeDefaults( FormInitSection, true);
        }

        public ApplyIntConst(System.ComponentModel.IComponent root, bool FormInitSection, bool Opened) : base( root, FormInitSection, false)
        {
            bool notDone = true;
        	// Keeps MakeVCLInstance inactive until initialization has completed.
        	m_InUpdate++;

            try
            {
	            _VCL_InitializeDefaults(root != null, true);
				m_InUpdate--;
                notDone = false;
            }
            finally
            {
                // Disposes the partly built object if initialization throws.
                if (notDone)
                    Dispose(true);
            }
        }

        public ApplyIntConst(System.ComponentModel.IComponent root, bool FormInitSection) : base( root, FormInitSection, false)
        {
            bool notDone = true;
        	m_InUpdate++;

            try
            {
	            _VCL_InitializeDefaults(root != null, false);
				m_InUpdate--;
                notDone = false;
            }
            finally
            {
                if (notDone)
                    Dispose(true);
            }
        }

        public ApplyIntConst(bool FormInitSection) : base( FormInitSection)
        {
            bool notDone = true;
            try
            {
	            _VCL_InitializeDefaults(FormInitSection, false);
                notDone = false;
            }
            finally
            {
                if (notDone)
                    Dispose(true);
            }
        }

        public ApplyIntConst(System.ComponentModel.IContainer container) : base( container)
        {
            bool notDone = true;
        	m_InUpdate++;

            try
            {
	            _VCL_InitializeDefaults(container != null, false);
				m_InUpdate--;
                notDone = false;
            }
            finally
            {
                if (notDone)
                    Dispose(true);
            }
        }

        public ApplyIntConst(System.ComponentModel.IComponent root) : base( root)
        {
            bool notDone = true;
        	m_InUpdate++;

            try
            {
	            _VCL_InitializeDefaults(root != null, false);
				m_InUpdate--;
                notDone = false;
            }
            finally
            {
                if (notDone)
                    Dispose(true);
            }
        }

        public ApplyIntConst(int Unused) : base( 100)
        {
            bool notDone = true;
            try
            {
	            // Opened is true, so no native instance is opened by this constructor.
	            _VCL_InitializeDefaults(false, true);
                notDone = false;
            }
            finally
            {
                if (notDone)
                    Dispose(true);
            }
        }

        public ApplyIntConst() : base( 100)
        {
            bool notDone = true;
            try
            {
	            _VCL_InitializeDefaults(false, false);
                notDone = false;
            }
            finally
            {
                if (notDone)
                    Dispose(true);
            }
        }

        #endregion // .Net Component Standard Constructors

        private void DisposeManaged()
        {
        	// Returns without releasing anything once the component is marked as disposed.
        	if( m_IsDisposed )
        		return;

			if ( __VCL_TMP_Storage__ != null )
			{
				IDisposable _Disposable = __VCL_TMP_Storage__ as IDisposable;
				if ( _Disposable != null )
					_Disposable.Dispose();
			}
        }

        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                try
                {
                    DisposeManaged();
                }
                finally
                {
                    // Base disposal is in finally so it still runs if DisposeManaged throws.
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
		



	}
}
