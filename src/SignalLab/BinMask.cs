/*
 * Wraps a native bin-mask property behind a managed object that is reached through an integer
 * handle. The Enabled flag is cached in a private storage object whenever there is no native
 * handle or storage is active. VCL_PopulateStorage copies the flag out of the native side, and
 * VCL_PopulateFromStorage writes it back and then drops the storage. The bin values, Count, Clear,
 * Add and BeginUpdate/EndUpdate are never cached; each call goes straight to TSLBinMask with the
 * current handle. The constructors set up storage depending on the container and can copy Enabled
 * and InternalData from another instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ixvotix.SignalLab.Native;
using Vcl;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
	[ToolboxItem(false)]	

	[Description("Array of Count integers holding the values of bins to be masked from statistic calculations.")]
	public class BinMask : VclProperty
	{

		/// <summary>
		/// Holds values set while the native object is unavailable; Enabled records whether it was
		/// assigned, so only assigned values are written back.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<bool>	Enabled;
		}

		/// <summary>
		/// Null means Enabled reads and writes go straight to the native handle.
		/// </summary>
		__T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__ = null;


		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Storage is created only once; the live Enabled value is captured only when a handle
		/// exists, otherwise the slot stays unassigned.
		/// </summary>
		public override void VCL_PopulateStorage(bool InvalidateHandle)
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ TempStorage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
					(TempStorage.Enabled).Set( Enabled );
				__VCL_TMP_Storage__ = TempStorage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
			{

				// Storage is detached before Enabled is assigned so the setter sees null storage
				// and a non-zero handle, and writes through to the native property instead of back
				// into the cache.
				__T_VCL_TMP_STORAGE__ TempStorageRef = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				if(TempStorageRef.Enabled.IsAssigned())
					Enabled = TempStorageRef.Enabled.Get();
				// The storage is disposed only if it implements IDisposable.
				IDisposable Dis = TempStorageRef as IDisposable;
				if( Dis != null )
					Dis.Dispose();
			}

			base.VCL_PopulateFromStorage();
		}



		[DefaultValue(false)]
		[Editor( typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[Description("Enables or disables the BinMask.")]
		public bool Enabled
		{			
			set
			{
				// Without a handle, storage is created on demand so the value is not lost before
				// the native object exists.
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				// The native property is an integer, so true becomes 1 and false becomes 0.
				if(__VCL_TMP_Storage__ != null)
					__VCL_TMP_Storage__.Enabled.Set( value );
				else
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
			}
		
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// A cached value wins over the native one, even when a handle exists.
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.Enabled.Get();

				if( Get_Own_Handle() != 0 )
					return ( Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0 );

				// Returns false when there is neither storage nor a handle.
				return false;
			}
		}

		[Description("The values of the BinMask.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[IndexerName("Values")]
		public int this[int Index]
		{
			// Index is passed unchanged to the native side; any range check happens there.
			get
			{
				return	TSLBinMask.GetValue( Get_Own_Handle(),  Index );
			}

			set
			{
				TSLBinMask.SetValue( Get_Own_Handle(), Index, value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("Returns the count of BinMasks.")]
		public int Count { get { return TSLBinMask.GetCount( Get_Own_Handle() ); } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public override VclBinaryData InternalData
		{
			get{ return fBinaryData; }
			set
			{
				// The same object is kept, not a copy, and it is re-owned by this instance.
				fBinaryData = value;

				if( fBinaryData != null )
					fBinaryData.SetOwner( this );
			}
		}

		public void Clear()
		{
			TSLBinMask.Clear( Get_Own_Handle() );
		}

		public void Add( int Value )
		{
			TSLBinMask.Add( Get_Own_Handle(), Value );
		}

		public void BeginUpdate()
		{
			// Passes Get_Own_Handle() even when it is zero, because nothing is cached for these
			// calls.
			TSLBinMask.BeginUpdate( Get_Own_Handle() );
		}

		public void EndUpdate()
		{
			TSLBinMask.EndUpdate( Get_Own_Handle() );
		}

		public override void VCL_DestroyIntStorage()
		{
			if(__VCL_TMP_Storage__ != null)
			{
				IDisposable Dis = __VCL_TMP_Storage__ as IDisposable;
				if( Dis != null )
					Dis.Dispose();
				__VCL_TMP_Storage__ = null;
			}

			base.VCL_DestroyIntStorage();
		}

		public BinMask( int handle ) : base(handle)
		{
		}

		/// <summary>
		/// Copies Enabled from other: from its cache only if that value was assigned, otherwise
		/// from its live value when other has storage or a handle. InternalData is copied after
		/// that.
		/// </summary>
		public BinMask( IVclContainer container, int handle, BinMask other ) : base( container, handle, other )
		{
			// Stays false if anything throws, so the finally block disposes the partly built base
			// object.
			bool AsConstructed = false;

			try
			{
				if(container.Get_Has_Storage())
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if(other == null)
				{
					AsConstructed = true;
					return;
				}

				if( other.__VCL_TMP_Storage__ == null )
				{
					if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
					{
						Enabled	=	other.Enabled;
					}
				}
				else
				{
					if(other.__VCL_TMP_Storage__.Enabled.IsAssigned())
						Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
				}
				InternalData = other.InternalData;
				AsConstructed = true;
			}
			finally
			{
				if( !AsConstructed )
					base.Dispose(true);
			}
		}

		public BinMask( IVclContainer container, int handle ) : base( container, handle )
		{
			bool AsConstructed = false;

			try
			{
				if(!container.Get_Has_Storage())
				{
					AsConstructed = true;
				}
				else
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					AsConstructed = true;
				}
			}
			finally
			{
				if( !AsConstructed )
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Same copy logic as the handle-based overload, but the property is located by name.
		/// </summary>
		public BinMask( IVclContainer container, string property_name, BinMask other ) : base( container, property_name, other )
		{
			bool AsConstructed = false;

			try
			{
				if(container.Get_Has_Storage())
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if(other == null)
				{
					AsConstructed = true;
					return;
				}

				if( other.__VCL_TMP_Storage__ == null )
				{
					if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
					{
						Enabled	=	other.Enabled;
					}
				}
				else
				{
					if(other.__VCL_TMP_Storage__.Enabled.IsAssigned())
						Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
				}
				InternalData = other.InternalData;
				AsConstructed = true;
			}
			finally
			{
				if( !AsConstructed )
					base.Dispose(true);
			}
		}

		public BinMask( IVclContainer container, string property_name ) : base( container, property_name )
		{
			bool AsConstructed = false;

			try
			{
				if(!container.Get_Has_Storage())
				{
					AsConstructed = true;
				}
				else
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					AsConstructed = true;
				}
			}
			finally
			{
				if( !AsConstructed )
					base.Dispose(true);
			}
		}

		public BinMask( IVclContainer container ) : base( container )
		{
			bool AsConstructed = false;

			try
			{
				if(!container.Get_Has_Storage())
				{
					AsConstructed = true;
				}
				else
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					AsConstructed = true;
				}
			}
			finally
			{
				if( !AsConstructed )
					base.Dispose(true);
			}
		}

		/// <summary>
		/// With no container, storage is always created, so Enabled works before any native handle
		/// exists.
		/// </summary>
		public BinMask()
		{
			bool AsConstructed = false;

			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				AsConstructed = true;

			}
			finally
			{
				if( !AsConstructed )
					base.Dispose(true);
			}
		}

		void	clean_up()
		{
			// Skips the work once disposal has already happened.
			if( m_IsDisposed )
				return;

			if( __VCL_TMP_Storage__ != null )
			{
				IDisposable Dis = __VCL_TMP_Storage__ as IDisposable;
				if( Dis != null )
					Dis.Dispose();
			}
		}

		protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{     
			if( disposing )
			{
				try
				{
					clean_up();
				}
				finally
				{
					// In the finally block so that base disposal still runs if clean_up throws.
					base.Dispose( disposing );
				}
			}

			else
			{
				base.Dispose( false );
			}
		}
	}

}
