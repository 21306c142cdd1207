using System;
using System.ComponentModel;

namespace Vcl
{
    /// <summary>
    /// What a pin or a child property needs from the component that holds it: the handle of its
    /// native object and whether settings are still waiting in managed storage.
    /// </summary>
    public interface IVclContainer
    {
        bool Get_Has_Storage();
        int Get_Own_Handle();
    }

    /// <summary>
    /// Root of every component. It owns the native object, opened by class name through
    /// OpenVcl and reached by its handle in the Vcl.Native.Access table.
    /// </summary>
    public class VclComponent : Component, IVclContainer
    {
        protected int m_InUpdate;
        protected bool m_FromDesignMode;
        protected bool m_IsDisposed;
        protected VclBinaryData fBinaryData;
        int fHandle;
        bool fInitialized;

        public VclComponent( IComponent root, bool FormInitSection, bool Opened )
        {
        }

        public VclComponent( IComponent root )
        {
        }

        public VclComponent( IContainer container )
        {
            if( container != null )
                container.Add( this );
        }

        public VclComponent( bool FormInitSection )
        {
        }

        public VclComponent( int Unused )
        {
        }

        /// <summary>
        /// Creates the native object registered under AClassName. A component that already has
        /// its native object keeps it, so MakeVCLInstance can call this again.
        /// </summary>
        protected void OpenVcl( string AClassName, bool FormInitSection, bool CreateNow )
        {
            if( fHandle == 0 )
            {
                Ixvotix.SignalLab.Native.TSLObject AObject = Ixvotix.SignalLab.Native.TSLObject.Create( AClassName );
                AObject.Owner = this;
                fHandle = AObject.Handle;
            }
        }

        public int Get_Own_Handle()
        {
            return fHandle;
        }

        public int Get_VCL_Handle()
        {
            return fHandle;
        }

        /// <summary>
        /// End of every _VCL_InitializeDefaults chain: settings that waited in storage reach the
        /// native object now that it exists. After construction (MakeVCLInstance) this happens
        /// without storage too, so event handlers added before the native object existed are bound
        /// to it; during construction it does not (the Generic components make their dispatcher
        /// after this call).
        /// </summary>
        protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
        {
            if( fHandle != 0 && ( Get_Has_Storage() || fInitialized ) )
                VCL_PopulateFromStorage();

            fInitialized = true;
        }

        public virtual bool Get_Has_Storage()
        {
            return false;
        }

        /// <summary>
        /// The derived levels have copied their settings into storage; with InvalidateHandle the
        /// native object goes, and MakeVCLInstance builds a new one later.
        /// </summary>
        public virtual void VCL_PopulateStorage( bool InvalidateHandle )
        {
            if( InvalidateHandle )
                FreeNative();
        }

        public virtual void VCL_PopulateFromStorage()
        {
        }

        public virtual void VCL_DestroyIntStorage()
        {
        }

        public virtual void MakeVCLInstance( bool FromAddRange )
        {
        }

        public virtual void _VCL_RegisterPins()
        {
        }

        public virtual void _VCL_UnRegisterPins()
        {
        }

        public virtual VclBinaryData InternalData
        {
            get { return fBinaryData; }
            set { fBinaryData = value; }
        }

        /// <summary>
        /// Detaches a child property object; null is accepted. Fir passes its child cast to
        /// IVclContainer, which every VclProperty is.
        /// </summary>
        protected void Remove_VCL_Child( IVclContainer AChild )
        {
            if( AChild is IDisposable )
                ( (IDisposable)AChild ).Dispose();
        }

        void FreeNative()
        {
            if( fHandle != 0 )
                Ixvotix.SignalLab.Native.TSLObject.Destroy( fHandle );

            fHandle = 0;
        }

        protected override void Dispose( bool disposing )
        {
            if( !m_IsDisposed )
            {
                m_IsDisposed = true;
                FreeNative();
            }

            base.Dispose( disposing );
        }
    }

    /// <summary>
    /// A child object of a component (Taps, BinMask, DelayValue, results), bound either to the
    /// native child that the parent's native object holds under a property name, or to a native
    /// handle given directly.
    /// </summary>
    public class VclProperty : IDisposable, IVclContainer
    {
        protected VclBinaryData fBinaryData;
        protected bool m_IsDisposed;
        readonly IVclContainer fContainer;
        readonly string fPropertyName;
        readonly int fHandle;

        public VclProperty()
        {
        }

        public VclProperty( int handle )
        {
            fHandle = handle;
        }

        public VclProperty( IVclContainer container, int handle, VclProperty other ) : this( container, handle )
        {
        }

        public VclProperty( IVclContainer container, int handle ) : this( container )
        {
            fHandle = handle;
        }

        public VclProperty( IVclContainer container, string property_name, VclProperty other ) : this( container, property_name )
        {
            if( other != null )
                Ixvotix.SignalLab.Native.TSLObject.Assign( Get_Own_Handle(), other.Get_Own_Handle() );
        }

        public VclProperty( IVclContainer container, string property_name ) : this( container )
        {
            fPropertyName = property_name;
        }

        public VclProperty( IVclContainer container )
        {
            fContainer = container;
        }

        public int Get_Own_Handle()
        {
            if( fPropertyName != null )
                return Vcl.Native.Access.VCL_GetChildHandle( fContainer.Get_Own_Handle(), fPropertyName );

            return fHandle;
        }

        public int Get_VCL_Handle()
        {
            return Get_Own_Handle();
        }

        public virtual bool Get_Has_Storage()
        {
            return false;
        }

        public virtual void VCL_PopulateStorage( bool InvalidateHandle )
        {
        }

        public virtual void VCL_PopulateFromStorage()
        {
        }

        public virtual void VCL_DestroyIntStorage()
        {
        }

        public virtual VclBinaryData InternalData
        {
            get { return fBinaryData; }
            set { fBinaryData = value; }
        }

        protected virtual void Dispose( bool disposing )
        {
            m_IsDisposed = true;
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
    }

    /// <summary>
    /// One setting waiting for the native object. A mutable struct: the storage classes hold it
    /// in fields they never initialise.
    /// </summary>
    public struct VclTmpStorage<T>
    {
        T fValue;
        bool fAssigned;

        public void Set( T AValue )
        {
            fValue = AValue;
            fAssigned = true;
        }

        public T Get()
        {
            return fValue;
        }

        public bool IsAssigned()
        {
            return fAssigned;
        }
    }

    /// <summary>
    /// Designer-serialized data of a child property; it only knows its owner.
    /// </summary>
    public class VclBinaryData
    {
        object fOwner;

        /// <summary>
        /// The component or child property whose data this is.
        /// </summary>
        public void SetOwner( object AOwner )
        {
            fOwner = AOwner;
        }
    }

    public class VCLComponentConverter : TypeConverter
    {
    }
}
