/*
 * Serves as a base for Fourier components and binds no native class of its own:
 * _VCL_InitializeDefaults only forwards to VclComponent, with Opened set to true. It carries the
 * same seven constructor shapes as the concrete filters. Each constructor calls
 * _VCL_InitializeDefaults inside a try whose finally disposes the instance if the call throws.
 * ToolboxItem(false) keeps it off the toolbox.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Vcl;

namespace Ixvotix.SignalLab
{
[
ToolboxItem( false ),
Description("Base abstract class for FFT components.")
]
public class 
FourierComponent :
	VclComponent
{

	/// <summary>
	/// There is nothing of its own to release; storage cleanup is left entirely to VclComponent.
	/// </summary>
	public override void VCL_DestroyIntStorage()
	{
		base.VCL_DestroyIntStorage();
	}

	protected void _VCL_InitializeDefaults( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened )
	{
		// The Opened argument is ignored and true is passed instead, so no native instance is
		// opened at this level.
		base._VCL_InitializeDefaults( FormInitSection, true );
   	}

	public
	FourierComponent( IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened ) : base( root, FormInitSection, false )
	{
		// initialized becomes true only after initialization succeeds, so a throw disposes the component in
		// finally.
		bool initialized = false;
		try
		{	    	
			m_InUpdate = m_InUpdate + 1;
			// m_InUpdate is raised only for this call, so the base sees an update in progress
			// while defaults are set.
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
	FourierComponent( IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base( root, FormInitSection, false )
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
	FourierComponent( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base( FormInitSection )
	{
		bool initialized = false;
		try
		{	    	
			// This constructor leaves m_InUpdate alone, unlike the root and container
			// constructors.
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
	FourierComponent( System.ComponentModel.IContainer container ) : base( container )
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
	FourierComponent( IComponent root ) : base( root )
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
	FourierComponent( int unused ) : base( 100 )
	{
		bool initialized = false;
		try
		{
			// The int parameter is not read; like the parameterless constructor, it calls
			// base(100).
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
	FourierComponent() : base( 100 )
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
				Dispose( true );
		}
	}	
}
}
