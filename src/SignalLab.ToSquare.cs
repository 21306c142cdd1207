/*
 * A signal component, described as turning its input into a square signal, exposes three double
 * settings: Level, High and Low. Each setting is read from and written to a native object through
 * its handle. While no handle exists, values are kept in a private TmpStorage instead.
 * VCL_PopulateStorage snapshots native values into that storage. VCL_PopulateFromStorage copies
 * whichever values were assigned back to the native object and then drops the storage.
 * Constructors and MakeVCLInstance go through _VCL_InitializeDefaults, which loads the native
 * library and opens the "TSLToSquare" object.
 */
namespace Ixvotix
{
namespace SignalLab
{
[System.ComponentModel.Designer( typeof( Ixvotix.Design.SignalLab.LocalComponentDesigner ) )]
[System.ComponentModel.Description( "Converts the input signal to a square signal." )]
[System.Drawing.ToolboxBitmap( typeof( ToSquare ) )]
[System.ComponentModel.TypeConverter( typeof( Vcl.VCLComponentConverter ) )]
[System.ComponentModel.ToolboxItem( true )]
public class ToSquare : CommonRealFilter
{
    /// <summary>
    /// Holds pending values while they are kept locally; when null, the properties go straight to
    /// the native handle.
    /// </summary>
    private TmpStorage __VCL_TMP_Storage__;

    public override bool Get_Has_Storage()
    {
        // True while values live in local storage rather than in the native object.
        return ( __VCL_TMP_Storage__ != null );
    }

    public override void VCL_PopulateStorage( bool InvalidateHandle )
    {
        // An existing storage is kept as is, so earlier pending values are not overwritten by a
        // second snapshot.
        if( __VCL_TMP_Storage__ == null )
        {
            TmpStorage storage = new TmpStorage();
            // The property getters run before the storage is assigned to the field, so they still
            // read from the native object. With no handle, the snapshot stays empty.
            if( Get_Own_Handle() != 0 )
            {
                storage.Level.Set( Level );
                storage.High.Set( High );
                storage.Low.Set( Low );
            }

            __VCL_TMP_Storage__ = storage;
        }

        base.VCL_PopulateStorage( InvalidateHandle );
    }

