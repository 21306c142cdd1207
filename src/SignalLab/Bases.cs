using System;

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Base of the filters: one input, one output; the derived classes declare their pins.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class CommonFilter : Vcl.VclComponent
	{
		#region VCL

		public CommonFilter( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, Opened )
		{
		}

		public CommonFilter( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public CommonFilter( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public CommonFilter( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public CommonFilter( int Unused ) : base( Unused )
		{
		}
		#endregion VCL
	}

	/// <summary>
	/// Base of the filters of real (double) buffers.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class CommonRealFilter : Ixvotix.SignalLab.CommonFilter
	{
		#region VCL
		OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		OpenWire.Proxy.SourcePin __m_VCL_OutputPin;

		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description( "The Input Pin of the filter." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category( "OpenWire" )]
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

		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description( "The output pin of the filter." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category( "OpenWire" )]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}
			set
			{
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			}
		}

		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// The derived class has opened the native object; the pins of this level are made here.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_InitializeDefaults( FormInitSection, Opened );
		}

		public CommonRealFilter( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, Opened )
		{
		}

		public CommonRealFilter( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public CommonRealFilter( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public CommonRealFilter( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public CommonRealFilter( int Unused ) : base( Unused )
		{
		}

		void ReleaseResources()
		{
			if( m_IsDisposed )
				return;

			OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			if( __m_VCL_InputPin is IDisposable ) ( __m_VCL_InputPin as IDisposable ).Dispose();
			if( __m_VCL_OutputPin is IDisposable ) ( __m_VCL_OutputPin as IDisposable ).Dispose();
		}

		protected override void Dispose( bool Body )
		{
			if( Body )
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
		#endregion VCL
	}

	/// <summary>
	/// Base of the filters of complex buffers.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class CommonComplexFilter : Ixvotix.SignalLab.CommonFilter
	{
		#region VCL
		OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		OpenWire.Proxy.SourcePin __m_VCL_OutputPin;

		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description( "The Input Pin of the filter." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category( "OpenWire" )]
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

		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description( "The output pin of the filter." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category( "OpenWire" )]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}
			set
			{
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			}
		}

		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// The derived class has opened the native object; the pins of this level are made here.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_InitializeDefaults( FormInitSection, Opened );
		}

		public CommonComplexFilter( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, Opened )
		{
		}

		public CommonComplexFilter( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public CommonComplexFilter( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public CommonComplexFilter( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public CommonComplexFilter( int Unused ) : base( Unused )
		{
		}

		void ReleaseResources()
		{
			if( m_IsDisposed )
				return;

			OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			if( __m_VCL_InputPin is IDisposable ) ( __m_VCL_InputPin as IDisposable ).Dispose();
			if( __m_VCL_OutputPin is IDisposable ) ( __m_VCL_OutputPin as IDisposable ).Dispose();
		}

		protected override void Dispose( bool Body )
		{
			if( Body )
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
		#endregion VCL
	}

	/// <summary>
	/// Base of the filters of integer buffers.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class CommonIntegerFilter : Ixvotix.SignalLab.CommonFilter
	{
		#region VCL
		OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		OpenWire.Proxy.SourcePin __m_VCL_OutputPin;

		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description( "The Input Pin of the filter." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category( "OpenWire" )]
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

		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description( "The output pin of the filter." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category( "OpenWire" )]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}
			set
			{
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			}
		}

		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// The derived class has opened the native object; the pins of this level are made here.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_InitializeDefaults( FormInitSection, Opened );
		}

		public CommonIntegerFilter( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, Opened )
		{
		}

		public CommonIntegerFilter( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public CommonIntegerFilter( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public CommonIntegerFilter( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public CommonIntegerFilter( int Unused ) : base( Unused )
		{
		}

		void ReleaseResources()
		{
			if( m_IsDisposed )
				return;

			OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			if( __m_VCL_InputPin is IDisposable ) ( __m_VCL_InputPin as IDisposable ).Dispose();
			if( __m_VCL_OutputPin is IDisposable ) ( __m_VCL_OutputPin as IDisposable ).Dispose();
		}

		protected override void Dispose( bool Body )
		{
			if( Body )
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
		#endregion VCL
	}

	/// <summary>
	/// Base of the FIR filters (Fir, SimpleFilter).
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class CommonTapsFilter : Ixvotix.SignalLab.CommonRealFilter
	{
		#region VCL

		public CommonTapsFilter( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, Opened )
		{
		}

		public CommonTapsFilter( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public CommonTapsFilter( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public CommonTapsFilter( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public CommonTapsFilter( int Unused ) : base( Unused )
		{
		}
		#endregion VCL
	}

	/// <summary>
	/// Base of the IIR filter.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class CommonIirFilter : Ixvotix.SignalLab.CommonRealFilter
	{
		#region VCL

		public CommonIirFilter( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, Opened )
		{
		}

		public CommonIirFilter( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public CommonIirFilter( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public CommonIirFilter( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public CommonIirFilter( int Unused ) : base( Unused )
		{
		}
		#endregion VCL
	}

	/// <summary>
	/// Base of the components with several inputs; the derived classes declare their pins.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class MultiInput : Vcl.VclComponent
	{
		#region VCL

		public MultiInput( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, Opened )
		{
		}

		public MultiInput( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public MultiInput( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public MultiInput( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public MultiInput( int Unused ) : base( Unused )
		{
		}
		#endregion VCL
	}

	/// <summary>
	/// Base of the components combining several real inputs into one output.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class RealMultiInput : Ixvotix.SignalLab.MultiInput
	{
		#region VCL
		OpenWire.Proxy.SourcePin __m_VCL_OutputPin;

		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description( "The output pin of the component." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category( "OpenWire" )]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}
			set
			{
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			}
		}

		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// The derived class has opened the native object; the pins of this level are made here.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_InitializeDefaults( FormInitSection, Opened );
		}

		public RealMultiInput( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, Opened )
		{
		}

		public RealMultiInput( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public RealMultiInput( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public RealMultiInput( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public RealMultiInput( int Unused ) : base( Unused )
		{
		}

		void ReleaseResources()
		{
			if( m_IsDisposed )
				return;

			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			if( __m_VCL_OutputPin is IDisposable ) ( __m_VCL_OutputPin as IDisposable ).Dispose();
		}

		protected override void Dispose( bool Body )
		{
			if( Body )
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
		#endregion VCL
	}

	/// <summary>
	/// Base of the components combining several complex inputs into one output.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class ComplexMultiInput : Ixvotix.SignalLab.MultiInput
	{
		#region VCL
		OpenWire.Proxy.SourcePin __m_VCL_OutputPin;

		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description( "The output pin of the component." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category( "OpenWire" )]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}
			set
			{
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			}
		}

		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// The derived class has opened the native object; the pins of this level are made here.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_InitializeDefaults( FormInitSection, Opened );
		}

		public ComplexMultiInput( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, Opened )
		{
		}

		public ComplexMultiInput( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public ComplexMultiInput( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public ComplexMultiInput( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public ComplexMultiInput( int Unused ) : base( Unused )
		{
		}

		void ReleaseResources()
		{
			if( m_IsDisposed )
				return;

			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			if( __m_VCL_OutputPin is IDisposable ) ( __m_VCL_OutputPin as IDisposable ).Dispose();
		}

		protected override void Dispose( bool Body )
		{
			if( Body )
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
		#endregion VCL
	}

	/// <summary>
	/// Base of the generators: SampleRate and BufferSize of the generated buffers, and Pump, which generates one buffer.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class CommonBaseRealGen : Vcl.VclComponent
	{
		#region VCL

		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<double> SampleRate;
			public Vcl.VclTmpStorage<int> BufferSize;
		}

		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null ) || base.Get_Has_Storage();
		}

		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ NewStorage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					NewStorage.SampleRate.Set( SampleRate );
					NewStorage.BufferSize.Set( BufferSize );
				}
				__VCL_TMP_Storage__ = NewStorage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0 )
			{
				if( __VCL_TMP_Storage__ != null )
				{
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					// Detached first, so the setters write through to the native object.
					__VCL_TMP_Storage__ = null;
					if( Storage.SampleRate.IsAssigned() )
						SampleRate = Storage.SampleRate.Get();

					if( Storage.BufferSize.IsAssigned() )
						BufferSize = Storage.BufferSize.Get();
				}
			}

			base.VCL_PopulateFromStorage();
		}

		public override void VCL_DestroyIntStorage()
		{
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();
		}

		[System.ComponentModel.DefaultValue( 44100.0 )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description( "The sample rate of the generated data, in samples per second." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public double SampleRate
		{
			get
			{
				// Pending storage first, then the native object, then the default.
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.SampleRate.IsAssigned() ? __VCL_TMP_Storage__.SampleRate.Get() : 44100;

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "SampleRate" );

				return 44100;
			}
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.SampleRate.Set( value );
				else
					Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "SampleRate", value );
			}
		}

		[System.ComponentModel.DefaultValue( 1024 )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description( "The number of samples in each generated buffer." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public int BufferSize
		{
			get
			{
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.BufferSize.IsAssigned() ? __VCL_TMP_Storage__.BufferSize.Get() : 1024;

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "BufferSize" );

				return 1024;
			}
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.BufferSize.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "BufferSize", value );
			}
		}

		/// <summary>
		/// Generates one buffer of BufferSize samples and sends it out of the output pin.
		/// </summary>
		public virtual void Pump()
		{
			Ixvotix.SignalLab.Native.TSLGenerator.Pump( Get_Own_Handle() );
		}

		public CommonBaseRealGen( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, Opened )
		{
		}

		public CommonBaseRealGen( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public CommonBaseRealGen( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public CommonBaseRealGen( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public CommonBaseRealGen( int Unused ) : base( Unused )
		{
		}
		#endregion VCL
	}

	/// <summary>
	/// Base of the generators of real (double) data.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class CommonRealGen : Ixvotix.SignalLab.CommonBaseRealGen
	{
		#region VCL
		OpenWire.Proxy.SourcePin __m_VCL_OutputPin;

		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description( "The output pin of the generator." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category( "OpenWire" )]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}
			set
			{
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			}
		}

		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// The derived class has opened the native object; the pins of this level are made here.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_InitializeDefaults( FormInitSection, Opened );
		}

		public CommonRealGen( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, Opened )
		{
		}

		public CommonRealGen( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public CommonRealGen( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public CommonRealGen( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public CommonRealGen( int Unused ) : base( Unused )
		{
		}

		void ReleaseResources()
		{
			if( m_IsDisposed )
				return;

			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			if( __m_VCL_OutputPin is IDisposable ) ( __m_VCL_OutputPin as IDisposable ).Dispose();
		}

		protected override void Dispose( bool Body )
		{
			if( Body )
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
		#endregion VCL
	}

	/// <summary>
	/// Base of the generators of complex data.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class CommonComplexGen : Ixvotix.SignalLab.CommonBaseRealGen
	{
		#region VCL
		OpenWire.Proxy.SourcePin __m_VCL_OutputPin;

		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description( "The output pin of the generator." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category( "OpenWire" )]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}
			set
			{
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			}
		}

		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// The derived class has opened the native object; the pins of this level are made here.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_InitializeDefaults( FormInitSection, Opened );
		}

		public CommonComplexGen( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, Opened )
		{
		}

		public CommonComplexGen( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public CommonComplexGen( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public CommonComplexGen( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public CommonComplexGen( int Unused ) : base( Unused )
		{
		}

		public CommonComplexGen() : base( 100 )
		{
		}

		void ReleaseResources()
		{
			if( m_IsDisposed )
				return;

			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			if( __m_VCL_OutputPin is IDisposable ) ( __m_VCL_OutputPin as IDisposable ).Dispose();
		}

		protected override void Dispose( bool Body )
		{
			if( Body )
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
		#endregion VCL
	}

	/// <summary>
	/// Base of the generators of integer data.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class CommonIntGen : Ixvotix.SignalLab.CommonBaseRealGen
	{
		#region VCL
		OpenWire.Proxy.SourcePin __m_VCL_OutputPin;

		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Description( "The output pin of the generator." )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category( "OpenWire" )]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}
			set
			{
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			}
		}

		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// The derived class has opened the native object; the pins of this level are made here.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			base._VCL_InitializeDefaults( FormInitSection, Opened );
		}

		public CommonIntGen( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, Opened )
		{
		}

		public CommonIntGen( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public CommonIntGen( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public CommonIntGen( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public CommonIntGen( int Unused ) : base( Unused )
		{
		}

		public CommonIntGen() : base( 100 )
		{
		}

		void ReleaseResources()
		{
			if( m_IsDisposed )
				return;

			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			if( __m_VCL_OutputPin is IDisposable ) ( __m_VCL_OutputPin as IDisposable ).Dispose();
		}

		protected override void Dispose( bool Body )
		{
			if( Body )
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
		#endregion VCL
	}

	/// <summary>
	/// Base of GenericInt, the user defined filter of integer data.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class BasicStartGenericInt : Ixvotix.SignalLab.CommonIntegerFilter
	{
		#region VCL

		public BasicStartGenericInt( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public BasicStartGenericInt( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public BasicStartGenericInt( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public BasicStartGenericInt() : base( 100 )
		{
		}
		#endregion VCL
	}

	/// <summary>
	/// Base of GenericComplex, the user defined filter of complex data.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public abstract class BasicStartGenericComplex : Ixvotix.SignalLab.CommonComplexFilter
	{
		#region VCL

		public BasicStartGenericComplex( bool FormInitSection ) : base( FormInitSection )
		{
		}

		public BasicStartGenericComplex( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		public BasicStartGenericComplex( System.ComponentModel.IComponent root ) : base( root )
		{
		}

		public BasicStartGenericComplex() : base( 100 )
		{
		}
		#endregion VCL
	}
}
