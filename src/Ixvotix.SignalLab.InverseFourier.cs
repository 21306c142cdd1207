/*
 * Wraps a native component opened as TSLInverseFourier as a .NET component with two OpenWire pins
 * and two integer-backed properties, Normalization and Order. Each property lives either in the
 * native object, reached through integer property calls on its handle, or in a private buffer used
 * while no handle exists. VCL_PopulateStorage copies live values into that buffer.
 * VCL_PopulateFromStorage writes them back once a handle exists and then drops the buffer. Every
 * constructor runs _VCL_InitializeDefaults, which loads the native library, opens the instance
 * unless told it is already open, and creates and registers both pins.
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
		[ToolboxBitmap(typeof(Ixvotix.SignalLab.InverseFourier))]
		[ToolboxItem(true)]
		[Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
		[TypeConverter(typeof(Vcl.VCLComponentConverter))]
		[Description("Performs Real Inverse Fast Fourier Transformation (Inverse FFT).")]
		public class InverseFourier : Ixvotix.SignalLab.FourierComponent
		{
			/// <summary>
			/// Holds property values while properties bypass the handle; Get_Has_Storage and both
			/// property accessors test whether this object exists, not what it contains.
			/// </summary>
			private class __T_VCL_TMP_STORAGE__
			{
				public VclTmpStorage<FourierNormalization> Normalization;
				public VclTmpStorage<int> Order;
			}
			
			private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
			private OpenWire.Proxy.SinkPin __m_VCL_InputPin;

			/// <summary>
			/// Null while properties go straight to the native object. A setter called without a
			/// handle or VCL_PopulateStorage creates it; VCL_PopulateFromStorage and
			/// VCL_DestroyIntStorage clear it.
			/// </summary>
			private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
			
			public override bool Get_Has_Storage()
			{
				return __VCL_TMP_Storage__ != null;
			}
			
			public override void VCL_PopulateStorage( bool InvalidateHandle)
			{
				// An existing buffer is kept as it is, so a repeated call does not overwrite
				// values already buffered.
				if( __VCL_TMP_Storage__ == null )
				{
					__T_VCL_TMP_STORAGE__ __Storage = new __T_VCL_TMP_STORAGE__();
					// Values are read only from a live handle. Without one the new buffer starts
					// empty, and Order reads the default of 10 until it is set.
					if( Get_Own_Handle() != 0 )
					{
						__Storage.Normalization.Set(Normalization);
						__Storage.Order.Set(Order);
					}

					__VCL_TMP_Storage__ = __Storage;
				}
				
				base.VCL_PopulateStorage(InvalidateHandle);
			}
			
			public override void VCL_PopulateFromStorage()
			{
				if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
				{
					// The buffer is detached before the setters run: with the field null and a
					// handle present, each setter takes its native branch, whereas with the field
					// still set the values would only be written back into the same buffer.
					__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage = __VCL_TMP_Storage__;
					__VCL_TMP_Storage__ = null;
					try
					{
						// Only assigned entries are applied, so a value never set leaves the
						// native property unchanged.
						if( __VCL_TMP_Storage.Normalization.IsAssigned() )
						{
							Normalization = __VCL_TMP_Storage.Normalization.Get();
						}
						if( __VCL_TMP_Storage.Order.IsAssigned() )
						{
							Order = __VCL_TMP_Storage.Order.Get();
						}
					}
					finally
					{
						// Runs even if a setter throws; by then the field is already null either
						// way.
						if( __VCL_TMP_Storage is IDisposable ) ((IDisposable )__VCL_TMP_Storage).Dispose();
					}
				}

				base.VCL_PopulateFromStorage();
			}
			[Category("OpenWire")]
			[Description("The Real(double) output pin of the Inverse FFT.")]
			[Browsable(true)]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
			public OpenWire.Proxy.SourcePin OutputPin
			{
				get
				{
					return __m_VCL_OutputPin;
				}
				set
				{
					// Each assignment wraps the given value in a fresh pin named after the
					// property and registers that new pin.
					__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
					OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
				}
			}
			[Category("OpenWire")]
			[Browsable(true)]
			[Description("The Complex input pin for the Inverse FFT.")]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
			public OpenWire.Proxy.SinkPin InputPin
			{
				get
				{
					return __m_VCL_InputPin;
				}
				set
				{
					__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
					OpenWire.Proxy.Pin.OWPinRegister( InputPin );
				}
			}
			
			[Browsable(true)]
			[Description("The normalization type for the Inverse FFT operation.")]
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
					// Without a handle a buffer is created on demand. With a handle, an existing
					// buffer still takes the value, so writes reach the native object only after
					// VCL_PopulateFromStorage or VCL_DestroyIntStorage has cleared the buffer.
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
				
			[Browsable(true)]
			[Description("The order of the FFT.")]
			[DefaultValue(10)]
			[Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( UITypeEditor ) )]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
			public int Order { get
				{
					int __Result;
					// A buffer whose Order is unassigned does not decide the result: for example,
					// a buffer created by the Normalization setter alone falls through to the
					// handle, or yields 10 without one.
					if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Order.IsAssigned() )
					{
						__Result = __VCL_TMP_Storage__.Order.Get();
					}					
					else
					{
						if( Get_Own_Handle() != 0 )
						{
							__Result = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Order");
						}
						else
						{
							__Result = 10;
						}
					}
					
					return __Result;
				} set				{
					// Same routing as the Normalization setter: once a buffer exists it takes the
					// value even if a handle is live.
					if( Get_Own_Handle() == 0 )
					{
						if( __VCL_TMP_Storage__ == null )
						{
							__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
						}
					}
					
					if( __VCL_TMP_Storage__ != null )
					{
						__VCL_TMP_Storage__.Order.Set( value );
					}
					else
					{
						Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Order", value );
					}
				} }
				
			/// <summary>
			/// This class registers its own pins before the base registers its pins;
			/// _VCL_UnRegisterPins deletes in the same order.
			/// </summary>
			public override void _VCL_RegisterPins()
			{
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
				OpenWire.Proxy.Pin.OWPinRegister( InputPin );
				base._VCL_RegisterPins();
			}
			
			public override void _VCL_UnRegisterPins()
			{
				OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
				OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
				base._VCL_UnRegisterPins();
			}

				/// <summary>
				/// Discards buffered values without applying them to the native object, then lets
				/// the base discard its own.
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
				/// With an update count of zero, opens and initializes a fresh native instance;
				/// outside AddRange it then discards the buffer, so values buffered earlier are not
				/// applied by this call. While a constructor holds m_InUpdate raised, this does
				/// nothing.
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
			    /// Loads the native library before OpenVcl names TSLInverseFourier. Both pins are
			    /// rebuilt and registered on every call, and the base then runs with Opened true so
			    /// it does not open a second instance. The last OpenVcl argument is true when
			    /// m_InUpdate is zero; under a constructor that raised m_InUpdate it reduces to
			    /// m_FromDesignMode.
			    /// </summary>
			    protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
				{
					TSLInverseFourier._LoadVCLLibrary_();

					if( !Opened )
						OpenVcl( "TSLInverseFourier", FormInitSection, m_FromDesignMode || m_InUpdate == 0 );
						
					__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
					OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
					__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
					OpenWire.Proxy.Pin.OWPinRegister( InputPin );
					base._VCL_InitializeDefaults(FormInitSection, true);
				}
				
				/// <summary>
				/// Passes true for Opened to the initializer whatever the argument is, so OpenVcl
				/// is not called here; FormInitSection is taken as whether root is non-null.
				/// </summary>
				public InverseFourier( IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
				{
					// initialized is set only on success. If initialization throws, the finally
					// disposes the base. m_InUpdate stays raised during initialization so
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
				/// <summary>
				/// Opens the instance itself, taking FormInitSection as whether root is non-null.
				/// </summary>
				public InverseFourier( IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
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
				/// Leaves m_InUpdate untouched and passes the given FormInitSection through
				/// unchanged.
				/// </summary>
				public InverseFourier( bool FormInitSection ) : base( FormInitSection )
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
				
				public InverseFourier( IContainer container ) : base( container )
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
				public InverseFourier( IComponent root ) : base( root )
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
				/// The int argument is not read; the base is built with 100 and the initializer is
				/// told the instance is already open, so OpenVcl is skipped.
				/// </summary>
				public InverseFourier( int Dummy ) : base( 100 )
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
				
				/// <summary>
				/// Same base call as the int constructor, but it opens the instance with
				/// FormInitSection false.
				/// </summary>
				public InverseFourier() : base( 100 )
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
				/// A return inside the try still runs the finally, so base.Dispose(true) runs on
				/// every disposing call, an already disposed object included. Pin registrations are
				/// deleted before the pin objects themselves are disposed.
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
							OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
							OpenWire.Proxy.Pin.OWPinDeleted( InputPin );

							if( __m_VCL_OutputPin is IDisposable ) ((IDisposable)__m_VCL_OutputPin).Dispose();

							if( __m_VCL_InputPin is IDisposable ) ((IDisposable)__m_VCL_InputPin).Dispose();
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
