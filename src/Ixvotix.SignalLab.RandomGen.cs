/*
 * Wraps a native TSLRandomGen object as a designer-visible component derived from CommonRealGen,
 * and adds three settings: Low, High and Seed. Each setting is read and written in the storage
 * object while it exists, and otherwise in the native object behind Get_VCL_Handle. The native
 * object is used only when a handle exists and no storage does. VCL_PopulateStorage copies the
 * native values into storage, and VCL_PopulateFromStorage applies them back and releases the
 * storage. Constructors and MakeVCLInstance run _VCL_InitializeDefaults, which loads the library
 * and may open the native object; this class adds no pins.
 */
namespace Ixvotix
{
	namespace SignalLab
	{
		[System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
		[System.Drawing.ToolboxBitmap(typeof(Ixvotix.SignalLab.RandomGen))]
		[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLComponentConverter))]
		[System.ComponentModel.Description("Generates pseudo-random Real(double) data samples.")]
		[System.ComponentModel.ToolboxItem(true)]
		public class RandomGen : Ixvotix.SignalLab.CommonRealGen
		{
			/// <summary>
			/// When this is non-null, all three properties use the managed buffer instead of the
			/// native handle.
			/// </summary>
			private RandomGen.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
			
			[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
			public override bool Get_Has_Storage()
			{
				return ( __VCL_TMP_Storage__ != null );
			}
			
			public override void VCL_PopulateStorage([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool InvalidateHandle)
			{
				if( __VCL_TMP_Storage__ == null )
				{
					RandomGen.__T_VCL_TMP_STORAGE__ Item = new RandomGen.__T_VCL_TMP_STORAGE__();
					// Values are copied only when a native object exists; otherwise the storage
					// starts with nothing assigned.
					if( Get_Own_Handle() != 0 )
					{
						Item.Low.Set( Low );
						Item.High.Set( High );
						// Seed is copied as well, so from here on its getter returns the copied
						// native seed from storage.
						Item.Seed.Set( Seed );
					}
					__VCL_TMP_Storage__ = Item;
				}
				
				base.VCL_PopulateStorage(InvalidateHandle);
			}
			
			public override void VCL_PopulateFromStorage()
			{
				if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
				{
					RandomGen.__T_VCL_TMP_STORAGE__ Item = __VCL_TMP_Storage__;
					// The field is cleared first so the setters below reach the native handle
					// instead of refilling the storage.
					__VCL_TMP_Storage__ = null;
					// Unassigned values are skipped, which leaves the native values in place.
					// Assigned values are applied in the order Low, High, then Seed.
					if( Item.Low.IsAssigned() )
						Low = Item.Low.Get();
					if( Item.High.IsAssigned() )
						High = Item.High.Get();
					if( Item.Seed.IsAssigned() )
						Seed = Item.Seed.Get();
					if( Item is System.IDisposable )
						(( System.IDisposable )Item).Dispose();
				}
				
				base.VCL_PopulateFromStorage();
			}
			
			[System.ComponentModel.Description("The minimum value for the generated signal.")]
			[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor),typeof(System.Drawing.Design.UITypeEditor))]
			[System.ComponentModel.Browsable(true)]
			[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
			public double Low
			{
				get
				{
					// Storage takes precedence over the native object, and Low returns whatever
					// the storage holds, without an IsAssigned check.
					if( __VCL_TMP_Storage__ != null )
						return __VCL_TMP_Storage__.Low.Get();
					
					// With neither a handle nor storage, the getter returns 0.0.
					if( Get_Own_Handle() == 0 )
						return default(double);
					
					return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "Low" );
				}
				set
				{
					// The first write made without a handle creates the storage, which holds the
					// value until a handle exists.
					if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					{
						__VCL_TMP_Storage__ = new RandomGen.__T_VCL_TMP_STORAGE__();
					}
					
					// Writes stay in storage whenever it exists, even if a handle exists too.
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.Low.Set( value );
					else
						Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "Low", value );
				}
			}
			
