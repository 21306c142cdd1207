/*
 * Wraps the native class named "TSLInverseDct" as a designer-placeable filter that adds nothing
 * beyond CommonRealFilter. Every constructor calls _VCL_InitializeDefaults inside a try, and a
 * failure disposes the half-built object. That method loads the native library, calls OpenVcl
 * unless Opened is true, and then passes Opened as true to the base. The root, root-with-flags and
 * container constructors bump m_InUpdate for the call. MakeVCLInstance rebuilds the defaults only
 * when no update is pending, and it destroys internal storage unless called from AddRange.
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
Description("Performs Inverse Discrete Cosine Transform (Inverse DCT)."),
ToolboxBitmap(typeof(InverseDct)),
TypeConverterAttribute( typeof( Vcl.VCLComponentConverter ) ),
ToolboxItem( true ), Designer( typeof( Ixvotix.Design.SignalLab.LocalComponentDesigner ) )
]
public class 
InverseDct :
	CommonRealFilter
{
	public override void VCL_DestroyIntStorage()
	{
		base.VCL_DestroyIntStorage();
	}

	public override void MakeVCLInstance( [MarshalAs( UnmanagedType.U1 )]bool FromAddRange )
	{
		// The check skips reinitialization while a constructor or other update holds m_InUpdate
		// above zero.
		if(( m_InUpdate == 0 ))
		{
			_VCL_InitializeDefaults( false, false );
			// Storage survives only on the AddRange path.
			if(  ! FromAddRange )
				VCL_DestroyIntStorage();
		}        
	}

	protected void _VCL_InitializeDefaults( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened )
	{
		// The library is loaded before any OpenVcl call and is loaded again even when Opened is
		// true.
		TSLInverseDct._LoadVCLLibrary_();
		// OpenVcl's last argument is false when an update is pending outside design mode.
		if(  !Opened  )
			OpenVcl( "TSLInverseDct", FormInitSection, m_FromDesignMode || m_InUpdate == 0 );
    
		base._VCL_InitializeDefaults( FormInitSection, true );
   	}

	public
	InverseDct( IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened ) : base( root, FormInitSection, false )
	{
		// initialized stays false on an exception, so finally disposes the partly built component.
		bool initialized = false;
		try
		{	    	
			m_InUpdate = m_InUpdate + 1;
			// This constructor passes Opened true, so the native instance is not opened here.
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
	InverseDct( IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base( root, FormInitSection, false )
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
	InverseDct( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base( FormInitSection )
	{
		bool initialized = false;
		try
		{	    	
			// Here FormInitSection comes straight from the caller instead of from a null check.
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
	InverseDct( System.ComponentModel.IContainer container ) : base( container )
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
	InverseDct( IComponent root ) : base( root )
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
	InverseDct( int unused ) : base( 100 )
	{
		bool initialized = false;
		try
		{
			// The int parameter is not read; Opened true means OpenVcl is skipped.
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
	InverseDct() : base( 100 )
	{
		bool initialized = false;
		try
		{
			// Without m_InUpdate raised, OpenVcl sees no pending update unless the base set one.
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
