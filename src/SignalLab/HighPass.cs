/*
 * Wraps a native high-pass filter object as a designer component whose only property is Frequency.
 * While no native handle exists, Frequency is kept in a private temporary storage object.
 * VCL_PopulateStorage copies the live value into that storage, and VCL_PopulateFromStorage pushes
 * a stored value back to the native instance and then drops the storage. Every constructor runs
 * _VCL_InitializeDefaults, which loads the native library and opens the instance if needed before
 * handing on to the base class.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
namespace Ixvotix.SignalLab
{
	[ ToolboxItem( true ) ]
	[ Designer( typeof( Ixvotix.Design.SignalLab.LocalComponentDesigner ) ) ]
	[ Description( @"Performs a HighPass filter over the input signal." ) ]
	[ System.Drawing.ToolboxBitmap(typeof(HighPass))]
	[TypeConverter(typeof(Vcl.VCLComponentConverter))]
	public class HighPass : Ixvotix.SignalLab.SimpleFilter
	{
		#region Workarounds
		/// <summary>
		/// Null means nothing is buffered. While it is non-null, both reads and writes of Frequency
		/// use it instead of the native handle.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}
		public override void VCL_PopulateStorage(bool InvalidateHandle)
		{
		    if(__VCL_TMP_Storage__ == null)
		    {
		        __T_VCL_TMP_STORAGE__ storage;
		        storage = new __T_VCL_TMP_STORAGE__();

		        if( Get_Own_Handle() != 0 )
		            storage.Frequency.Set(Frequency);
		        
		        // Assigned only after Frequency has been read above, so that read reaches the
		        // native instance rather than this new, empty storage.
		        __VCL_TMP_Storage__ = storage;
		    }

		    base.VCL_PopulateStorage(InvalidateHandle);
		}
		public override void VCL_PopulateFromStorage()
		{
		    if( Get_Own_Handle() != 0 )
		    if(__VCL_TMP_Storage__ != null)
		    {
		        __T_VCL_TMP_STORAGE__ storage;
		        storage = __VCL_TMP_Storage__;
		        // The field is cleared before the assignment below, so the Frequency setter writes
		        // through to the native handle instead of back into this storage.
		        __VCL_TMP_Storage__ = null;

		            if( storage.Frequency.IsAssigned() )
		                Frequency = storage.Frequency.Get();
		        
		        if( storage as IDisposable != null)
		            ( storage as IDisposable).Dispose();
		    }

		    base.VCL_PopulateFromStorage();
		}
		#endregion
		#region Frequency
		[ Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ Browsable( true ) ]
		[ Description( @"Cutoff frequency." ) ]
		public double Frequency
		{
		    // Lookup order is the stored value, then the native property, then 0.0 when there is
		    // neither storage nor a handle.
		    get { return __VCL_TMP_Storage__ != null ? __VCL_TMP_Storage__.Frequency.Get() : ( Get_Own_Handle() != 0 ?Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "Frequency") : 0.0); }
			set
		    {
		    // With no handle, storage is created on demand so the value is kept. With a handle,
		    // the value goes to storage if storage exists and straight to the native property
		    // otherwise.
		    if( Get_Own_Handle() == 0 )
		    {
		        if ( __VCL_TMP_Storage__ == null )
		            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		    }
		    if( __VCL_TMP_Storage__ != null )
		        __VCL_TMP_Storage__.Frequency.Set(value);
		    else
		        Vcl.Native.Access.VCL_SetDoubleProperty(Get_VCL_Handle(), "Frequency", value );
			}
		}
		#endregion
		#region Populated Properties Storage
		class __T_VCL_TMP_STORAGE__
		{
		    public Vcl.VclTmpStorage<double> Frequency;
		}
		#endregion
		#region VCL Management
		public override void VCL_DestroyIntStorage()
		{
		    if(__VCL_TMP_Storage__ != null)
		    {
		        if( __VCL_TMP_Storage__ as IDisposable != null)
		            ( __VCL_TMP_Storage__ as IDisposable).Dispose();
		        __VCL_TMP_Storage__ = null;
		    }

		    base.VCL_DestroyIntStorage();
		}
		
		public override void MakeVCLInstance(bool FromAddRange)
		{
		    // Constructors raise m_InUpdate around initialization, so a call made during
		    // construction returns here without doing anything.
		    if( m_InUpdate != 0 )
		        return;
		
		    _VCL_InitializeDefaults(false, false);
		    if(FromAddRange == false)
		      VCL_DestroyIntStorage();
		}
		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
		    Ixvotix.SignalLab.Native.TSLHighPass._LoadVCLLibrary_();
		    // Opening is skipped when the caller reports the instance as already open, as the
		    // three-argument and integer constructors do.
		    if(Opened == false)
		        OpenVcl("TSLHighPass", FormInitSection, m_FromDesignMode || (m_InUpdate == 0));

		    base._VCL_InitializeDefaults(FormInitSection, true);
		}
		#endregion

		#region Constructor Overloads
		/// <summary>
		/// The Opened argument is not forwarded: the base receives false, and initialization runs
		/// with Opened true, so OpenVcl is not called.
		/// </summary>
		public HighPass( IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
		{
			try
			{
				// The counter is raised so MakeVCLInstance does nothing during initialization. If
				// initialization throws, the partly built component is disposed and the exception
				// is rethrown.
				++ m_InUpdate;
				_VCL_InitializeDefaults(root != null, true);
				-- m_InUpdate;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}
		
		public HighPass( IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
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
		
		public HighPass( bool FormInitSection ) : base( FormInitSection )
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
		
		public HighPass( IContainer container ) : base( container )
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
		
		public HighPass( IComponent root ) : base( root )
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
		/// The integer value is ignored. This overload only selects base(100) and skips opening.
		/// </summary>
		public HighPass( int Unused)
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
		

		
		public HighPass() : base(100)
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
			
			if( __VCL_TMP_Storage__ != null)
			    if( __VCL_TMP_Storage__ as IDisposable != null )
					( __VCL_TMP_Storage__ as IDisposable ).Dispose();
		}
		protected override void Dispose(bool disposing)
		{
		    // Using try/finally means base disposal still runs if DisposeVCL throws.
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
