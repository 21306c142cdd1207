/*
 * Wraps native signal filters as .NET components. Each constructor loads the native library, opens
 * a native instance through OpenVcl unless told it is already open, and passes on to the base
 * class with Opened set to true. Repack also registers two OpenWire pins. It keeps BufferSize in a
 * temporary storage object while it has no native handle, then copies it into the native property
 * once a handle exists. The last namespace turns native (int, double) callbacks into
 * RealNotifyEventArgs for one managed delegate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Ixvotix.SignalLab.Native;
using OpenWire;
using OpenWire.Proxy;
using Vcl;
using Ixvotix.Design.SignalLab;

namespace Ixvotix.SignalLab
{
/// <summary>
/// RemoveDC declares no pins or properties of its own, so its behaviour beyond opening the
/// "TSLRemoveDC" native instance comes from CommonRealFilter.
/// </summary>
[ToolboxBitmap(typeof(Ixvotix.SignalLab.RemoveDC ))][TypeConverter(typeof(Vcl.VCLComponentConverter))][Description("Removes the DC component from the signal.")][ToolboxItem(true)][Designer(typeof(LocalComponentDesigner))]public class RemoveDC:CommonRealFilter{

		public override void VCL_DestroyIntStorage()
		{


			base.VCL_DestroyIntStorage();
		}

		/// <summary>
		/// Runs only when m_InUpdate is zero, so it does nothing while a constructor holds the
		/// counter raised. When FromAddRange is true, the storage is left in place.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{

			if( m_InUpdate == 0 )
			{
				_VCL_InitializeDefaults(false, false);
				if( !FromAddRange )
				VCL_DestroyIntStorage();
			}
		}


		/// <summary>
		/// When Opened is true, OpenVcl is skipped. The base call always passes true because the
		/// instance is open by that point. OpenVcl's last argument is true in design mode or when
		/// no update is in progress.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			  TSLRemoveDC._LoadVCLLibrary_();
			
			 if((Opened==false))
			 OpenVcl("TSLRemoveDC" , FormInitSection , (m_FromDesignMode ) || (m_InUpdate == 0));
	
			 
			base._VCL_InitializeDefaults(FormInitSection, true);
 					
		} 

		/// <summary>
		/// Passes Opened as true, so no native instance is opened here. The FormInitSection
		/// argument is not used; root != null takes its place.
		/// </summary>
		public RemoveDC( System.ComponentModel.IComponent root, bool FormInitSection, bool unused) : base( root,FormInitSection,false)
		{
			 // If initialization throws, done stays false and the finally block disposes the base
			 // before the exception propagates.
			 bool done = false;
			  try
			{
				// Raising the counter makes m_InUpdate == 0 false during the call, so OpenVcl's
				// last argument reduces to m_FromDesignMode.
				m_InUpdate++;
				_VCL_InitializeDefaults(root!=null, true);
				m_InUpdate--;
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}

		public RemoveDC( System.ComponentModel.IComponent root, bool FormInitSection) : base( root,FormInitSection,false)
		{
			 bool done = false;
			  try
			{
				m_InUpdate++;
				_VCL_InitializeDefaults(root!=null, false);
				m_InUpdate--;
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}
        
	  

		/// <summary>
		/// Leaves m_InUpdate unchanged, so OpenVcl's last argument is true whenever no outer update
		/// is running.
		/// </summary>
		public RemoveDC( bool FormInitSection) : base( FormInitSection)
		{
			 bool done = false;
			  try
			{
				_VCL_InitializeDefaults(FormInitSection, false);
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}
		
		public RemoveDC( System.ComponentModel.IContainer container) : base( container )
		{
			 bool done = false;
			  try
			{
				m_InUpdate++;
				_VCL_InitializeDefaults(container!=null, false);
				m_InUpdate--;
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}

		public RemoveDC( System.ComponentModel.IComponent root) : base( root )
		{
			 bool done = false;
			  try
			{
				m_InUpdate++;
				_VCL_InitializeDefaults(root!=null, false);
				m_InUpdate--;
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}

		
		/// <summary>
		/// Calls the base with 100 and passes Opened as true, so OpenVcl is skipped. The int
		/// argument is ignored.
		/// </summary>
		public RemoveDC( int unused) : base( 100)
		{
			 bool done = false;
			  try
			{
				_VCL_InitializeDefaults(false, true);
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}

		/// <summary>
		/// Calls the base with 100 and opens the native instance, with FormInitSection false.
		/// </summary>
		public RemoveDC() : base( 100)
		{
			 bool done = false;
			  try
			{	
				_VCL_InitializeDefaults(false, false);				
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}
		
}
/// <summary>
/// Repack adds an OutputPin, an InputPin and a BufferSize property on top of CommonFilter.
/// </summary>
[TypeConverter(typeof(Vcl.VCLComponentConverter))][ToolboxItem(true)][Designer(typeof(LocalComponentDesigner))][Description("Rearranges the samples into buffers with a specified size.")][ToolboxBitmap(typeof(Repack ))]public class Repack:CommonFilter{

		SourcePin __m_VCL_OutputPin;
		SinkPin __m_VCL_InputPin;
		/// <summary>
		/// Holds BufferSize while no native handle is available. IsAssigned tells an explicitly set
		/// value apart from an empty one.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			
			public Vcl.VclTmpStorage<int> BufferSize;
		}
		
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		


		public override  bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}
		
		/// <summary>
		/// Creates storage only if none exists; existing storage is kept unchanged. At the Set call
		/// the field is still null, so the BufferSize getter reads the native property rather than
		/// the new storage.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle)
		{
			
			if( __VCL_TMP_Storage__ == null )
			{
				 __T_VCL_TMP_STORAGE__ NewStorage = new __T_VCL_TMP_STORAGE__();
				 if( Get_Own_Handle() != 0 )
				{
					NewStorage.BufferSize.Set( BufferSize );
				}
				 __VCL_TMP_Storage__ = NewStorage;
				
			}
		
			base.VCL_PopulateStorage( InvalidateHandle);
			
		}
		
		/// <summary>
		/// Clears the field before assigning BufferSize, so the setter writes to the native
		/// property instead of storing the value again. Example: 512 set before a handle existed is
		/// written natively here.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
				
			if( Get_Own_Handle() != 0 )
			{
				if( __VCL_TMP_Storage__ != null )
				{
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					
					__VCL_TMP_Storage__ = null;
					
					// Only values that were explicitly set are copied, so an unset field leaves
					// the native value as it is.
					if( Storage.BufferSize.IsAssigned() )
					{
					BufferSize = Storage.BufferSize.Get();
					}
					
					if ( Storage is IDisposable )( Storage as IDisposable ).Dispose();
				}
			}
				
			base.VCL_PopulateFromStorage();
			
		}
		
		
	   [Browsable(true)][Description("The output pin of the filter.")][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("OpenWire")]public OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
					return __m_VCL_OutputPin;
			}
			set
			{
				
				// Wraps the given value in a new SourcePin owned by this component and registers
				// it under the name "OutputPin".
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this,"OutputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			}
		}
		
	   [Browsable(true)][Description("The Input Pin of the filter.")][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("OpenWire")]public OpenWire.Proxy.SinkPin InputPin
		{
			get
			{
					return __m_VCL_InputPin;
			}
			set
			{
				
				// Same as OutputPin, but for a SinkPin named "InputPin".
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this,"InputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			}
		}
		
		
	   [DefaultValue(1024)][Browsable(true)][Description("Desired buffer size.")][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor),typeof(System.Drawing.Design.UITypeEditor))]public int BufferSize
		{
			get
			{
					  int RetValue;
					// Reads from storage first, then from the native property, and falls back to
					// 1024 when neither exists, which matches DefaultValue.
					if( __VCL_TMP_Storage__ != null )
						RetValue = __VCL_TMP_Storage__.BufferSize.Get();
					else	
					{
					if( Get_Own_Handle() != 0 )
						RetValue = Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "BufferSize" );
					else		
						RetValue = 1024;
					}
					return RetValue;
			}
			set
			{
				
				// Without a handle, storage is created so the value survives. Example: setting 512
				// first makes the getter return 512 until VCL_PopulateFromStorage copies it over.
				if( (Get_Own_Handle() == 0 )&& ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.BufferSize.Set( value);
				else	
					Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(),"BufferSize", value);
			}
		}


		/// <summary>
		/// Registers both pins before the base registers its own; _VCL_UnRegisterPins reverses this
		/// with OWPinDeleted.
		/// </summary>
		public override void _VCL_RegisterPins() 
		{
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins() 
		{
			OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(InputPin);
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// Throws away any pending BufferSize that has not yet reached the native instance.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			
				if( __VCL_TMP_Storage__ != null )
				{
					if ( __VCL_TMP_Storage__ is IDisposable )( __VCL_TMP_Storage__ as IDisposable ).Dispose();
					__VCL_TMP_Storage__ = null;
				}
			
			
			base.VCL_DestroyIntStorage();
		}

		public override void MakeVCLInstance( bool FromAddRange )
		{

			if( m_InUpdate == 0 )
			{
				_VCL_InitializeDefaults(false, false);
				if( !FromAddRange )
				VCL_DestroyIntStorage();
			}
		}


		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			  TSLRepack._LoadVCLLibrary_();
			
			 if((Opened==false))
			 OpenVcl("TSLRepack" , FormInitSection , (m_FromDesignMode ) || (m_InUpdate == 0));
	
			 // Creates a new pin pair and registers it each time this runs, replacing the earlier
			 // pin objects.
			 __m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this,"OutputPin");
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this,"InputPin");
			OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			
			base._VCL_InitializeDefaults(FormInitSection, true);
 					
		} 

		/// <summary>
		/// Same pattern as RemoveDC: Opened is true and FormInitSection is ignored.
		/// </summary>
		public Repack( System.ComponentModel.IComponent root, bool FormInitSection, bool unused) : base( root,FormInitSection,false)
		{
			 bool done = false;
			  try
			{
				m_InUpdate++;
				_VCL_InitializeDefaults(root!=null, true);
				m_InUpdate--;
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}

		public Repack( System.ComponentModel.IComponent root, bool FormInitSection) : base( root,FormInitSection,false)
		{
			 bool done = false;
			  try
			{
				m_InUpdate++;
				_VCL_InitializeDefaults(root!=null, false);
				m_InUpdate--;
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}
        
	  

		public Repack( bool FormInitSection) : base( FormInitSection)
		{
			 bool done = false;
			  try
			{
				_VCL_InitializeDefaults(FormInitSection, false);
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}
		
		/// <summary>
		/// Uses container != null as FormInitSection, with the counter raised as in the root
		/// constructors.
		/// </summary>
		public Repack( System.ComponentModel.IContainer container) : base( container )
		{
			 bool done = false;
			  try
			{
				m_InUpdate++;
				_VCL_InitializeDefaults(container!=null, false);
				m_InUpdate--;
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}

		public Repack( System.ComponentModel.IComponent root) : base( root )
		{
			 bool done = false;
			  try
			{
				m_InUpdate++;
				_VCL_InitializeDefaults(root!=null, false);
				m_InUpdate--;
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}

		
		/// <summary>
		/// Skips OpenVcl and calls the base with 100.
		/// </summary>
		public Repack( int unused) : base( 100)
		{
			 bool done = false;
			  try
			{
				_VCL_InitializeDefaults(false, true);
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}

		public Repack() : base( 100)
		{
			 bool done = false;
			  try
			{	
				_VCL_InitializeDefaults(false, false);				
				done = true;
			}
			finally
			{
				if( !done )
				base.Dispose ( true );
			}
		}
	
	/// <summary>
	/// Returns early once m_IsDisposed is set. Pins are unregistered from OpenWire before their
	/// objects are disposed.
	/// </summary>
	private void ReleaseResources()
	{
		if(m_IsDisposed)
			return;
			
		if( __VCL_TMP_Storage__ != null )
		{
			if ( __VCL_TMP_Storage__ is IDisposable )( __VCL_TMP_Storage__ as IDisposable ).Dispose();
		}
		OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
		OpenWire.Proxy.Pin.OWPinDeleted(InputPin);
		if ( __m_VCL_OutputPin is IDisposable )( __m_VCL_OutputPin as IDisposable ).Dispose();
		if ( __m_VCL_InputPin is IDisposable )( __m_VCL_InputPin as IDisposable ).Dispose();

	}
	
	/// <summary>
	/// The finally block makes sure base.Dispose(true) runs even if releasing resources throws.
	/// Finalizer-path calls skip pin cleanup.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		try
		{
				ReleaseResources();
		}
		finally
		{
			
			base.Dispose( true );
		}
		else
			base.Dispose( false );
	}
	
}
}

namespace Ixvotix.SignalLab.Native.SLRMSMeter
{
	/// <summary>
	/// Passes a native notification to one managed delegate, which is invoked with the owner as
	/// sender.
	/// </summary>
	public class _RealNotifyEvent_ : _RealNotifyEventBase_
	{
		protected  Ixvotix.SignalLab.RealNotifyEvent mCallBack;
		public _RealNotifyEvent_( object aOwner ) :
			base( aOwner )
		{
		}

		/// <summary>
		/// P1 is ignored; only P2 goes into RealNotifyEventArgs.
		/// </summary>
		public override void Delegate(int P1, double P2)
		{
			Ixvotix.SignalLab.RealNotifyEventArgs e = new Ixvotix.SignalLab.RealNotifyEventArgs(P2); mCallBack( mOwner, e ); 			
		}
			
		/// <summary>
		/// Stores the delegate before registering the native event by handle and name, so callbacks
		/// find it already in place.
		/// </summary>
		public void AddReff( int aHandle, string aEventName, Ixvotix.SignalLab.RealNotifyEvent aDelegate) 
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		/// <summary>
		/// Keeps the remaining delegate and clears the native registration only when no subscribers
		/// are left.
		/// </summary>
		public void RemoveReff( int aHandle, string aEventName, Ixvotix.SignalLab.RealNotifyEvent aDelegate) 
		{
			mCallBack = aDelegate;
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
		}

		/// <summary>
		/// Clears the registration before adding it again, so a delegate with at least one
		/// subscriber is registered only once.
		/// </summary>
		public void CheckReff( int aHandle, string aEventName, Ixvotix.SignalLab.RealNotifyEvent aDelegate) 
		{
			if( aDelegate != null )
			if( aDelegate.GetInvocationList().GetLength(0) != 0 )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}

	}
}
