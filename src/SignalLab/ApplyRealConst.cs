/*
 * Wraps a native TSLApplyRealConst filter as a .NET component with two settings: the constant
 * Value and the ApplyOperation that combines it with each sample. When Get_Own_Handle() is
 * nonzero, each property reads and writes the native object through Access calls keyed by property
 * name. Otherwise it keeps the value in a private temporary storage object. VCL_PopulateStorage
 * snapshots native values into that storage, VCL_PopulateFromStorage pushes the assigned ones back
 * once a handle exists, and VCL_DestroyIntStorage discards it.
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
	[Description("Applies a Real constant to each sample.")]
	[ToolboxBitmap(typeof(Ixvotix.SignalLab.ApplyRealConst))]
	[ToolboxItem(true)]
	[TypeConverter(typeof(Vcl.VCLComponentConverter))]
	[Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
	public class ApplyRealConst : CommonRealFilter
	{
		/// <summary>
		/// Holds property values while no native handle is available. Each field tracks whether it
		/// was assigned, and VCL_PopulateFromStorage checks that before copying a value back.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<double> Value;
			public Vcl.VclTmpStorage<Ixvotix.SignalLab.RealApplyOperation> ApplyOperation;
		}

		/// <summary>
		/// While this is non-null, both property accessors read and write it instead of the native
		/// object, even if a handle exists.
		/// </summary>
		__T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__;

		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public override bool Get_Has_Storage()
		{
			return	__VCL_TMP_Storage__ != null;
		}
		
		/// <summary>
		/// An existing storage object is left untouched. A new one is filled from the live
		/// properties only when a handle exists, so without a handle its fields stay unassigned.
		/// </summary>
		public override void VCL_PopulateStorage( [MarshalAsAttribute(UnmanagedType.U1)] bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ TempStorage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					TempStorage.Value.Set( Value );
					TempStorage.ApplyOperation.Set( ApplyOperation );
				}
				__VCL_TMP_Storage__ = TempStorage;
			}
			base.VCL_PopulateStorage(InvalidateHandle);
		}

		public override void VCL_PopulateFromStorage()
		{
			// Nothing is copied back until a handle exists, so storage filled before that survives
			// this call.
			if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
			{
				__T_VCL_TMP_STORAGE__ TempStorage = __VCL_TMP_Storage__;
				// The storage is detached before the assignments below. The setters then see a
				// handle and no storage, so they write to the native object rather than back into
				// storage.
				__VCL_TMP_Storage__ = null;
				if( TempStorage.Value.IsAssigned() )
				{
					this.Value = TempStorage.Value.Get();
				}
				if( TempStorage.ApplyOperation.IsAssigned() )
				{
					this.ApplyOperation = TempStorage.ApplyOperation.Get();
				}
				
				(TempStorage as IDisposable)?.Dispose();
			}
			base.VCL_PopulateFromStorage();		
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Description("Real(double) constant to apply to each buffer.")]
		public double	Value
		{
			get
			{
				// Storage takes precedence over the native object; with neither, 0.0 is returned.
				if( __VCL_TMP_Storage__ != null )
				{
					return	__VCL_TMP_Storage__.Value.Get();
				}
				
				if( Get_Own_Handle() != 0 )
				{
					return Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "Value" );
				}
				
				return 0.0;
			}
			set
			{
				// The first write made before a handle exists creates storage, so the value is
				// kept until VCL_PopulateFromStorage transfers it.
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Value.Set( value );
				}
				else
				{
					Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "Value", value );
				}
			}
		}
				
		[Browsable(true)]
		[DefaultValueAttribute(Ixvotix.SignalLab.RealApplyOperation.Add)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Description("Type of Apply operation to be performed.")]
		public Ixvotix.SignalLab.RealApplyOperation	ApplyOperation
		{
			get
			{
				if( __VCL_TMP_Storage__ != null )
				{
					return	__VCL_TMP_Storage__.ApplyOperation.Get();
				}
				
				if( Get_Own_Handle() != 0 )
				{
					return (Ixvotix.SignalLab.RealApplyOperation)( Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "ApplyOperation" ) );
				}
				
				// This is the same Add given in DefaultValueAttribute, so a component with neither
				// storage nor handle reports its default.
				return Ixvotix.SignalLab.RealApplyOperation.Add;
			}
			set
			{
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.ApplyOperation.Set( value );
				}
				else
				{
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "ApplyOperation", (int)( value ) );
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
			// This is skipped while m_InUpdate is nonzero, which the counting constructors hold
			// during their own initialization. After opening, the storage is discarded without
			// copying unless FromAddRange is true.
			if( m_InUpdate == 0 )
			{
				_VCL_InitializeDefaults( false, false );
				
				if( ! FromAddRange )
					VCL_DestroyIntStorage();
			}
		}

		protected void _VCL_InitializeDefaults( [MarshalAsAttribute(UnmanagedType.U1)] bool FormInitSection, [MarshalAsAttribute(UnmanagedType.U1)] bool Opened )
		{
			Ixvotix.SignalLab.Native.TSLApplyRealConst._LoadVCLLibrary_();
		
			// The last OpenVcl argument is false only outside design mode during an update. With
			// m_FromDesignMode false and m_InUpdate 1 it becomes !(true && true), which is false.
			if( ! Opened )
				OpenVcl( "TSLApplyRealConst", FormInitSection, ! ( ! m_FromDesignMode && m_InUpdate != 0 ) );
			
			// Opened is passed as true, since opening was already handled here.
			base._VCL_InitializeDefaults( FormInitSection, true );
				
		}
		
		public ApplyRealConst( System.ComponentModel.IComponent root, [MarshalAsAttribute(UnmanagedType.U1)] bool FormInitSection, [MarshalAsAttribute(UnmanagedType.U1)] bool Opened ) :
			base( root, FormInitSection, false )
		{
			// If initialization throws, initialized stays false and the finally block disposes the
			// base. m_InUpdate is raised around the call, so a MakeVCLInstance call meanwhile does
			// nothing.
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

		public ApplyRealConst( System.ComponentModel.IComponent root, [MarshalAsAttribute(UnmanagedType.U1)] bool FormInitSection ) :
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

		public ApplyRealConst( [MarshalAsAttribute(UnmanagedType.U1)] bool FormInitSection ) :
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

		public ApplyRealConst( System.ComponentModel.IContainer container ) :
			base( container )
		{
			bool initialized = false;
			try
			{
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

		public ApplyRealConst( System.ComponentModel.IComponent root ) :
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

		/// <summary>
		/// Opened is true, so _VCL_InitializeDefaults loads the library but skips OpenVcl.
		/// </summary>
		public ApplyRealConst( int Unused ) :
			base( 100 )
		{
			bool initialized = false;
			try
			{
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
			
		public ApplyRealConst() :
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
			// Returns early once disposed, so a second Dispose does not touch storage again.
			if(m_IsDisposed)
				return;
			
			(__VCL_TMP_Storage__ as IDisposable)?.Dispose();
		}
		
		protected override void Dispose( [MarshalAsAttribute(UnmanagedType.U1)] bool ADisposing )
		{
			if( ADisposing )
			{
				// The finally makes base.Dispose(true) run even if the local cleanup throws.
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
