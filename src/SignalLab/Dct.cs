/*
 * Wraps the native class named "TSLDct" as a .NET component that designers can place, adding no
 * pins or properties beyond those of CommonRealFilter. All seven constructors funnel into
 * _VCL_InitializeDefaults, which loads the native library, opens the native instance unless told
 * it is already open, and then lets the base class finish its defaults. Four of the constructors
 * raise m_InUpdate around that call, so OpenVcl sees an update in progress. MakeVCLInstance
 * repeats the same initialization later, but only while no update is running.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Vcl;

using OpenWire;
using Ixvotix.SignalLab;
using Ixvotix.SignalLab.Native;

namespace Ixvotix.SignalLab
{
[
TypeConverterAttribute( typeof( Vcl.VCLComponentConverter ) ),
ToolboxItem( true ), Designer( typeof( Ixvotix.Design.SignalLab.LocalComponentDesigner ) ),
ToolboxBitmap(typeof(Dct)),
Description("Performs Discrete Cosine Transform (DCT).")
]
public class 
Dct :
	CommonRealFilter
{
	public override void VCL_DestroyIntStorage()
	{
		base.VCL_DestroyIntStorage();
	}

	public override void MakeVCLInstance( [MarshalAs( UnmanagedType.U1 )]bool FromAddRange )
	{
		// Nothing happens while m_InUpdate is nonzero, for example inside a constructor that has
		// raised it.
		if(( m_InUpdate == 0 ))
		{
			_VCL_InitializeDefaults( false, false );
			// A call from AddRange keeps the internal storage; any other call destroys it right
			// after the defaults are rebuilt.
			if(  ! FromAddRange )
				VCL_DestroyIntStorage();
		}        
	}

	protected void _VCL_InitializeDefaults( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened )
	{
		// The library load runs on every call, even when Opened is true and no OpenVcl call
		// follows.
		TSLDct._LoadVCLLibrary_();
		// The last argument is true in design mode or when no update is running, so a constructor
		// that raised m_InUpdate passes false unless m_FromDesignMode is set.
		if(  !Opened  )
			OpenVcl( "TSLDct", FormInitSection, m_FromDesignMode || m_InUpdate == 0 );
    
		// The base always receives Opened as true, whatever value this method was given.
		base._VCL_InitializeDefaults( FormInitSection, true );
   	}

	public
	Dct( IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened ) : base( root, FormInitSection, false )
	{
		// initialized turns true only after initialization succeeds; otherwise finally disposes the
		// instance.
		bool initialized = false;
		try
		{	    	
			m_InUpdate = m_InUpdate + 1;
			// Opened is passed as true here, so this constructor never calls OpenVcl.
			_VCL_InitializeDefaults( root != null, true );
			m_InUpdate = m_InUpdate - 1;

			initialized = true;
		}
		finally
		{
			if( !initialized )
				Dispose( true );
		}
	}

	public
	Dct( IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base( root, FormInitSection, false )
	{
		bool initialized = false;
		try
		{	    	
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate = m_InUpdate - 1;

			initialized = true;
		}
		finally
		{
			if( !initialized )
				Dispose( true );
		}
	}
	
	public
	Dct( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base( FormInitSection )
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
				Dispose( true );
		}
	}

	public
	Dct( System.ComponentModel.IContainer container ) : base( container )
	{
		bool initialized = false;
		try
		{	    	
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( container != null, false );
			m_InUpdate = m_InUpdate - 1;

			initialized = true;
		}
		finally
		{
			if( !initialized )
				Dispose( true );
		}
	}
	
	public
	Dct( IComponent root ) : base( root )
	{
		bool initialized = false;
		try
		{	    	
			m_InUpdate = m_InUpdate + 1;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate = m_InUpdate - 1;

			initialized = true;
		}
		finally
		{
			if( !initialized )
				Dispose( true );
		}
	}	
	
	public
	Dct( int unused ) : base( 100 )
	{
		bool initialized = false;
		try
		{
			// The int parameter is not read; with Opened true, no native instance is opened.
			_VCL_InitializeDefaults( false, true );
			initialized = true;
		}
		finally
		{
			if( !initialized )
				Dispose( true );
		}
	}	
	
	public
	Dct() : base( 100 )
	{
		bool initialized = false;
		try
		{
			// Opened is false and m_InUpdate is not raised, so OpenVcl runs with the update count
			// the base left.
			_VCL_InitializeDefaults( false, false );
			initialized = true;
		}
		finally
		{
			if( !initialized )
				Dispose( true );
		}
	}	
}
}
