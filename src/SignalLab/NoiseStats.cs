namespace Ixvotix
{
namespace SignalLab
{
[System.Drawing.ToolboxBitmap(typeof(Ixvotix.SignalLab.NoiseStats))]
[System.ComponentModel.TypeConverter(typeof(Vcl.VCLComponentConverter))]
[System.ComponentModel.ToolboxItem(true)]
[System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
[System.ComponentModel.Description( "Noise statistics (SNR, THD, SINAD, ENOB, SFDR) of the signal." )]
public class NoiseStats : Vcl.VclComponent
{
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	public override bool Get_Has_Storage()
	{
		// The BinMask's settings wait with the component's own.
		return ( __VCL_TMP_Storage__ != null ) || ( ( __m_VCL_BinMask != null ) && __m_VCL_BinMask.Get_Has_Storage() );
	}
	public override void VCL_PopulateStorage( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool InvalidateHandle )
	{
		// An existing cache is kept as is, so values set earlier are not overwritten.
		if( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ local_VCL_TMP_STORAGE = new __T_VCL_TMP_STORAGE__();
			if( Get_Own_Handle() != 0 )
			{
				local_VCL_TMP_STORAGE.NumHarmonics.Set( NumHarmonics );
			}
			__VCL_TMP_Storage__ = local_VCL_TMP_STORAGE;
		}
		// The BinMask keeps its own settings while the native object is gone.
		__m_VCL_BinMask.VCL_PopulateStorage( false );
		base.VCL_PopulateStorage( InvalidateHandle );
	}
	public override void VCL_PopulateFromStorage()
	{
		if( Get_Own_Handle() != 0 )
		{
			if( __VCL_TMP_Storage__ != null )
			{
				// The storage is detached before its values are applied, so that the setters
				// write to the native object instead of caching the values again.
				__T_VCL_TMP_STORAGE__ Temp = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				if( Temp.NumHarmonics.IsAssigned() )
				{
					NumHarmonics = Temp.NumHarmonics.Get();
				}
				if( ( Temp as System.IDisposable ) != null ) ( Temp as System.IDisposable ).Dispose();
			}
			__m_VCL_BinMask.VCL_PopulateFromStorage();
			// Re-binds handlers attached before the handle existed to the native events.
			__m_VCL_OnBinMaskOpportunityDispatch.CheckReff( Get_Own_Handle(), "OnBinMaskOpportunity", __m_VCL_OnBinMaskOpportunity );
			__m_VCL_OnCalculateDispatch.CheckReff( Get_Own_Handle(), "OnCalculate", __m_VCL_OnCalculate );
		}
		base.VCL_PopulateFromStorage();
	}
	OpenWire.Proxy.SinkPin __m_VCL_InputPin = null;
	/// <summary>The Real(double) input pin of the Noise Statistics.</summary>
	[System.ComponentModel.Description("The Real(double) input pin of the Noise Statistics.")]
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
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
	Ixvotix.SignalLab.BinMask __m_VCL_BinMask = null;
	/// <summary>The bins left out of the statistics.</summary>
	[System.ComponentModel.Description("The bins left out of the statistics.")]
	[System.ComponentModel.EditorAttribute( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public Ixvotix.SignalLab.BinMask BinMask
	{
		get
		{
			return __m_VCL_BinMask;
		}
		set
		{
			// The replacement takes over the assigned value's settings before the old one goes.
			Ixvotix.SignalLab.BinMask Old = __m_VCL_BinMask;
			__m_VCL_BinMask = new Ixvotix.SignalLab.BinMask( this, "BinMask", value );
			Remove_VCL_Child( Old );
		}
	}
	BinMaskOpportunityEvent __m_VCL_OnBinMaskOpportunity = null;
	/// <summary>Occurs after the fundamental and the harmonics are located, before the statistics are calculated.</summary>
	[System.ComponentModel.Description("Occurs after the fundamental and the harmonics are located, before the statistics are calculated.")]
	public event BinMaskOpportunityEvent BinMaskOpportunity
	{
		add
		{
		 	__m_VCL_OnBinMaskOpportunity = (BinMaskOpportunityEvent) System.Delegate.Combine( __m_VCL_OnBinMaskOpportunity, value );
			__m_VCL_OnBinMaskOpportunityDispatch.AddReff( Get_Own_Handle(), "OnBinMaskOpportunity", __m_VCL_OnBinMaskOpportunity );
		}
		remove
		{
			__m_VCL_OnBinMaskOpportunity = (BinMaskOpportunityEvent) System.Delegate.Remove( __m_VCL_OnBinMaskOpportunity, value );
			__m_VCL_OnBinMaskOpportunityDispatch.RemoveReff( Get_Own_Handle(), "OnBinMaskOpportunity", __m_VCL_OnBinMaskOpportunity );
		}
	}
	Ixvotix.SignalLab.Native.SLNoiseStats._BinMaskOpportunityEvent_ __m_VCL_OnBinMaskOpportunityDispatch = null;
	NoiseStatsNotifyEvent __m_VCL_OnCalculate = null;
	/// <summary>Occurs when the statistics of a buffer have been calculated and are available.</summary>
	[System.ComponentModel.Description("Occurs when the statistics of a buffer have been calculated and are available.")]
	public event NoiseStatsNotifyEvent Calculate
	{
		add
		{
		 	__m_VCL_OnCalculate = (NoiseStatsNotifyEvent) System.Delegate.Combine( __m_VCL_OnCalculate, value );
			__m_VCL_OnCalculateDispatch.AddReff( Get_Own_Handle(), "OnCalculate", __m_VCL_OnCalculate );
		}
		remove
		{
			__m_VCL_OnCalculate = (NoiseStatsNotifyEvent) System.Delegate.Remove( __m_VCL_OnCalculate, value );
			__m_VCL_OnCalculateDispatch.RemoveReff( Get_Own_Handle(), "OnCalculate", __m_VCL_OnCalculate );
		}
	}
	Ixvotix.SignalLab.Native.SLNoiseStats._NoiseStatsNotifyEvent_ __m_VCL_OnCalculateDispatch = null;
	/// <summary>
	/// Holds property values set while no native handle exists.
	/// </summary>
	class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<int>	NumHarmonics;
	};
	__T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__ = null;
	/// <summary>Number of harmonics to locate, the fundamental counted as the first.</summary>
	[System.ComponentModel.DefaultValue(6) ]
	[System.ComponentModel.Description("Number of harmonics to locate, the fundamental counted as the first.")]
	[System.ComponentModel.EditorAttribute( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public int NumHarmonics
	{
		set
		{ 		
			// Without a native handle the value is cached in the temporary storage, which is
			// created on demand; it is applied later by VCL_PopulateFromStorage.
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__.NumHarmonics.Set( value );
			}
			else
			{
				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "NumHarmonics", value );
			}
		}
		get
		{
			// Storage takes precedence over the native object; with neither, the DefaultValue.
			if( __VCL_TMP_Storage__ != null )
			{
				return __VCL_TMP_Storage__.NumHarmonics.Get();
			}
			if( Get_Own_Handle() != 0 )
			{
				return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "NumHarmonics" );
			}
			return 6;
		}
	}
	public override void _VCL_RegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinRegister( InputPin );
		base._VCL_RegisterPins();
	}
	public override void _VCL_UnRegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
		base._VCL_UnRegisterPins();
	}
	public override void VCL_DestroyIntStorage()
	{
		if( __VCL_TMP_Storage__ != null )
		{
			if( ( __VCL_TMP_Storage__ as System.IDisposable ) != null ) ( __VCL_TMP_Storage__ as System.IDisposable ).Dispose();
			__VCL_TMP_Storage__ = null;
		}
		__m_VCL_BinMask.VCL_DestroyIntStorage();
		base.VCL_DestroyIntStorage();
	}
	public override void MakeVCLInstance( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool FromAddRange )
	{
		if( m_InUpdate == 0 )
		{
			_VCL_InitializeDefaults( false, false );
			if( !FromAddRange )
			{
				VCL_DestroyIntStorage();		
			}
		}
	}
	protected void _VCL_InitializeDefaults( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool FormInitSection, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool Opened )
	{
		Ixvotix.SignalLab.Native.TSLNoiseStats._LoadVCLLibrary_();
		if( !Opened )
		{
			OpenVcl( "TSLNoiseStats", FormInitSection, m_FromDesignMode || ( m_InUpdate == 0 ) );
		}
		// Both dispatchers and the pin are recreated on every initialization. The BinMask is
		// bound by name to the native child, so one built earlier keeps serving (and keeps the
		// settings it holds for a new native object).
		__m_VCL_OnBinMaskOpportunityDispatch = new Ixvotix.SignalLab.Native.SLNoiseStats._BinMaskOpportunityEvent_( this );
		__m_VCL_OnCalculateDispatch = new Ixvotix.SignalLab.Native.SLNoiseStats._NoiseStatsNotifyEvent_( this );
		__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( InputPin );
		if( __m_VCL_BinMask == null )
		{
			__m_VCL_BinMask = new Ixvotix.SignalLab.BinMask( this, "BinMask" );
		}
		base._VCL_InitializeDefaults( FormInitSection, true );
	}
	public NoiseStats( System.ComponentModel.IComponent root, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool FormInitSection, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool Unused )
		:
		base( root, FormInitSection, false  )
	{
		bool OwnerUpdateOk = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( root != null, true );
			m_InUpdate = m_InUpdate - 1;
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	public NoiseStats( System.ComponentModel.IComponent root, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool FormInitSection )
		:
		base( root, FormInitSection, false  )
	{
		bool OwnerUpdateOk = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate = m_InUpdate - 1;
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	public NoiseStats( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool FormInitSection )
		:
		base( FormInitSection )
	{
		bool OwnerUpdateOk = false;
		try
		{
			_VCL_InitializeDefaults( FormInitSection, false );
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	public NoiseStats( System.ComponentModel.IContainer container )
		:
		base( container )
	{
		bool OwnerUpdateOk = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( container != null, false );
			m_InUpdate = m_InUpdate - 1;
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	public NoiseStats( System.ComponentModel.IComponent root )
		:
		base( root )
	{
		bool OwnerUpdateOk = false;
		try
		{
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate = m_InUpdate - 1;
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	public NoiseStats( int Unused ):
		base( 100 )
	{
		bool OwnerUpdateOk = false;
		try
		{
			_VCL_InitializeDefaults( false, true );
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	public NoiseStats()
		:
		base( 100 )
	{
		bool OwnerUpdateOk = false;
		try
		{
			_VCL_InitializeDefaults( false, false );
			OwnerUpdateOk = true;
		}
		finally
		{
			if( !OwnerUpdateOk ) 
				base.Dispose( true );
		}
 	}
	void __Destroy()
	{
	// Guards against running the teardown twice.
	if( m_IsDisposed ) return;
	if( __VCL_TMP_Storage__ != null )
		{
			if( ( __VCL_TMP_Storage__ as System.IDisposable ) != null ) ( __VCL_TMP_Storage__ as System.IDisposable ).Dispose();
		}
		// Native event references are cleared and the pin is unregistered from OpenWire before
		// it is disposed.
		__m_VCL_OnBinMaskOpportunityDispatch.ClearReff( Get_Own_Handle(), "OnBinMaskOpportunity" );
		__m_VCL_OnCalculateDispatch.ClearReff( Get_Own_Handle(), "OnCalculate" );
		OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
		if( ( __m_VCL_InputPin as System.IDisposable ) != null ) ( __m_VCL_InputPin as System.IDisposable ).Dispose();
		if( __m_VCL_BinMask != null ) __m_VCL_BinMask.Dispose();
	}
	protected override void Dispose( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool Disposing )
	{
		if( Disposing )
		{
			try
			{
				__Destroy();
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
}
