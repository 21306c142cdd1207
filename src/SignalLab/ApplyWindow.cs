/*
 * Wraps a native TSLApplyWindow filter as a .NET component with WindowType and Alpha settings and
 * a WindowCalculated event. The properties follow the same scheme as ApplyRealConst: while no
 * handle exists, values go into a private temporary storage object, and VCL_PopulateFromStorage
 * later writes the assigned ones to the native object. The event is forwarded through a
 * _RealNotifyEvent_ dispatcher that _VCL_InitializeDefaults creates. The dispatcher holds the
 * combined handler list and registers it by event name. VCL_PopulateFromStorage re-registers
 * handlers once a handle exists, and _Destroy_ clears the registration.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Vcl.Native;

using Ixvotix.SignalLab;

namespace Ixvotix.SignalLab
{
	[Description("Applies a window function over the input signal.")]
	[ToolboxBitmap(typeof(Ixvotix.SignalLab.ApplyWindow))]
	[TypeConverter(typeof(Vcl.VCLComponentConverter))]
	[Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
	[ToolboxItem(true)]
	public class ApplyWindow : CommonRealFilter
	{
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<Ixvotix.SignalLab.ExtendedWindowType> WindowType;
			public Vcl.VclTmpStorage<double> Alpha;
		}

		[Description("Occurs each time a window is calculated.")]
		public event Ixvotix.SignalLab.RealNotifyEvent WindowCalculated
		{
			// The combined delegate, not just the added handler, is handed to the dispatcher, so
			// its callback invokes every subscriber. Get_Own_Handle() may still be zero here,
			// which is why VCL_PopulateFromStorage calls CheckReff once a handle exists.
			add {
				__m_VCL_OnWindowCalculated += value;
				__m_VCL_OnWindowCalculatedDispatch.AddReff( Get_Own_Handle(), "OnWindowCalculated", __m_VCL_OnWindowCalculated );
			}
			// After the last handler is removed, the combined delegate is null and RemoveReff
			// clears the registration. While handlers remain, it only replaces the stored
			// callback.
			remove {
				__m_VCL_OnWindowCalculated -= value;
				__m_VCL_OnWindowCalculatedDispatch.RemoveReff( Get_Own_Handle(), "OnWindowCalculated", __m_VCL_OnWindowCalculated );
			}
		}

		Ixvotix.SignalLab.RealNotifyEvent	__m_VCL_OnWindowCalculated;
		
		/// <summary>
		/// Holds the current handler list for the OnWindowCalculated event name. A new one is
		/// created by each _VCL_InitializeDefaults call.
		/// </summary>
		Ixvotix.SignalLab.Native.SLApplyWindow._RealNotifyEvent_	__m_VCL_OnWindowCalculatedDispatch;

		__T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__;

		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public override bool Get_Has_Storage()
		{
			return	__VCL_TMP_Storage__ != null;
		}
		
		/// <summary>
		/// WindowType and Alpha are snapshotted from the live properties only when a handle exists.
		/// An existing storage object is left as is.
		/// </summary>
		public override void VCL_PopulateStorage( [MarshalAsAttribute(UnmanagedType.U1)] bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ TempStorage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					TempStorage.WindowType.Set( WindowType );
					TempStorage.Alpha.Set( Alpha );
				}
				__VCL_TMP_Storage__ = TempStorage;
			}
			base.VCL_PopulateStorage(InvalidateHandle);
		}

		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0 )
			{
				if( __VCL_TMP_Storage__ != null )
				{
					__T_VCL_TMP_STORAGE__ TempStorage = __VCL_TMP_Storage__;
					// The storage is detached first, so the setters below, seeing a handle and no
					// storage, write straight to the native object.
					__VCL_TMP_Storage__ = null;
					if( TempStorage.WindowType.IsAssigned() )
					{
						this.WindowType = TempStorage.WindowType.Get();
					}
					if( TempStorage.Alpha.IsAssigned() )
					{
						this.Alpha = TempStorage.Alpha.Get();
					}
					
					(TempStorage as IDisposable)?.Dispose();
				}
				// This runs whenever a handle exists, even without storage. Handlers added while
				// the handle was zero are therefore cleared and added again with the current
				// handle.
				__m_VCL_OnWindowCalculatedDispatch.CheckReff( Get_Own_Handle(), "OnWindowCalculated", __m_VCL_OnWindowCalculated );
			}
			base.VCL_PopulateFromStorage();
		}
		
		[Browsable(true)]
		[DefaultValueAttribute(Ixvotix.SignalLab.ExtendedWindowType.Kaiser)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Description("Windowing function to be applied on the signal.")]
		public Ixvotix.SignalLab.ExtendedWindowType	WindowType
		{
			get
			{
				// Unlike Alpha, this getter uses storage only when its WindowType was assigned. If
				// only Alpha was set before a handle existed, storage exists but is skipped here,
				// and with handle 0 the getter returns Kaiser.
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.WindowType.IsAssigned() )
				{
					return	__VCL_TMP_Storage__.WindowType.Get();
				}
				
				if( Get_Own_Handle() != 0 )
				{
					return (Ixvotix.SignalLab.ExtendedWindowType)Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "WindowType" );
				}
				
				return Ixvotix.SignalLab.ExtendedWindowType.Kaiser;
			}
			set
			{
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.WindowType.Set( value );
				}
				else
				{
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "WindowType", (int)( value ) );
				}
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Description("Adjustable parameter associated with some of the windowing equations.")]
		public double	Alpha
		{
			get
			{
				// Any storage wins here, assigned or not; with neither storage nor handle the
				// result is 0.0.
				if( __VCL_TMP_Storage__ != null )
				{
					return	__VCL_TMP_Storage__.Alpha.Get();
				}
				
				if( Get_Own_Handle() != 0 )
				{
					double RetVal = Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "Alpha" );
					return RetVal;
				}
				
				return 0.0;
			}
			set
			{
				// The first write made before a handle exists creates storage. Once storage
				// exists, writes go there even if a handle has since appeared, until
				// VCL_PopulateFromStorage detaches it.
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Alpha.Set( value );
				}
				else
				{
					Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "Alpha", value );
				}
			}
		}
				
		public override void VCL_DestroyIntStorage()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				(__VCL_TMP_Storage__ as IDisposable)?.Dispose();
				__VCL_TMP_Storage__ = null;
			}
			base.VCL_DestroyIntStorage();
		}
		
		public override void MakeVCLInstance( [MarshalAsAttribute(UnmanagedType.U1)] bool FromAddRange )
		{
			// Acts only when m_InUpdate is 0. Unless FromAddRange is true, the temporary storage
			// is discarded after opening, without copying its values.
			if( m_InUpdate == 0 )
			{
				_VCL_InitializeDefaults( false, false );
				
				if( ! FromAddRange )
					VCL_DestroyIntStorage();
			}
		}

		protected void _VCL_InitializeDefaults( [MarshalAsAttribute(UnmanagedType.U1)] bool FormInitSection, [MarshalAsAttribute(UnmanagedType.U1)] bool Opened )
		{
			Ixvotix.SignalLab.Native.TSLApplyWindow._LoadVCLLibrary_();
		
			if( ! Opened )
				OpenVcl( "TSLApplyWindow", FormInitSection, ! ( ! m_FromDesignMode && m_InUpdate != 0 ) );
			
			// Created before the base call. The event accessors, VCL_PopulateFromStorage and
			// _Destroy_ use this field without a null check.
			__m_VCL_OnWindowCalculatedDispatch = new Ixvotix.SignalLab.Native.SLApplyWindow._RealNotifyEvent_( this );
			base._VCL_InitializeDefaults( FormInitSection, true );
				
		}
		
		public ApplyWindow( System.ComponentModel.IComponent root, [MarshalAsAttribute(UnmanagedType.U1)] bool FormInitSection, [MarshalAsAttribute(UnmanagedType.U1)] bool Opened ) :
			base( root, FormInitSection, false )
		{
			bool initialized = false;
			try
			{
					++m_InUpdate;
					_VCL_InitializeDefaults( ( root != null ), true );
					--m_InUpdate;
				initialized = true;
			}
			finally
			{
				if( ! initialized )
				{
					base.Dispose( true );
				}
			}
		}

		public ApplyWindow( System.ComponentModel.IComponent root, [MarshalAsAttribute(UnmanagedType.U1)] bool FormInitSection ) :
			base( root, FormInitSection, false )
		{
			bool initialized = false;
			try
			{
					++m_InUpdate;
					_VCL_InitializeDefaults( ( root != null ), false );
					--m_InUpdate;
				initialized = true;
			}
			finally
			{
				if( ! initialized )
				{
					base.Dispose( true );
				}
			}
		}

		public ApplyWindow( [MarshalAsAttribute(UnmanagedType.U1)] bool FormInitSection ) :
			base( FormInitSection )
		{
			bool initialized = false;
			try
			{
					_VCL_InitializeDefaults( FormInitSection, false );
				initialized = true;
			}
			finally
			{
				if( ! initialized )
				{
					base.Dispose( true );
				}
			}
		}

		public ApplyWindow( System.ComponentModel.IContainer container ) :
			base( container )
		{
			bool initialized = false;
			try
			{
					// m_InUpdate is raised so a MakeVCLInstance call during initialization does
					// nothing, and so OpenVcl gets false as its last argument outside design mode.
					// If initialization throws, the finally disposes the base.
					++m_InUpdate;
					_VCL_InitializeDefaults( ( container != null ), false );
					--m_InUpdate;
				initialized = true;
			}
			finally
			{
				if( ! initialized )
				{
					base.Dispose( true );
				}
			}
		}

		public ApplyWindow( System.ComponentModel.IComponent root ) :
			base( root )
		{
			bool initialized = false;
			try
			{
					++m_InUpdate;
					_VCL_InitializeDefaults( ( root != null ), false );
					--m_InUpdate;
				initialized = true;
			}
			finally
			{
				if( ! initialized )
				{
					base.Dispose( true );
				}
			}
		}

		public ApplyWindow( int Unused ) :
			base( 100 )
		{
			bool initialized = false;
			try
			{
					// Opened is true, so only the library is loaded and the dispatcher created;
					// OpenVcl is skipped.
					_VCL_InitializeDefaults( false, true );
				initialized = true;
			}
			finally
			{
				if( ! initialized )
				{
					base.Dispose( true );
				}
			}
		}
			
		public ApplyWindow() :
			base( 100 )
		{
			bool initialized = false;
			try
			{
					_VCL_InitializeDefaults( false, false );
				initialized = true;
			}
			finally
			{
				if( ! initialized )
				{
					base.Dispose( true );
				}
			}
		}

		void _Destroy_()
		{
			if(m_IsDisposed)
				return;
			
			(__VCL_TMP_Storage__ as IDisposable)?.Dispose();
			
			// Removes the OnWindowCalculated registration under the current handle, after the
			// storage is released.
			__m_VCL_OnWindowCalculatedDispatch.ClearReff( Get_Own_Handle(), "OnWindowCalculated" );
		}
		
		protected override void Dispose( [MarshalAsAttribute(UnmanagedType.U1)] bool ADisposing )
		{
			if( ADisposing )
			{
				// _Destroy_ runs before the base dispose, and the finally keeps base.Dispose(true)
				// running even if it throws.
				try
				{
					_Destroy_();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}   		
	}
}
