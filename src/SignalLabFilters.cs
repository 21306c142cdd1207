/*
 * Wraps native SignalLab filter objects as designer components in three levels: a windowed tap
 * filter, a band filter that adds low and high cutoffs, and band-pass and band-stop classes that
 * name the native class to open. While no native handle exists, each property reads and writes a
 * per-level buffer. Once a handle exists, it reads and writes the native object by property name.
 * VCL_PopulateStorage and VCL_PopulateFromStorage move values between the buffer and the native
 * object; each level handles its own fields and then calls base. Each constructor runs its base
 * constructor first, then its own non-virtual _VCL_InitializeDefaults. Among these classes, only
 * BandPass and BandStop call OpenVcl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Vcl;
using Ixvotix.SignalLab.Native;
using Ixvotix.SignalLab;


namespace Ixvotix
{
	namespace SignalLab
	{
		[ToolboxItem( false )]
		[Description("Base abstract class for TSLLowPass, TSLHighPass and Band filters.")]
		public class SimpleFilter : CommonTapsFilter
		{

			/// <summary>
			/// Holds property values set while there is no native object; each entry reports
			/// through IsAssigned whether it was set, so only set entries are replayed or returned.
			/// </summary>
			class __T_VCL_TMP_STORAGE__
			{
				public VclTmpStorage<int> NumTaps;
				public VclTmpStorage<WindowType> WindowType;
				public VclTmpStorage<Double> Alpha;
			}
			/// <summary>
			/// Null means nothing is pending. While it is non-null, setters write here even if a
			/// handle exists, until VCL_PopulateFromStorage or VCL_DestroyIntStorage clears it;
			/// BandFilter keeps its own separate field of the same name.
			/// </summary>
			__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

			[return: MarshalAs(UnmanagedType.U1)]
			public override bool Get_Has_Storage()
			{
				return __VCL_TMP_Storage__ != null;
			}

			/// <summary>
			/// An existing buffer is kept as is, so pending values that were never applied are not
			/// overwritten. The reads below happen before the field is assigned, so each getter
			/// still fetches from the native object; with no handle, the new buffer stays empty.
			/// </summary>
			public override void VCL_PopulateStorage([MarshalAs(UnmanagedType.U1)] bool InvalidateHandle)
			{
				if( __VCL_TMP_Storage__ == null )
				{
					__T_VCL_TMP_STORAGE__ Storage = new __T_VCL_TMP_STORAGE__();
					if( Get_Own_Handle() != 0 )
					{
						Storage.NumTaps.Set( NumTaps );
						Storage.WindowType.Set( WindowType );
						Storage.Alpha.Set( Alpha );
					}
					__VCL_TMP_Storage__ = Storage;
				}

				base.VCL_PopulateStorage( InvalidateHandle );
			}

			/// <summary>
			/// The field is cleared before the setters run, so each setter finds no buffer and a
			/// live handle and writes to the native object; for example a buffered NumTaps of 64 is
			/// sent as "NumTaps" = 64. Clearing afterwards would send the values straight back into
			/// the buffer.
			/// </summary>
			public override void VCL_PopulateFromStorage()
			{
				if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
				{
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					__VCL_TMP_Storage__ = null;
					if( Storage.NumTaps.IsAssigned() )
						NumTaps = Storage.NumTaps.Get();
					if( Storage.WindowType.IsAssigned() )
						WindowType = Storage.WindowType.Get();
					if( Storage.Alpha.IsAssigned() )
						Alpha = Storage.Alpha.Get();
					if( Storage is IDisposable )
						(Storage as IDisposable).Dispose();
				}
				base.VCL_PopulateFromStorage();
			}


			[Description("Number of Taps(Coefficients).")]
            [Browsable( true )]
            [Editor(typeof(Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
			[DefaultValue( 41 )]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
			public int NumTaps
			{
				get
				{
					// A value set in the buffer wins over the native object, even when a handle is
					// present, so reads match what was last set.
					if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.NumTaps.IsAssigned() )
						return __VCL_TMP_Storage__.NumTaps.Get();
					// With a handle and nothing buffered, the value comes from the native integer
					// property each time; it is not cached.
					if( Get_Own_Handle() != 0 )
					{
						return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "NumTaps" );
					}
					// With neither a buffer entry nor a handle, 41 is returned, matching
					// DefaultValue.
					return 41;
				}
				set
				{
					// With no handle, the first set creates the buffer: setting 64 then stores 64
					// there. With a handle and no buffer, 64 goes to the native object at once.
					// With both, as after VCL_PopulateStorage, the value is still only buffered.
					if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.NumTaps.Set( value );
					else
						Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "NumTaps", value );
				}
			}

			[Description("Windowing function to be used when calculating the filters of the Filter.")]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
            [Browsable( true )]
            [Editor(typeof(Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
			[DefaultValue( WindowType.WindowKaiser )]
			public WindowType WindowType
			{
				get
				{
					if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.WindowType.IsAssigned() )
						return __VCL_TMP_Storage__.WindowType.Get();
					if( Get_Own_Handle() != 0 )
						return (WindowType)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "WindowType" );
					return WindowType.WindowKaiser;
				}
				set
				{
					if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.WindowType.Set( value );
					else
						Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "WindowType", (int)value );
				}
			}

			[Description("Adjustable parameter associated with some of the windowing equations.")]
            [Browsable( true )]
            [Editor(typeof(Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
			public Double Alpha
			{
				get
				{
					if( __VCL_TMP_Storage__ != null )
						return __VCL_TMP_Storage__.Alpha.Get();
					if( Get_Own_Handle() != 0 )
					{
						return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "Alpha" );
					}
					// With no buffer and no handle the result is 0; Alpha carries no DefaultValue
					// attribute.
					return 0;
				}
				set
				{
					if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.Alpha.Set( value );
					else
						Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "Alpha", value );
				}
			}

			/// <summary>
			/// IndexerName exposes this indexer under the name Taps. Each read asks the native
			/// object through the current handle; taps are never buffered, and Index is passed on
			/// unchecked.
			/// </summary>
			[IndexerName("Taps")]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
            [Browsable( false )]
			[Description("Returns the calculated filter tap.")]
			public Double this[int Index]
			{ 
				get 
				{
					return TSLSimpleFilter.GetTap( Get_Own_Handle(), Index );
				}
			}

			VclBinaryData fBinaryData;

			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
            [Browsable(false)]
			public override VclBinaryData InternalData
			{
				get
				{
					return fBinaryData;

				}
				// A non-null value is given this component as its owner; null is stored without
				// any owner call.
				set
				{
					fBinaryData = value;
					if( fBinaryData != null )
						fBinaryData.SetOwner( this );
				}
			}

			/// <summary>
			/// Pending values are discarded without being applied, then each base level drops its
			/// own buffer.
			/// </summary>
			public override void VCL_DestroyIntStorage()
			{
				if( __VCL_TMP_Storage__ != null )
				{
					if( __VCL_TMP_Storage__ is IDisposable )
						(__VCL_TMP_Storage__ as IDisposable).Dispose();
					__VCL_TMP_Storage__ = null;
				}
				base.VCL_DestroyIntStorage();
			}


			/// <summary>
			/// Opened is ignored and true is always passed up, so this level never asks its base to
			/// open a native object and adds no setup of its own.
			/// </summary>
			protected void _VCL_InitializeDefaults([MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened)
			{
				base._VCL_InitializeDefaults( FormInitSection, true );
			}

			/// <summary>
			/// Opened is not passed to the base constructor, which always receives false.
			/// </summary>
			public SimpleFilter(System.ComponentModel.IComponent root,[MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened) : base(root, FormInitSection, false)
			{
				// If initialization throws, the finally block calls base.Dispose(true), the base
				// implementation and not this class's override, and the exception still
				// propagates.
				bool IsCompleted = false;

				try
				{
					// Raising m_InUpdate during initialization makes MakeVCLInstance in the
					// concrete classes return early and changes the last argument their init
					// passes to OpenVcl.
					++m_InUpdate;
					_VCL_InitializeDefaults(root != null, true);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			public SimpleFilter(System.ComponentModel.IComponent root,[MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(root, FormInitSection, false)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(root != null, false);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			/// <summary>
			/// Unlike the root and container constructors, this one leaves m_InUpdate as it is
			/// during initialization.
			/// </summary>
			public SimpleFilter([MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(FormInitSection)
			{
				bool IsCompleted = false;

				try
				{
					_VCL_InitializeDefaults(FormInitSection, false);
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			
			}

			public SimpleFilter(System.ComponentModel.IContainer container) : base(container)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(container != null, false);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			public SimpleFilter(System.ComponentModel.IComponent root) : base(root)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(root != null, false);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			/// <summary>
			/// The argument is ignored; the fixed 100 is passed to the base constructor, and the
			/// value true for Opened has no effect at this level.
			/// </summary>
			public SimpleFilter(int Unused) : base(100)
			{
				bool IsCompleted = false;

				try
				{
					_VCL_InitializeDefaults(false, true);
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			public SimpleFilter() : base(100)
			{
				bool IsCompleted = false;

				try
				{
					_VCL_InitializeDefaults(false, false);
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			/// <summary>
			/// Disposes the buffer only if its type implements IDisposable, and leaves the field as
			/// it is.
			/// </summary>
			void DisposeStaticStorage()
			{
				if( __VCL_TMP_Storage__ != null )
				{
					if( __VCL_TMP_Storage__ is IDisposable )
						(__VCL_TMP_Storage__ as IDisposable).Dispose();
				}
			}

			private void DestructorInternal()
			{
				if( m_IsDisposed )
					return;

				// The buffer is disposed but the field is not cleared, unlike
				// VCL_DestroyIntStorage.
				DisposeStaticStorage();
			}

			/// <summary>
			/// With disposing true, the finally block makes sure base.Dispose(true) runs even if
			/// releasing the buffer throws; the finalizer path skips the buffer and goes straight
			/// to the base.
			/// </summary>
			protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if( disposing )
				{
					try
					{
						DestructorInternal();
					}
					finally
					{
						base.Dispose(true);
					}
				}
				else
				{
					base.Dispose(false);
				}
			}

			
		}
	}
}

namespace Ixvotix
{
	namespace SignalLab
	{
		[Description("Base abstract class for Band filters.")]
		[ToolboxItem( false )]
		public class BandFilter : SimpleFilter
		{

			/// <summary>
			/// Same buffering scheme as SimpleFilter, for the two cutoff frequencies only.
			/// </summary>
			class __T_VCL_TMP_STORAGE__
			{
				public VclTmpStorage<Double> FreqLow;
				public VclTmpStorage<Double> FreqHigh;
			}
			/// <summary>
			/// Separate from SimpleFilter's buffer; each level sees only its own field.
			/// </summary>
			__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

			[return: MarshalAs(UnmanagedType.U1)]
			public override bool Get_Has_Storage()
			{
				// Reflects only this level's buffer.
				return __VCL_TMP_Storage__ != null;
			}

			/// <summary>
			/// Snapshots FreqLow and FreqHigh from the native object before the field is assigned,
			/// then lets SimpleFilter snapshot its own fields.
			/// </summary>
			public override void VCL_PopulateStorage([MarshalAs(UnmanagedType.U1)] bool InvalidateHandle)
			{
				if( __VCL_TMP_Storage__ == null )
				{
					__T_VCL_TMP_STORAGE__ Storage = new __T_VCL_TMP_STORAGE__();
					if( Get_Own_Handle() != 0 )
					{
						Storage.FreqLow.Set( FreqLow );
						Storage.FreqHigh.Set( FreqHigh );
					}
					__VCL_TMP_Storage__ = Storage;
				}

				base.VCL_PopulateStorage( InvalidateHandle );
			}

			/// <summary>
			/// The field is cleared before the replay so the setters route to the native object, as
			/// in SimpleFilter; base then replays its fields.
			/// </summary>
			public override void VCL_PopulateFromStorage()
			{
				if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
				{
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					__VCL_TMP_Storage__ = null;
					if( Storage.FreqLow.IsAssigned() )
						FreqLow = Storage.FreqLow.Get();
					if( Storage.FreqHigh.IsAssigned() )
						FreqHigh = Storage.FreqHigh.Get();
					if( Storage is IDisposable )
						(Storage as IDisposable).Dispose();
				}
				base.VCL_PopulateFromStorage();
			}

			[Description("Low cutoff frequency.")]
            [Browsable( true )]
            [Editor(typeof(Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
			public Double FreqLow
			{
				get
				{
					if( __VCL_TMP_Storage__ != null )
						return __VCL_TMP_Storage__.FreqLow.Get();
					if( Get_Own_Handle() != 0 )
					{
						return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "FreqLow" );
					}
					// Returns 0 when there is neither a buffer nor a handle. No ordering between
					// FreqLow and FreqHigh is enforced here.
					return 0;
				}
				set
				{
					// Same routing as SimpleFilter's setters: buffer when there is no handle or a
					// buffer already exists, native property otherwise.
					if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.FreqLow.Set( value );
					else
						Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "FreqLow", value );
				}
			}
            
			[Description("High cutoff frequency.")]
            [Browsable( true )]
            [Editor(typeof(Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
			public Double FreqHigh
			{
				get
				{
					if( __VCL_TMP_Storage__ != null )
						return __VCL_TMP_Storage__.FreqHigh.Get();
					if( Get_Own_Handle() != 0 )
					{
						return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "FreqHigh" );
					}
					return 0;
				}
				set
				{
					if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.FreqHigh.Set( value );
					else
						Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "FreqHigh", value );
				}
			}

			/// <summary>
			/// Drops only this level's buffer without applying it, then SimpleFilter drops its own.
			/// </summary>
			public override void VCL_DestroyIntStorage()
			{
				if( __VCL_TMP_Storage__ != null )
				{
					if( __VCL_TMP_Storage__ is IDisposable )
						(__VCL_TMP_Storage__ as IDisposable).Dispose();
					__VCL_TMP_Storage__ = null;
				}
				base.VCL_DestroyIntStorage();
			}

			/// <summary>
			/// Like SimpleFilter's version, it forwards true for Opened, so no native object is
			/// opened from this level.
			/// </summary>
			protected void _VCL_InitializeDefaults([MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened)
			{
				base._VCL_InitializeDefaults( FormInitSection, true );
			}

			/// <summary>
			/// Follows the same construction pattern as SimpleFilter: init inside an m_InUpdate
			/// bracket, and base.Dispose(true) if it throws.
			/// </summary>
			public BandFilter(System.ComponentModel.IComponent root,[MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened) : base(root, FormInitSection, false)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(root != null, true);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			public BandFilter(System.ComponentModel.IComponent root,[MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(root, FormInitSection, false)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(root != null, false);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			public BandFilter([MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(FormInitSection)
			{
				bool IsCompleted = false;

				try
				{
					_VCL_InitializeDefaults(FormInitSection, false);
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			
			}

			public BandFilter(System.ComponentModel.IContainer container) : base(container)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(container != null, false);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			public BandFilter(System.ComponentModel.IComponent root) : base(root)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(root != null, false);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			public BandFilter(int Unused) : base(100)
			{
				bool IsCompleted = false;

				try
				{
					_VCL_InitializeDefaults(false, true);
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			public BandFilter() : base(100)
			{
				bool IsCompleted = false;

				try
				{
					_VCL_InitializeDefaults(false, false);
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			/// <summary>
			/// Disposes the buffer when it is IDisposable but leaves the field set, like
			/// SimpleFilter's DestructorInternal.
			/// </summary>
			private void DestructorInternal()
			{
				if( m_IsDisposed )
					return;

				if( __VCL_TMP_Storage__ != null )
				{
					if( __VCL_TMP_Storage__ is IDisposable )
						(__VCL_TMP_Storage__ as IDisposable).Dispose();
				}
			}

			/// <summary>
			/// The base disposal runs in the finally block even if releasing this level's buffer
			/// throws.
			/// </summary>
			protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if( disposing )
				{
					try
					{
						DestructorInternal();
					}
					finally
					{
						base.Dispose(true);
					}
				}
				else
				{
					base.Dispose(false);
				}
			}

			
		}
	}
}

namespace Ixvotix
{
	namespace SignalLab
	{
		[Description("Performs a BandPass filter over the input signal.")]
		[ToolboxBitmap( typeof( Ixvotix.SignalLab.BandPass ) )]
		[TypeConverter(typeof(Vcl.VCLComponentConverter))]
		[Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
        [ToolboxItem( true )]
		public class BandPass : BandFilter
		{

			/// <summary>
			/// Returns at once while m_InUpdate is nonzero, as during the bracketed constructors.
			/// Otherwise it opens the native object through init with Opened false, and unless
			/// called from an AddRange it also drops all pending buffered values.
			/// </summary>
			public override void MakeVCLInstance( [MarshalAs(UnmanagedType.U1)] bool FromAddRange )
			{
				if( m_InUpdate != 0 )
					return;

				_VCL_InitializeDefaults( false, false );
				if( !FromAddRange )
					VCL_DestroyIntStorage();
			}

			/// <summary>
			/// Adds nothing; the buffers live in BandFilter and SimpleFilter.
			/// </summary>
			public override void VCL_DestroyIntStorage()
			{
				base.VCL_DestroyIntStorage();
			}

			/// <summary>
			/// Loads the native library before any open. With Opened false it opens the native
			/// TSLBandPass class, then passes Opened true up the chain so no base level opens
			/// again.
			/// </summary>
			protected void _VCL_InitializeDefaults([MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened)
			{
				TSLBandPass._LoadVCLLibrary_();
				if( !Opened )
					OpenVcl( "TSLBandPass", FormInitSection, !( !m_FromDesignMode && m_InUpdate != 0 ) );
				base._VCL_InitializeDefaults( FormInitSection, true );
			}

			/// <summary>
			/// Init gets Opened true here, so this constructor never calls OpenVcl; the other root
			/// and container constructors pass false and do open.
			/// </summary>
			public BandPass(System.ComponentModel.IComponent root,[MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened) : base(root, FormInitSection, false)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(root != null, true);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			public BandPass(System.ComponentModel.IComponent root,[MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(root, FormInitSection, false)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(root != null, false);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			/// <summary>
			/// With no m_InUpdate bracket, the OpenVcl argument depends on whatever m_InUpdate
			/// holds at this point.
			/// </summary>
			public BandPass([MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(FormInitSection)
			{
				bool IsCompleted = false;

				try
				{
					_VCL_InitializeDefaults(FormInitSection, false);
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			
			}

			public BandPass(System.ComponentModel.IContainer container) : base(container)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(container != null, false);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			public BandPass(System.ComponentModel.IComponent root) : base(root)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(root != null, false);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			/// <summary>
			/// Passes Opened true, so no native object is opened during construction; this
			/// constructor only loads the library and runs the base defaults.
			/// </summary>
			public BandPass(int Unused) : base(100)
			{
				bool IsCompleted = false;

				try
				{
					_VCL_InitializeDefaults(false, true);
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			/// <summary>
			/// Opens TSLBandPass during construction, with m_InUpdate left as it is.
			/// </summary>
			public BandPass() : base(100)
			{
				bool IsCompleted = false;

				try
				{
					_VCL_InitializeDefaults(false, false);
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}
		}
	}
}

namespace Ixvotix
{
	namespace SignalLab
	{
		[Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
		[Description("Performs a BandStop filter over the input signal.")]
		[ToolboxBitmap( typeof( Ixvotix.SignalLab.BandStop ) )]
		[TypeConverter(typeof(Vcl.VCLComponentConverter))]
        [ToolboxItem( true )]
		public class BandStop : BandFilter
		{

			/// <summary>
			/// Same gating as BandPass: skipped while m_InUpdate is nonzero, and when not called
			/// from AddRange, pending buffered values are dropped after opening.
			/// </summary>
			public override void MakeVCLInstance( [MarshalAs(UnmanagedType.U1)] bool FromAddRange )
			{
				if( m_InUpdate != 0 )
					return;

				_VCL_InitializeDefaults( false, false );
				if( !FromAddRange )
					VCL_DestroyIntStorage();
			}

			public override void VCL_DestroyIntStorage()
			{
				base.VCL_DestroyIntStorage();
			}

            
			/// <summary>
			/// Same as BandPass but loads and opens TSLBandStop; Opened true is forwarded so the
			/// band and simple levels do not open again.
			/// </summary>
			protected void _VCL_InitializeDefaults([MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened)
			{
				TSLBandStop._LoadVCLLibrary_();
				// The last argument is true in design mode or when m_InUpdate is 0, and false
				// inside a bracketed constructor outside design mode.
				if( !Opened )
					OpenVcl( "TSLBandStop", FormInitSection, !( !m_FromDesignMode && m_InUpdate != 0 ) );
				base._VCL_InitializeDefaults( FormInitSection, true );
			}
			
			/// <summary>
			/// Init gets Opened true, so no OpenVcl call happens here; on failure,
			/// base.Dispose(true) runs and the exception propagates.
			/// </summary>
			public BandStop(System.ComponentModel.IComponent root,[MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened) : base(root, FormInitSection, false)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(root != null, true);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			public BandStop(System.ComponentModel.IComponent root,[MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(root, FormInitSection, false)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(root != null, false);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			/// <summary>
			/// No m_InUpdate bracket, so MakeVCLInstance is not held off on account of this
			/// constructor.
			/// </summary>
			public BandStop([MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(FormInitSection)
			{
				bool IsCompleted = false;

				try
				{
					_VCL_InitializeDefaults(FormInitSection, false);
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			
			}

			public BandStop(System.ComponentModel.IContainer container) : base(container)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(container != null, false);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			public BandStop(System.ComponentModel.IComponent root) : base(root)
			{
				bool IsCompleted = false;

				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults(root != null, false);
					--m_InUpdate;
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			/// <summary>
			/// The argument is ignored; Opened true means only the library is loaded and
			/// TSLBandStop is not opened.
			/// </summary>
			public BandStop(int Unused) : base(100)
			{
				bool IsCompleted = false;

				try
				{
					_VCL_InitializeDefaults(false, true);
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}

			public BandStop() : base(100)
			{
				bool IsCompleted = false;

				try
				{
					_VCL_InitializeDefaults(false, false);
					
					IsCompleted = true;
				}
				finally
				{
					if( !IsCompleted )
						base.Dispose(true);
				}
			}
		}
	}
}