			[System.ComponentModel.Description("The maximum value for the generated signal.")]
			[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
			[System.ComponentModel.Browsable(true)]
			[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor),typeof(System.Drawing.Design.UITypeEditor))]
			public double High
			{
				get
				{
					// The lookup is the same as for Low: storage first, then 0.0 without a handle,
					// then the native double.
					if( __VCL_TMP_Storage__ != null )
						return __VCL_TMP_Storage__.High.Get();
					
					if( Get_Own_Handle() == 0 )
						return default(double);
					
					return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "High" );
				}
				set
				{
					// Writes are routed exactly as in the Low setter.
					if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					{
						__VCL_TMP_Storage__ = new RandomGen.__T_VCL_TMP_STORAGE__();
					}
					
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.High.Set( value );
					else
						Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "High", value );
				}
			}
			
			[System.ComponentModel.DefaultValue(typeof(uint), "31192")]
			[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor),typeof(System.Drawing.Design.UITypeEditor))]
			[System.ComponentModel.Description("Initial seed value for the pseudo-random number generation.")]
			[System.ComponentModel.Browsable(true)]
			[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
			public uint Seed
			{
				get
				{
					// Unlike Low and High, Seed checks IsAssigned. So storage created only by
					// setting Low or High still lets this getter fall through to the native value
					// or the default.
					if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Seed.IsAssigned() )
						return __VCL_TMP_Storage__.Seed.Get();
					
					// The fallback equals the DefaultValue attribute. For example, an instance
					// with no handle where only Low was set returns 31192 here.
					if( Get_Own_Handle() == 0 )
						return 31192u;
					
					// The native seed is read as a cardinal and returned as uint.
					return Vcl.Native.Access.VCL_GetCardinalProperty( Get_VCL_Handle(), "Seed" );
				}
				set
				{
					if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					{
						__VCL_TMP_Storage__ = new RandomGen.__T_VCL_TMP_STORAGE__();
					}
					
					// The write goes to storage if it exists, and otherwise to the native object
					// through VCL_SetCardinalProperty.
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.Seed.Set( value );
					else
						Vcl.Native.Access.VCL_SetCardinalProperty( Get_VCL_Handle(), "Seed", value );
				}
			}
			
			public override void VCL_DestroyIntStorage()
			{
				if( __VCL_TMP_Storage__ != null )
				{
					// Buffered values are discarded without being applied to the native object.
					if( __VCL_TMP_Storage__ is System.IDisposable )
						( ( System.IDisposable )__VCL_TMP_Storage__ ).Dispose();
						
					
					__VCL_TMP_Storage__ = null;
				}
				
				base.VCL_DestroyIntStorage();
			}
			
			public override void MakeVCLInstance([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool FromAddRange)
			{
				// This is skipped while a constructor has m_InUpdate raised.
				if( m_InUpdate == 0 )
				{
					_VCL_InitializeDefaults( false, false );
					// The storage is kept only during AddRange.
					if( !FromAddRange )
						VCL_DestroyIntStorage();
				}
				
			}
			
			protected void _VCL_InitializeDefaults ( [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened )
			{
				// The native library is loaded before the native class "TSLRandomGen" is opened.
				Ixvotix.SignalLab.Native.TSLRandomGen._LoadVCLLibrary_();
				if( ! Opened )
				{
					// By De Morgan this equals m_FromDesignMode || m_InUpdate == 0. For example,
					// with m_FromDesignMode false and m_InUpdate at 1 it passes false.
					OpenVcl( "TSLRandomGen", FormInitSection, !( ( m_FromDesignMode == false ) && ( m_InUpdate != 0 ) ));
				}
				
				
				// Opened is passed as true.
				base._VCL_InitializeDefaults(FormInitSection, true);
			}
			
			public RandomGen( System.ComponentModel.IComponent root, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened ) : base(root, FormInitSection, false)
			{
				// If initialization throws, Ok stays false and base.Dispose(true) runs directly,
				// so CleanupInstance is not reached.
				bool Ok = false;
				try
				{ ++m_InUpdate;
					_VCL_InitializeDefaults(( root != null), true);
					--m_InUpdate;
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			public RandomGen( System.ComponentModel.IComponent root, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection ) : base(root, FormInitSection, false)
			{
				bool Ok = false;
				try
				{ ++m_InUpdate;
					_VCL_InitializeDefaults(( root != null), false);
					--m_InUpdate;
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			/// <summary>
			/// This constructor does not raise m_InUpdate, so OpenVcl's third argument is true.
			/// </summary>
			public RandomGen( [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection ) : base(FormInitSection)
			{
				bool Ok = false;
				try
				{
					_VCL_InitializeDefaults(FormInitSection, false);
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			public RandomGen( System.ComponentModel.IContainer container ) : base(container)
			{
				bool Ok = false;
				try
				{ ++m_InUpdate;
					_VCL_InitializeDefaults(( container != null), false);
					--m_InUpdate;
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			public RandomGen( System.ComponentModel.IComponent root ) : base(root)
			{
				bool Ok = false;
				try
				{ ++m_InUpdate;
					_VCL_InitializeDefaults(( root != null), false);
					--m_InUpdate;
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			/// <summary>
			/// Opened is passed as true, so this class does not call OpenVcl during this
			/// construction.
			/// </summary>
			public RandomGen( int ignore ) : base(100)
			{
				bool Ok = false;
				try
				{
					_VCL_InitializeDefaults(false, true);
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			public RandomGen() : base(100)
			{
				bool Ok = false;
				try
				{
					_VCL_InitializeDefaults(false, false);
					Ok = true;
				}
				finally
				{
					if(!Ok)
						base.Dispose(true);
				}
			}
			
			private void CleanupInstance()
			{
				// Calls made after disposal do nothing.
				if( m_IsDisposed )
					return;
				// Only the storage is released here. It is disposed if it implements IDisposable,
				// but the field itself is not cleared.
				if( __VCL_TMP_Storage__ != null )
				{
					if( __VCL_TMP_Storage__ is System.IDisposable )
						( ( System.IDisposable )__VCL_TMP_Storage__ ).Dispose();
				}
			}
			
			protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]bool Disposing)
			{ 
				// The finally block makes sure base.Dispose(true) runs even if cleanup throws. The
				// Disposing == false path skips CleanupInstance entirely.
				if( Disposing )
				{
					try
					{
						CleanupInstance();
					}
					finally
					{
						base.Dispose( true );
					}
				}
				else
					base.Dispose( false );
			}
			
		    /// <summary>
		    /// Holds one buffer per setting, and the IsAssigned check in the Seed getter depends on
		    /// each field tracking whether it was set.
		    /// </summary>
		    private class __T_VCL_TMP_STORAGE__
		    {
		        public Vcl.VclTmpStorage<double> Low;
		        public Vcl.VclTmpStorage<double> High;
		        public Vcl.VclTmpStorage<uint> Seed;
		    }
			
		}
	}
}
