/*
 * Wraps a native "TSLRealTodB" object as a designer component on top of CommonRealFilter, adding
 * one setting, Mode of type LdBMode, and declaring no pins of its own. Mode follows a staging
 * scheme. Assignments made before a native handle is owned go into a private storage object.
 * VCL_PopulateFromStorage pushes them to the native object once a handle exists, and
 * VCL_DestroyIntStorage discards them. Constructors, MakeVCLInstance and Dispose follow the same
 * initialize-or-dispose pattern as RealToComplex and RealToInt.
 */
#pragma warning disable 1591

namespace Ixvotix
{
namespace SignalLab
{
[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLComponentConverter))]
[System.ComponentModel.DescriptionAttribute(@"Converts real data to dB format.")]
[System.ComponentModel.ToolboxItem(true)]
[System.Drawing.ToolboxBitmapAttribute(typeof(RealTodB))]
[System.ComponentModel.DesignerAttribute(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
public partial class RealTodB : Ixvotix.SignalLab.CommonRealFilter
{
	/// <summary>
	/// True while the staging object exists, from its creation until it is consumed by
	/// VCL_PopulateFromStorage or nulled by VCL_DestroyIntStorage.
	/// </summary>
	public override bool Get_Has_Storage()
	{
		return ( __VCL_TMP_Storage__ != null );
	}
	
	/// <summary>
	/// Holds Mode while it cannot be sent to the native object.
	/// </summary>
	class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<LdBMode> Mode;
	}
	
	__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = default(__T_VCL_TMP_STORAGE__);
	
	/// <summary>
	/// Keeps an existing storage object unchanged. A new one receives the current Mode only when a
	/// handle is owned, because otherwise no native value exists to copy.
	/// </summary>
	public override void VCL_PopulateStorage( bool InvalidateHandle )
	{
		if ( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ t_VCL_Storage = new __T_VCL_TMP_STORAGE__();
			if( Get_Own_Handle() != 0 )
			{
				t_VCL_Storage.Mode.Set(this.Mode);
			}
			__VCL_TMP_Storage__ = t_VCL_Storage;
		}
		base.VCL_PopulateStorage(InvalidateHandle);
	}

	public override void VCL_PopulateFromStorage()
	{
		// Without a handle the storage is kept for a later call.
		if ( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
		{
			__T_VCL_TMP_STORAGE__ t_VCL_Storage = __VCL_TMP_Storage__;
			// Cleared before Mode is assigned so that the setter sees a handle and no storage and
			// writes to the native object instead of back into storage.
			__VCL_TMP_Storage__ = default(__T_VCL_TMP_STORAGE__);
			if( t_VCL_Storage.Mode.IsAssigned() ) Mode = t_VCL_Storage.Mode.Get();
			if( t_VCL_Storage is System.IDisposable )
				(t_VCL_Storage as System.IDisposable).Dispose();
		}
		
		base.VCL_PopulateFromStorage();
	}
	
	/// <summary>
	/// Mode is read from storage first, then from the native object, then the DefaultValue.
	/// </summary>
	[System.ComponentModel.EditorAttribute(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[System.ComponentModel.DescriptionAttribute(@"The way the dB will be calculated.")]
	[System.ComponentModel.BrowsableAttribute(true)]
	[System.ComponentModel.DefaultValue(LdBMode.Db)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public LdBMode Mode
	{
		get
		{
			if( __VCL_TMP_Storage__ != null )
				return __VCL_TMP_Storage__.Mode.Get();
			else if( Get_Own_Handle() != 0 )
				return (LdBMode) Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Mode");
			
			return LdBMode.Db;
		}
		set
		{
			// Without a handle, the first assignment creates the storage so that later reads
			// return the staged value.
			if( ( this.Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) ) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			if ( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__.Mode.Set(value);
			}
			else
				Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Mode", (int) value);
		}
	}
	
	/// <summary>
	/// Disposes the storage if its type implements IDisposable and nulls it, so staged Mode values
	/// are lost; the base storage follows.
	/// </summary>
	public override void VCL_DestroyIntStorage()
	{
		if( __VCL_TMP_Storage__ != null )
		{
			if( __VCL_TMP_Storage__ is System.IDisposable )
				(__VCL_TMP_Storage__ as System.IDisposable).Dispose();
			__VCL_TMP_Storage__ = null;
		}
		
		base.VCL_DestroyIntStorage();
	}
	
	/// <summary>
	/// Only when m_InUpdate is 0: reopens the native object through initialization with Opened
	/// false. Unless FromAddRange is true, it then destroys staged storage without writing it back.
	/// </summary>
	public override void MakeVCLInstance(bool FromAddRange)
	{
		if( m_InUpdate == 0 )
		{
			_VCL_InitializeDefaults(false, false);
			if ( ! FromAddRange )
				VCL_DestroyIntStorage();
		}
	}
	
	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		Ixvotix.SignalLab.Native.TSLRealTodB._LoadVCLLibrary_();
	
		if ( ! Opened )
			OpenVcl(@"TSLRealTodB", FormInitSection, !( ( m_FromDesignMode == false ) && ( m_InUpdate > 0 ) ));
		
		// Pin setup is left to the base, which always receives Opened true.
		base._VCL_InitializeDefaults( FormInitSection, true );
	}
	
	/// <summary>
	/// The int argument in the other overload and the bool here are unused; only the Opened passed to initialization differs.
	/// </summary>
	public RealTodB (System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
	{
		bool VCL_Initialized = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( ( root != null ), true );
			m_InUpdate = m_InUpdate - 1;
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}
	
	public RealTodB(System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
	{
		bool VCL_Initialized = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( ( root != null ), false );
			m_InUpdate = m_InUpdate - 1;
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}
	
	public RealTodB(bool FormInitSection ) : base( FormInitSection )
	{
		bool VCL_Initialized = false;
		try
		{
			_VCL_InitializeDefaults( FormInitSection, false );
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}

	public RealTodB(System.ComponentModel.IContainer container) : base(container)
	{
		bool VCL_Initialized = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( ( container != null ), false );
			m_InUpdate = m_InUpdate - 1;
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}
	
	public RealTodB(System.ComponentModel.IComponent root ) : base( root )
	{
		bool VCL_Initialized = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( ( root != null ), false );
			m_InUpdate = m_InUpdate - 1;
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}

	public RealTodB( int Unused ) : base( 100 )
	{
		bool VCL_Initialized = false;
		try
		{
			_VCL_InitializeDefaults( false, true );
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}
	
	/// <summary>
	/// Opens the native object with FormInitSection false and without raising m_InUpdate.
	/// </summary>
	public RealTodB() : base( 100 )
	{
		bool VCL_Initialized = false;
		try
		{
			_VCL_InitializeDefaults( false, false );
			VCL_Initialized = true;
		}
		finally
		{
			if( !VCL_Initialized ) base.Dispose( true );
		}
	}
	
	#region Destructor
	
	void before_destruction()
	{
		// Stops once the component is marked disposed. Otherwise it only disposes the staging
		// object, if it implements IDisposable, because this class owns no pins.
		if( m_IsDisposed == true )
			return;
		
		// ReleaseComponent
		if( __VCL_TMP_Storage__ != null )
		{
			if( __VCL_TMP_Storage__ is System.IDisposable )
				(__VCL_TMP_Storage__ as System.IDisposable).Dispose();
		}
		
	}
	
	/// <summary>
	/// The finally block ensures base.Dispose(true) runs even if releasing storage throws; the
	/// false path skips before_destruction.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			try
			{
				before_destruction();
			}
			finally
			{
				// CallInherited Destructor
				base.Dispose( true );
			}
		}
		else
		{
			base.Dispose( false );
		}
	}
	
	#endregion Destructor
}

}
}
#pragma warning restore 1591
