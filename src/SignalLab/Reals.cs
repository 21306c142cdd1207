/*
 * Exposes a native array of double values as a .NET property object. The indexer, Count, Clear,
 * Add and BeginUpdate/EndUpdate each pass the handle from Get_Own_Handle to the matching
 * Native.TSLReals call, so no values are kept on the managed side. Designer serialization goes
 * through InternalData instead, and its setter makes this instance the owner of the assigned data.
 * The copying constructors take over another instance's InternalData, and Dispose always reaches
 * the base class.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;


using Ixvotix;
using Native = Ixvotix.SignalLab.Native;

namespace Ixvotix.SignalLab
{
	[
	    ToolboxItem( false ),
	    DescriptionAttribute( "Array of Real(double) values." )
	]
	public class Reals : Vcl.VclProperty
	{
	    /// <summary>
	    /// Hidden from designer serialization, unlike InternalData, which stays visible to it.
	    /// </summary>
	    [
	        IndexerName("Values"),
	        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
	        Browsable( false )
	    ]
	    public double this[int Index]
	    {
	        get
	        {
		            return Native.TSLReals.GetValue( Get_Own_Handle(), Index );
	        }
	        set
	        {
		            Native.TSLReals.SetValue( Get_Own_Handle(), Index, value );
	        }
	    }

		[
		    Browsable( false ),
		    DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		    DescriptionAttribute( "The count of values in the array." )
		]
		public int Count
		{
			
			get
			{
				return Native.TSLReals.GetCount( Get_Own_Handle() );
			}
		}
		[
		    Browsable( false ),
		    DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )
		]
		public override Vcl.VclBinaryData InternalData
		{
			get
			{
				return fBinaryData;
			}
			set
			{
				fBinaryData = value;
				// Null is stored as given; only non-null data gets SetOwner(this).
				if( fBinaryData != null )
					fBinaryData.SetOwner( this );
			}
		}
		public void Clear()
		{
			Native.TSLReals.Clear( Get_Own_Handle() );
		}
		public void Add( double Value )
		{
			Native.TSLReals.Add( Get_Own_Handle(), Value );
		}
		public void BeginUpdate()
		{
			Native.TSLReals.BeginUpdate( Get_Own_Handle() );
		}
		public void EndUpdate()
		{
			Native.TSLReals.EndUpdate( Get_Own_Handle() );
		}

		public override void VCL_DestroyIntStorage()
		{
			base.VCL_DestroyIntStorage();
		}

		public Reals( int handle ) : base( handle )
		{
		}

		public Reals( Vcl.IVclContainer container, int handle, Reals other ) : base( container, handle, other )
		{
            // The do/while(false) block lets a null other leave with break, so InternalData is not
            // touched.
            do
			{
				if( other == null )
					break;

				// The same data object is shared, and the setter calls SetOwner(this) on it.
				InternalData = other.InternalData;
			
			} while( false );
		}

		public Reals( Vcl.IVclContainer container, int handle )
			: base( container, handle )
		{
		}

		public Reals( Vcl.IVclContainer container, string property_name, Reals other ) : base( container, property_name, other )
		{
            do
			{
				if( other == null )
					break;

				InternalData = other.InternalData;
			
			} while( false );
		}

		public Reals( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

	    public Reals( Vcl.IVclContainer container ) : base( container )
	    {
	    }

	    public Reals() : base()
	    {
	    }

private void ReleaseManaged()
{
}
	    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	    {
	        if (disposing)
	        {
				// The finally makes base.Dispose run even if ReleaseManaged throws.
				try
				{
		            ReleaseManaged();
				}
				finally
				{
	            	base.Dispose(disposing);
				}
	        }
	        else
	            base.Dispose(disposing);
	    }

	}
}
