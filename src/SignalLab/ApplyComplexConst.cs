/*
 * Wraps a native filter that applies one complex constant, given as real and imaginary parts, to
 * each sample using a chosen operation, with Multiply as the default. Property values live either
 * in the native object, reached by property name through Access, or in a private temporary storage
 * object used while there is no native handle. VCL_PopulateStorage copies native values into that
 * storage. VCL_PopulateFromStorage writes them back onto the native object and drops the storage,
 * so the two are called in that order around a change of handle. Construction uses the same
 * m_InUpdate guard and _VCL_InitializeDefaults path as the other components here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Vcl;
using Ixvotix.SignalLab.Native;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
	[ToolboxBitmap( typeof(ApplyComplexConst) )]
    [ToolboxItem(true)]
	[Description("Applies a Complex constant to each sample.")]
	[Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
	[TypeConverter(typeof(Vcl.VCLComponentConverter))]
	public partial class ApplyComplexConst : CommonComplexFilter
	{
		/// <summary>
		/// Holds buffered property values. Each VclTmpStorage field records whether it was
		/// assigned, so only values that were actually set are written back to the native object.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<System.Double> RealValue;
			public VclTmpStorage<System.Double> ImagValue;
			public VclTmpStorage<ComplexApplyOperation> ApplyOperation;
		}
		/// <summary>
		/// Null while values go straight to the native object; when not null, reads and writes are
		/// buffered here instead.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override bool Get_Has_Storage()
		{
			// True while values are buffered instead of being held by the native object.
			return __VCL_TMP_Storage__ != null;
		}



		public override void VCL_PopulateStorage( bool InvalidateHandle)
		{
					// An existing storage is kept as it is, so repeated calls do not overwrite
					// values already buffered.
					if ( __VCL_TMP_Storage__ == null )
					{
								__T_VCL_TMP_STORAGE__ _Storage = new __T_VCL_TMP_STORAGE__();
								// Without a native handle there is nothing to copy, so the storage
								// starts empty.
								if ( Get_Own_Handle() != 0 )
								{
											// These getters read from the native object because
											// the new storage is not assigned to the field until
											// after the copy.
											_Storage.RealValue.Set( RealValue );
											_Storage.ImagValue.Set( ImagValue );
											_Storage.ApplyOperation.Set( ApplyOperation );
								}

								__VCL_TMP_Storage__ = _Storage;
					}

			base.VCL_PopulateStorage( InvalidateHandle);
		}

		public override void VCL_PopulateFromStorage()
		{
					// Needs both a native handle to write to and buffered values to write.
					if ( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
					{
								__T_VCL_TMP_STORAGE__ _Storage = __VCL_TMP_Storage__;
								// The field is cleared before writing back so the property setters
								// below go through to the native object instead of back into the
								// storage.
								__VCL_TMP_Storage__ = null;
								// Only assigned values are written; any value left unset keeps the
								// native object's own value.
								if ( _Storage.RealValue.IsAssigned() )
											RealValue = _Storage.RealValue.Get();
								if ( _Storage.ImagValue.IsAssigned() )
											ImagValue = _Storage.ImagValue.Get();
								if ( _Storage.ApplyOperation.IsAssigned() )
											ApplyOperation = _Storage.ApplyOperation.Get();
								IDisposable _Disposable = _Storage as IDisposable;
								if ( _Disposable != null )
											_Disposable.Dispose();
					}

			base.VCL_PopulateFromStorage();
		}
        #region !!! INTERNL !!!

		[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		[Description("Real part of a complex constant to apply to each buffer.")]
		public System.Double RealValue
        {
			get
            {
				 System.Double _Result;
                // Storage takes precedence over the native object, and with neither present the
                // value reads as 0.
                if ( __VCL_TMP_Storage__ != null )
							_Result = __VCL_TMP_Storage__.RealValue.Get();
				else
                if ( Get_Own_Handle() != 0 )
                {
								// Read by property name from the native object behind the handle.
								_Result = Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "RealValue");
                } // if
				else
                    _Result = 0;
				 return _Result;
            }
			set
            {
                // With no handle yet, storage is created on the first write, so the value is kept
                // until VCL_PopulateFromStorage writes it to the native object.
                if ( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if ( __VCL_TMP_Storage__ != null )
                	__VCL_TMP_Storage__.RealValue.Set( value );
				else
					Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "RealValue", value);
            }
        }

		[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Imaginary part of a complex constant to apply to each buffer.")]
		[Browsable(true)]
		public System.Double ImagValue
        {
			get
            {
				 System.Double _Result;
                if ( __VCL_TMP_Storage__ != null )
							_Result = __VCL_TMP_Storage__.ImagValue.Get();
				else
                if ( Get_Own_Handle() != 0 )
                {
								_Result = Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "ImagValue");
                } // if
				else
                    _Result = 0;
				 return _Result;
            }
			set
            {
                if ( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if ( __VCL_TMP_Storage__ != null )
                	__VCL_TMP_Storage__.ImagValue.Set( value );
				else
					Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "ImagValue", value);
            }
        }


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue( ComplexApplyOperation.Multiply)]
		[Description("Type of Apply operation to be performed.")]
		[Browsable(true)]
		public ComplexApplyOperation ApplyOperation
        {
			get
            {
				 ComplexApplyOperation _Result;
                // Unlike RealValue and ImagValue, an unassigned stored operation falls through to
                // the native object, or to Multiply, which matches the DefaultValue attribute.
                if ( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.ApplyOperation.IsAssigned() )
							_Result = __VCL_TMP_Storage__.ApplyOperation.Get();
				else
                if ( Get_Own_Handle() != 0 )
								_Result = (ComplexApplyOperation)Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "ApplyOperation");
				else
                    _Result = ComplexApplyOperation.Multiply;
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
			// Drops the buffered values, so anything not yet written to the native object is lost.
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
        	// Does nothing while a constructor still holds m_InUpdate above zero.
        	if( m_InUpdate != 0 )
        		return;

         	_VCL_InitializeDefaults( false, false);
			// Buffered values are discarded unless the call comes from an add-range operation.
			if( ! FromAddRange )
	         	VCL_DestroyIntStorage();
        }
#endregion // _VCL_INIT

         
        protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
        {
					TSLApplyComplexConst._LoadVCLLibrary_();

            if( !Opened )
                OpenVcl( "TSLApplyComplexConst", FormInitSection, ! ( ! m_FromDesignMode && m_InUpdate != 0));

			// Opened is passed as true because this class has already opened the native instance.
			base._VCL_InitializeDefaults( FormInitSection, true);
        }

        public ApplyComplexConst(System.ComponentModel.IComponent root, bool FormInitSection, bool Opened) : base( root, FormInitSection, false)
        {
            bool notDone = true;
        	// Raised so MakeVCLInstance returns early during construction.
        	m_InUpdate++;

            try
            {
	            _VCL_InitializeDefaults(root != null, true);
				m_InUpdate--;
                notDone = false;
            }
            finally
            {
                // A failed initialization disposes the partly built object before the exception
                // leaves the constructor.
                if (notDone)
                    Dispose(true);
            }
        }

        public ApplyComplexConst(System.ComponentModel.IComponent root, bool FormInitSection) : base( root, FormInitSection, false)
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

        public ApplyComplexConst(bool FormInitSection) : base( FormInitSection)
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

        public ApplyComplexConst(System.ComponentModel.IContainer container) : base( container)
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

        public ApplyComplexConst(System.ComponentModel.IComponent root) : base( root)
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

        public ApplyComplexConst(int Unused) : base( 100)
        {
            bool notDone = true;
            try
            {
	            // Opened is true and the base receives 100, so this constructor does not open a
	            // native instance.
	            _VCL_InitializeDefaults(false, true);
                notDone = false;
            }
            finally
            {
                if (notDone)
                    Dispose(true);
            }
        }

        public ApplyComplexConst() : base( 100)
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
        	// Skips releasing the storage when the component is already disposed.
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
                    // Runs in a finally block so base disposal happens even if releasing the
                    // storage throws.
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
		



	}
}