    public override void VCL_PopulateFromStorage()
    {
        // Does nothing unless both a handle and storage exist, so values set before the handle
        // exists stay pending.
        if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
        {
            TmpStorage storage = __VCL_TMP_Storage__;
            // The field is cleared before the values are copied back, so the property setters
            // below write to the native handle instead of back into the storage.
            __VCL_TMP_Storage__ = null;
            // Only values that were actually set are pushed. For example, if only High was
            // assigned, Level and Low keep their native values.
            if( storage.Level.IsAssigned() )
                Level = storage.Level.Get();

            if( storage.High.IsAssigned() )
                High = storage.High.Get();

            if( storage.Low.IsAssigned() )
                Low = storage.Low.Get();

            System.IDisposable disposable = storage as System.IDisposable;
            if( disposable != null )
                disposable.Dispose();
        }

        base.VCL_PopulateFromStorage();
    }

    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
    [System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
    [System.ComponentModel.Description( "The compare level for the input signal." )]
    [System.ComponentModel.Browsable( true )]
    public double Level
    {
        get
        {
            // Pending storage takes priority even when a handle exists. When there is neither
            // storage nor a handle, the getter yields 0.
            if( __VCL_TMP_Storage__ != null )
                return __VCL_TMP_Storage__.Level.Get();

            if( Get_Own_Handle() != 0 )
                return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "Level" );

            return 0d;
        }
        set
        {
            // Without a handle, the first write creates the storage. If storage already exists,
            // writes keep going there even after a handle appears, until VCL_PopulateFromStorage
            // runs.
            if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
                __VCL_TMP_Storage__ = new TmpStorage();

            if( __VCL_TMP_Storage__ != null )
                __VCL_TMP_Storage__.Level.Set( value );

            else
                Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "Level", value );
        }
    }

    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
    [System.ComponentModel.Description( "The High level for the output signal." )]
    [System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
    [System.ComponentModel.Browsable( true )]
    public double High
    {
        get
        {
            if( __VCL_TMP_Storage__ != null )
                return __VCL_TMP_Storage__.High.Get();

            if( Get_Own_Handle() != 0 )
                return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "High" );

            return 0d;
        }
        set
        {
            if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
                __VCL_TMP_Storage__ = new TmpStorage();

            if( __VCL_TMP_Storage__ != null )
                __VCL_TMP_Storage__.High.Set( value );

            else
                Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "High", value );
        }
    }

    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
    [System.ComponentModel.Description( "The Low level for the output signal." )]
    [System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
    [System.ComponentModel.Browsable( true )]
    public double Low
    {
        get
        {
            if( __VCL_TMP_Storage__ != null )
                return __VCL_TMP_Storage__.Low.Get();

            if( Get_Own_Handle() != 0 )
                return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "Low" );

            return 0d;
        }
        set
        {
            if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
                __VCL_TMP_Storage__ = new TmpStorage();

            if( __VCL_TMP_Storage__ != null )
                __VCL_TMP_Storage__.Low.Set( value );

            else
                Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "Low", value );
        }
    }

    public override void VCL_DestroyIntStorage()
    {
        // Drops pending values without applying them to the native object.
        if( __VCL_TMP_Storage__ != null )
        {
            System.IDisposable disposable = __VCL_TMP_Storage__ as System.IDisposable;
            if( disposable != null )
                disposable.Dispose();

            __VCL_TMP_Storage__ = null;
        }

        base.VCL_DestroyIntStorage();
    }

    public override void MakeVCLInstance( bool FromAddRange )
    {
        // Skipped while m_InUpdate is nonzero, which is the case during the counting constructors.
        if( m_InUpdate == 0 )
        {
            _VCL_InitializeDefaults( false, false );
            if( ! FromAddRange )
                VCL_DestroyIntStorage();
        }
    }

    protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
    {
        Ixvotix.SignalLab.Native.TSLToSquare._LoadVCLLibrary_();
        if( ! Opened )
        {
            // A native handle is requested only in design mode or when no update is in progress.
            // Constructors raise m_InUpdate, so they normally defer handle creation.
            bool createHandle = ( m_FromDesignMode || m_InUpdate == 0 );
            base.OpenVcl( "TSLToSquare", FormInitSection, createHandle );
        }

        // The base is always told the object is already opened.
        base._VCL_InitializeDefaults( FormInitSection, true );
    }

    public ToSquare( System.ComponentModel.IComponent root, bool FormInitSection, bool Unused ) : base( root, FormInitSection, false )
    {
        // If initialization throws, completed stays false and the finally block disposes the
        // partly built component.
        bool completed = false;
        try
        {
            // The update counter is raised around initialization, so OpenVcl gets createHandle
            // false unless in design mode.
            m_InUpdate = m_InUpdate + 1;
            // Opened is true here, so OpenVcl is skipped and only the library load and base
            // defaults run.
            _VCL_InitializeDefaults( root != null, true );
            m_InUpdate = m_InUpdate - 1;
            completed = true;
        }
        finally
        {
            if( ! completed )
                base.Dispose( true );
        }
    }

    public ToSquare( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
    {
        bool completed = false;
        try
        {
            m_InUpdate = m_InUpdate + 1;
            _VCL_InitializeDefaults( root != null, false );
            m_InUpdate = m_InUpdate - 1;
            completed = true;
        }
        finally
        {
            if( ! completed )
                base.Dispose( true );
        }
    }

    public ToSquare( bool FormInitSection ) : base( FormInitSection )
    {
        bool completed = false;
        try
        {
            // m_InUpdate is not raised here, so createHandle depends on its existing value.
            _VCL_InitializeDefaults( FormInitSection, false );
            completed = true;
        }
        finally
        {
            if( ! completed )
                base.Dispose( true );
        }
    }

    public ToSquare( System.ComponentModel.IContainer container ) : base( container )
    {
        bool completed = false;
        try
        {
            m_InUpdate = m_InUpdate + 1;
            _VCL_InitializeDefaults( container != null, false );
            m_InUpdate = m_InUpdate - 1;
            completed = true;
        }
        finally
        {
            if( ! completed )
                base.Dispose( true );
        }
    }

    public ToSquare( System.ComponentModel.IComponent root ) : base( root )
    {
        bool completed = false;
        try
        {
            m_InUpdate = m_InUpdate + 1;
            _VCL_InitializeDefaults( root != null, false );
            m_InUpdate = m_InUpdate - 1;
            completed = true;
        }
        finally
        {
            if( ! completed )
                base.Dispose( true );
        }
    }

    public ToSquare( int Unused ) : base( 100 )
    {
        bool completed = false;
        try
        {
            // Opened is true, so the native object is not opened by this constructor.
            _VCL_InitializeDefaults( false, true );
            completed = true;
        }
        finally
        {
            if( ! completed )
                base.Dispose( true );
        }
    }

    public ToSquare() : base( 100 )
    {
        bool completed = false;
        try
        {
            _VCL_InitializeDefaults( false, false );
            completed = true;
        }
        finally
        {
            if( ! completed )
                base.Dispose( true );
        }
    }

    private void DisposeStorage()
    {
        // Once the component is disposed, storage is not touched again. The field is left set
        // either way.
        if( m_IsDisposed )
            return;

        if( __VCL_TMP_Storage__ != null )
        {
            System.IDisposable disposable = __VCL_TMP_Storage__ as System.IDisposable;
            if( disposable != null )
                disposable.Dispose();
        }
    }

    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            try
            {
                // The base dispose sits in finally, so it still runs if disposing the storage
                // throws.
                DisposeStorage();
            }
            finally
            {
                base.Dispose( true );
            }
        }
        else
            base.Dispose( false );
    }

    /// <summary>
    /// One slot per property; each slot tracks whether a value was assigned (IsAssigned) alongside
    /// the value itself.
    /// </summary>
    private class TmpStorage
    {
        public Vcl.VclTmpStorage<double> Level;
        public Vcl.VclTmpStorage<double> High;
        public Vcl.VclTmpStorage<double> Low;
    }
}
}
}
