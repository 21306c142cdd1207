/*
 * Wraps a native component opened as TSLFourier and exposes one property, Normalization. The value
 * lives either in the native object, reached through integer property calls on its handle, or in a
 * private buffer used while no handle exists. VCL_PopulateStorage copies the live value into the
 * buffer, and VCL_PopulateFromStorage writes it back once a handle exists and then drops the
 * buffer. Every constructor runs _VCL_InitializeDefaults, which loads the native library, opens
 * the instance unless told it is already open, and passes the rest to the base.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;

using Vcl;
using OpenWire;
using OpenWire.Proxy;
using System.ComponentModel.Design;
using Ixvotix.Design.SignalLab;
using Vcl.Native;
using Ixvotix.SignalLab.Native;

namespace Ixvotix
{
	namespace SignalLab
	{
		[ToolboxBitmap(typeof(Ixvotix.SignalLab.Fourier))]
		[ToolboxItem(true)]
		[Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
		[TypeConverter(typeof(Vcl.VCLComponentConverter))]
		[Description("Performs Fast Fourier Transformation (FFT).")]
		public class Fourier : Ixvotix.SignalLab.FourierBase
		{
			/// <summary>
			/// Holds Normalization while the property bypasses the handle; the accessors and
			/// Get_Has_Storage test only whether this object exists.
			/// </summary>
			private class __T_VCL_TMP_STORAGE__
			{
				public VclTmpStorage<FourierNormalization> Normalization;
			}
			
			private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
			
			public override bool Get_Has_Storage()
			{
				return __VCL_TMP_Storage__ != null;
			}
			
			public override void VCL_PopulateStorage( bool InvalidateHandle)
			{
				// An existing buffer is left untouched; without a handle the new one stays empty.
				if( __VCL_TMP_Storage__ == null )
				{
					__T_VCL_TMP_STORAGE__ __Storage = new __T_VCL_TMP_STORAGE__();
					if( Get_Own_Handle() != 0 )
					{
						__Storage.Normalization.Set(Normalization);
					}

					__VCL_TMP_Storage__ = __Storage;
				}
				
				base.VCL_PopulateStorage(InvalidateHandle);
			}
			
			public override void VCL_PopulateFromStorage()
			{
				if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
				{
					// Detaching first sends the setter down its native branch; left in place, the
					// buffer would just receive its own value again.
					__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage = __VCL_TMP_Storage__;
					__VCL_TMP_Storage__ = null;
					try
					{
						// An unassigned entry leaves the native property unchanged.
						if( __VCL_TMP_Storage.Normalization.IsAssigned() )
						{
							Normalization = __VCL_TMP_Storage.Normalization.Get();
						}
					}
					finally
					{
						if( __VCL_TMP_Storage is IDisposable ) ((IDisposable )__VCL_TMP_Storage).Dispose();
					}
				}

				base.VCL_PopulateFromStorage();
			}
			
			[Browsable(true)]
			[Description("The normalization type for the FFT operation.")]
			[DefaultValue( Ixvotix.SignalLab.FourierNormalization.fwNone )]
			[Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( UITypeEditor ) )]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
			public Ixvotix.SignalLab.FourierNormalization Normalization { get
				{
					// A buffer answers even when a handle is live; fwNone is returned only when
					// neither a buffer nor a handle exists.
					if( __VCL_TMP_Storage__ != null )
						return __VCL_TMP_Storage__.Normalization.Get();

					if( Get_Own_Handle() != 0 )
						return (Ixvotix.SignalLab.FourierNormalization)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Normalization" );

					return Ixvotix.SignalLab.FourierNormalization.fwNone;
				} set
				{
					// Once a buffer exists it takes the value even with a live handle, until
					// VCL_PopulateFromStorage or VCL_DestroyIntStorage clears it.
					if( Get_Own_Handle() == 0 )
					{
						if( __VCL_TMP_Storage__ == null )
						{
							__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
						}
					}
					
					if( __VCL_TMP_Storage__ != null )
					{
						__VCL_TMP_Storage__.Normalization.Set( value );
					}
					else
					{
						Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Normalization", (int)value );
					}
				} }
				

				/// <summary>
				/// Discards the buffered value without applying it, then lets the base discard its
				/// own storage.
				/// </summary>
				public override void VCL_DestroyIntStorage()
				{
					if( __VCL_TMP_Storage__ != null )
					{
						try
						{
							if( __VCL_TMP_Storage__ is IDisposable ) ((IDisposable)__VCL_TMP_Storage__).Dispose();
						}
						finally
						{
							__VCL_TMP_Storage__ = null;
						}
					}
					
					base.VCL_DestroyIntStorage();
				}
									
				/// <summary>
				/// Does nothing while a constructor holds m_InUpdate raised. Otherwise it
				/// reinitializes, and outside AddRange it discards the buffer unapplied.
				/// </summary>
				public override void MakeVCLInstance( bool FromAddRange )
				{
					if( m_InUpdate == 0 )
					{
						_VCL_InitializeDefaults( false, false );
						if( ! FromAddRange )
							VCL_DestroyIntStorage();
					}
				}
				
				 
				
			    /// <summary>
			    /// Loads the native library before OpenVcl names TSLFourier; the base is told the
			    /// instance is already open so it does not open another.
			    /// </summary>
			    protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
				{
					TSLFourier._LoadVCLLibrary_();

					if( !Opened )
						OpenVcl( "TSLFourier", FormInitSection, m_FromDesignMode || m_InUpdate == 0 );
					
					base._VCL_InitializeDefaults(FormInitSection, true);
				}
				
				/// <summary>
				/// Opened is passed as true whatever the argument is, so this constructor never
				/// calls OpenVcl.
				/// </summary>
				public Fourier( IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
				{
					// initialized is set only after initialization succeeds. If it throws, the
					// finally disposes the base. m_InUpdate stays raised during initialization so
					// MakeVCLInstance does nothing meanwhile.
					bool initialized = false;
					
					try
					{
				    	m_InUpdate ++;
						
						_VCL_InitializeDefaults( root != null, true );
						
						m_InUpdate --;
					
						initialized = true; 
					}
					finally
					{
						if( !initialized ) 
							base.Dispose( true );
					}
				}
				public Fourier( IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
				{
					bool initialized = false;
					
					try
					{
				    	m_InUpdate ++;
						
						_VCL_InitializeDefaults( root != null, false );
						
						m_InUpdate --;
					
						initialized = true; 
					}
					finally
					{
						if( !initialized ) 
							base.Dispose( true );
					}
				}
				
				/// <summary>
				/// Leaves m_InUpdate untouched, so OpenVcl gets true as its last argument when the
				/// count is zero.
				/// </summary>
				public Fourier( bool FormInitSection ) : base( FormInitSection )
				{
					bool initialized = false;
					
					try
					{
						_VCL_InitializeDefaults( FormInitSection, false );
					
						initialized = true; 
					}
					finally
					{
						if( !initialized ) 
							base.Dispose( true );
					}
				}
				
				public Fourier( IContainer container ) : base( container )
				{
					bool initialized = false;
					
					try
					{
				    	m_InUpdate ++;
						
						_VCL_InitializeDefaults( container != null, false );
						
						m_InUpdate --;
					
						initialized = true; 
					}
					finally
					{
						if( !initialized ) 
							base.Dispose( true );
					}
				}
				public Fourier( IComponent root ) : base( root )
				{
					bool initialized = false;
					
					try
					{
				    	m_InUpdate ++;
						
						_VCL_InitializeDefaults( root != null, false );
						
						m_InUpdate --;
					
						initialized = true; 
					}
					finally
					{
						if( !initialized ) 
							base.Dispose( true );
					}
				}
				
				/// <summary>
				/// The int argument is not read; the base is built with 100 and OpenVcl is skipped.
				/// </summary>
				public Fourier( int Dummy ) : base( 100 )
				{
					bool initialized = false;
					
					try
					{
						_VCL_InitializeDefaults( false, true );
						
						initialized = true; 
					}
					finally
					{
						if( !initialized ) 
							base.Dispose( true );
					}
				}
				
				public Fourier() : base( 100 )
				{
					bool initialized = false;
					
					try
					{
						_VCL_InitializeDefaults( false, false );
						
						initialized = true; 
					}
					finally
					{
						if( !initialized ) 
							base.Dispose( true );
					}
				}
				

				/// <summary>
				/// The early return still passes through the finally, so base.Dispose(true) runs on
				/// every disposing call. Only the buffer needs releasing here, since this class
				/// declares no pins.
				/// </summary>
				protected override void Dispose( bool Disposing )
				{
					if( Disposing )
					{
						try
						{
							if( m_IsDisposed )
								return;
								
							if( __VCL_TMP_Storage__ is IDisposable ) ((IDisposable )__VCL_TMP_Storage__).Dispose();
									
						}
						finally
						{
							base.Dispose( true );
						}
					}
					else
		    			base.Dispose( false );
				}

		}

	}
}
