/*
 * Wraps a native inverse single-level Haar wavelet transform as a designer component with two
 * extra real input pins, for detail and coarse data. It adds no temporary property storage. Its
 * state is just the two pin proxies, which are created and registered during initialization,
 * replaced when a pin property is assigned, and deleted and disposed on disposal. Construction
 * follows the same sequence as the sibling wrappers: the m_InUpdate counter is raised,
 * _VCL_InitializeDefaults loads the library and opens the instance, and a failure disposes the
 * component and rethrows.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
namespace Ixvotix.SignalLab
{
	[ ToolboxItem( true ) ]
	[ Designer( typeof( Ixvotix.Design.SignalLab.LocalComponentDesigner ) ) ]
	[ Description( @"Performs Inverse single-level discrete wavelet Haar transformation." ) ]
	[ System.Drawing.ToolboxBitmap(typeof(InverseHaar))]
	[TypeConverter(typeof(Vcl.VCLComponentConverter))]
	public class InverseHaar : Ixvotix.SignalLab.RealMultiInput
	{
		#region Workarounds

		/// <summary>
		/// Proxies for the two inputs. Each is replaced on initialization and on every assignment
		/// to its pin property.
		/// </summary>
		OpenWire.Proxy.SinkPin __m_VCL_DetailInputPin;
		OpenWire.Proxy.SinkPin __m_VCL_CoarseInputPin;
		#endregion

		#region DetailInputPin
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ Category( @"OpenWire" ) ]
		[ Description( @"Real(double) Input Pin of the component, for the detail ""high frequency” component of the output signal." ) ]
		[ Browsable( true ) ]
		public OpenWire.Proxy.SinkPin DetailInputPin
		{
			get { return __m_VCL_DetailInputPin; }
			set
			{
				// The assigned pin is wrapped in a new proxy named "DetailInputPin", which
				// replaces the field and is then registered.
				__m_VCL_DetailInputPin = new OpenWire.Proxy.SinkPin(this, "DetailInputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(DetailInputPin);
			}
		}
		#endregion
		#region CoarseInputPin
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ Category( @"OpenWire" ) ]
		[ Description( @"Real(double) Input Pin of the component, for the coarse “low frequency” component of the output signal." ) ]
		[ Browsable( true ) ]
		public OpenWire.Proxy.SinkPin CoarseInputPin
		{
			get { return __m_VCL_CoarseInputPin; }
			set
			{
				// As with the detail pin, the value is wrapped in a new proxy named
				// "CoarseInputPin" and registered.
				__m_VCL_CoarseInputPin = new OpenWire.Proxy.SinkPin(this, "CoarseInputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(CoarseInputPin);
			}
		}
		#endregion

		#region VCL Registration
		
		public override void _VCL_RegisterPins()
		{
			// The detail pin is handled first, then the coarse pin, then the base pins.
			// Unregistering uses the same order.
			OpenWire.Proxy.Pin.OWPinRegister(DetailInputPin);
			OpenWire.Proxy.Pin.OWPinRegister(CoarseInputPin);
			base._VCL_RegisterPins();
		}
		public  override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted(DetailInputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(CoarseInputPin);
			base._VCL_UnRegisterPins();
		}
		#endregion

		#region VCL Management
		public override void VCL_DestroyIntStorage()
		{
		    // There is no storage of its own, so this only passes the call to the base.
		    base.VCL_DestroyIntStorage();
		}
		
		public override void MakeVCLInstance(bool FromAddRange)
		{
		    // This does nothing while m_InUpdate is non-zero, which is the case during the counted
		    // constructors.
		    if( m_InUpdate != 0 )
		        return;
		
		    _VCL_InitializeDefaults(false, false);
		    if(FromAddRange == false)
		      VCL_DestroyIntStorage();
		}
		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
		    Ixvotix.SignalLab.Native.TSLInverseHaar._LoadVCLLibrary_();
		    if(Opened == false)
		        OpenVcl("TSLInverseHaar", FormInitSection, m_FromDesignMode || (m_InUpdate == 0));
			// Proxies are rebuilt on every initialization, so references to the earlier pin
			// objects no longer match the properties afterward.
			__m_VCL_DetailInputPin = 	new OpenWire.Proxy.SinkPin(this, "DetailInputPin");
			OpenWire.Proxy.Pin.OWPinRegister(DetailInputPin);
			__m_VCL_CoarseInputPin = 	new OpenWire.Proxy.SinkPin(this, "CoarseInputPin");
			OpenWire.Proxy.Pin.OWPinRegister(CoarseInputPin);
		    base._VCL_InitializeDefaults(FormInitSection, true);
		}
		#endregion

		#region Constructor Overloads
		public InverseHaar( IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
		{
			try
			{
				++ m_InUpdate;
				// Opened true skips OpenVcl even though the base constructor received false.
				_VCL_InitializeDefaults(root != null, true);
				-- m_InUpdate;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}
		
		public InverseHaar( IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
		{
			try
			{
				++ m_InUpdate;
				_VCL_InitializeDefaults(root != null, false);
				-- m_InUpdate;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}
		
		public InverseHaar( bool FormInitSection ) : base( FormInitSection )
		{
		    try
		    {
		        _VCL_InitializeDefaults(FormInitSection, false);
		    }
		    catch
		    {
		        base.Dispose(true);
		        throw;
		    }
		}
		
		public InverseHaar( IContainer container ) : base( container )
		{
			try
			{
				++ m_InUpdate;
				_VCL_InitializeDefaults(container != null, false);
				-- m_InUpdate;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}
		
		public InverseHaar( IComponent root ) : base( root )
		{
			try
			{
				++ m_InUpdate;
				_VCL_InitializeDefaults(root != null, false);
				-- m_InUpdate;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}
		
		/// <summary>
		/// The integer is ignored. The overload selects base(100) and treats the instance as
		/// already open.
		/// </summary>
		public InverseHaar( int Unused)
			: base(100)
		{
			try
			{
				_VCL_InitializeDefaults(false, true);
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}
		

		
		public InverseHaar() : base(100)
		{
		    try
		    {
		        _VCL_InitializeDefaults(false, false);
		    }
		    catch
		    {
		        base.Dispose(true);
		        throw;
		    }
		}
		#endregion
		private void DisposeVCL()
		{
		    if(m_IsDisposed)
		        return;
			// Pin registrations are deleted before the proxies are disposed. The m_IsDisposed
			// check above makes a repeated call a no-op.
			OpenWire.Proxy.Pin.OWPinDeleted(DetailInputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(CoarseInputPin);
			if( __m_VCL_DetailInputPin as IDisposable != null )
				( __m_VCL_DetailInputPin as IDisposable ).Dispose();
			if( __m_VCL_CoarseInputPin as IDisposable != null )
				( __m_VCL_CoarseInputPin as IDisposable ).Dispose();
		}
		protected override void Dispose(bool disposing)
		{
		    // The finally block runs base disposal even if DisposeVCL throws.
		    if(disposing)
		        try
		        {
		            DisposeVCL();
		        }
		        finally
		        {
		            base.Dispose(true);
		        }
		    else
		        base.Dispose(false);
		}

	}
}
