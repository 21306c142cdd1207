using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Vcl;
using Ixvotix.Design.SignalLab;
using Ixvotix.SignalLab.Native;
using OpenWire.Proxy;

namespace Ixvotix
{
	namespace SignalLab
	{
		namespace Native
		{
			namespace SLLogger
			{
				public class _ProgressEvent_ : _ProgressEventBase_
				{
					protected ProgressEvent mCallBack;

					public _ProgressEvent_(object aOwner) : base(aOwner)
					{
					}

					#region Overrides
					public override void Delegate(int P1, long P2, long P3)
					{
						ProgressEventArgs theEventArgs = new ProgressEventArgs(P2, P3);
						mCallBack(mOwner, theEventArgs);
					}

					#endregion

					public void AddReff(int aHandle, string aEventName, ProgressEvent aDelegate)
					{
						mCallBack = aDelegate;	
						AddReffInt(aHandle, aEventName);
					}

					public void RemoveReff(int aHandle, string aEventName, ProgressEvent aDelegate)
					{
						mCallBack = aDelegate;
						if(aDelegate == null)
							ClearReff(aHandle, aEventName);
					}

					public void CheckReff(int aHandle, string aEventName, ProgressEvent aDelegate)
					{
						if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength(0) != 0 ) )
						{
							ClearReff(aHandle, aEventName);
							AddReff(aHandle, aEventName, aDelegate);
						}
					}
				}

				public class _EventHandler_ : _EventHandlerBase_
				{
					protected EventHandler mCallBack;

					public _EventHandler_(object aOwner) : base(aOwner)
					{
					}

					#region Overrides
					public override void Delegate(int P1)
					{
						mCallBack(mOwner, new EventArgs());
					}

					#endregion

					public void AddReff(int aHandle, string aEventName, EventHandler aDelegate)
					{
						mCallBack = aDelegate;	
						AddReffInt(aHandle, aEventName);
					}

					public void RemoveReff(int aHandle, string aEventName, EventHandler aDelegate)
					{
						mCallBack = aDelegate;
						if(aDelegate == null)
							ClearReff(aHandle, aEventName);
					}

					public void CheckReff(int aHandle, string aEventName, EventHandler aDelegate)
					{
						if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength(0) != 0 ) )
						{
							ClearReff(aHandle, aEventName);
							AddReff(aHandle, aEventName, aDelegate);
						}
					}
				}

				public class _ErrorEvent_ : _ErrorEventBase_
				{
					protected ErrorEvent mCallBack;

					public _ErrorEvent_(object aOwner) : base(aOwner)
					{
					}

					#region Overrides
					public override void Delegate(int P1, string P2, int P3, ref bool P4)
					{
						ErrorEventArgs theEventArgs = new ErrorEventArgs(P2, P3, P4);
						mCallBack(mOwner, theEventArgs);
						P4 = theEventArgs.Handled;
					}

					#endregion

					public void AddReff(int aHandle, string aEventName, ErrorEvent aDelegate)
					{
						mCallBack = aDelegate;	
						AddReffInt(aHandle, aEventName);
					}

					public void RemoveReff(int aHandle, string aEventName, ErrorEvent aDelegate)
					{
						mCallBack = aDelegate;
						if(aDelegate == null)
							ClearReff(aHandle, aEventName);
					}

					public void CheckReff(int aHandle, string aEventName, ErrorEvent aDelegate)
					{
						if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength(0) != 0 ) )
						{
							ClearReff(aHandle, aEventName);
							AddReff(aHandle, aEventName, aDelegate);
						}
					}
				}
			}
		}
		[System.ComponentModel.ToolboxItem(false)]
		[System.ComponentModel.Description("Array of Dual Real(double) values.")]
		public class DualReals : VclProperty
		{
			private class __T_VCL_TMP_STORAGE__
			{
				public VclTmpStorage<int> Count = new VclTmpStorage<int>();
			}

			private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

			[return: MarshalAs(UnmanagedType.U1)]
			public override bool Get_Has_Storage()
			{
				return __VCL_TMP_Storage__ != null;
			}

			public override void VCL_PopulateStorage([MarshalAs(UnmanagedType.U1)] bool InvalidateHandle)
			{
				// Storage is created only once; a second call keeps the values already cached
				// instead of overwriting them with the live count.
				if (__VCL_TMP_Storage__ == null)
				{
					__T_VCL_TMP_STORAGE__ V = new __T_VCL_TMP_STORAGE__();
					// Only a live handle has a count worth copying; with no handle the storage
					// starts empty and Count reads from it as unassigned.
					if (Get_Own_Handle() != 0)
					{
						V.Count.Set(Count);
					}
					__VCL_TMP_Storage__ = V;
				}
				base.VCL_PopulateStorage(InvalidateHandle);
			}

			public override void VCL_PopulateFromStorage()
			{
				// Without a handle there is nowhere to push the cached values, so storage is kept
				// for a later call.
				if ((Get_Own_Handle() != 0) && (__VCL_TMP_Storage__ != null))
				{
					// Storage is detached before Count is assigned, so the Count setter writes
					// through to the native handle rather than back into the cache being emptied.
					__T_VCL_TMP_STORAGE__ V = __VCL_TMP_Storage__; __VCL_TMP_Storage__ = null;
					// Only values set while cached are pushed to the native side, so an unassigned
					// Count leaves the native default alone.
					if (V.Count.IsAssigned())
					{
						Count = V.Count.Get();
					}
					if (V is IDisposable)
					{
						((IDisposable)(V)).Dispose();
					}
				}
				base.VCL_PopulateFromStorage();
			}

			#region "Properties"
			[Browsable(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
			[Description("Returns the count of dual values in the array.")]
			[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
			public int Count
			{
				get
				{
					int tempResult;
					// Storage takes precedence over the native handle, so a Count set before the
					// handle exists is what reads return until VCL_PopulateFromStorage moves it
					// across.
					if (__VCL_TMP_Storage__ != null)
					{
						tempResult = __VCL_TMP_Storage__.Count.Get();
					}
					else if (Get_Own_Handle() != 0)
					{
						tempResult = TSLDualReals.GetCount(Get_Own_Handle());
					}
					else
					{
						// With neither storage nor a handle there is no array yet, so the count
						// reads as zero.
						tempResult = 0;
					}
					return tempResult;
				}
				set
				{
					// Without a handle, the first write creates storage so the value survives
					// until a handle exists; with a handle and no storage, the value goes straight
					// to the native array.
					if (Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
					{
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					}
					if (__VCL_TMP_Storage__ != null)
					{
						__VCL_TMP_Storage__.Count.Set(value);
					}
					else
					{
						TSLDualReals.SetCount(Get_Own_Handle(), value);
	
					}
				}
			}

			/// <summary>
			/// The indexer exposes the A half of each pair; the B half is reached only through
			/// get_BValues and set_BValues.
			/// </summary>
			[IndexerName("AValues")]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Description("The A values in the array.")]
			public double this[int Index]
			{
				// Items always go to the native handle and are never cached, so reading or writing
				// them before a handle exists gets no help from temporary storage.
				get
				{
					return TSLDualReals.GetAItem(Get_Own_Handle(), Index);
				}
				set
				{
					TSLDualReals.SetAItem(Get_Own_Handle(), Index, value);
				}
			}

			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
			public override VclBinaryData InternalData
			{
				get
				{
					return fBinaryData;
				}
				set
				{
					fBinaryData = value;
					if (fBinaryData != null)
					{
						fBinaryData.SetOwner(this);
					}
				}
			}
			#endregion "Properties"

			#region Indexed Properties
			/// <summary>
			/// Index range checks, if any, happen on the native side; nothing here validates Index.
			/// </summary>
			public double get_BValues(int Index)
			{
				return TSLDualReals.GetBItem(Get_Own_Handle(), Index);
			}

			public void set_BValues(int Index, double value)
			{
				TSLDualReals.SetBItem(Get_Own_Handle(), Index, value);
			}

			#endregion "Indexed Properties"

			#region Methods
			public void Clear()
			{
				TSLDualReals.Clear(Get_Own_Handle());
			}

			public void Add(double AValue, double BValue)
			{
				TSLDualReals.Add(Get_Own_Handle(), AValue, BValue);
			}

			/// <summary>
			/// BeginUpdate and EndUpdate are forwarded as is, so callers should pair them around
			/// bulk Add calls.
			/// </summary>
			public void BeginUpdate()
			{
				TSLDualReals.BeginUpdate(Get_Own_Handle());
			}

			public void EndUpdate()
			{
				TSLDualReals.EndUpdate(Get_Own_Handle());
			}

			public override void VCL_DestroyIntStorage()
			{
				if (__VCL_TMP_Storage__ != null)
				{
					if (__VCL_TMP_Storage__ is IDisposable)
					{
						((IDisposable)(__VCL_TMP_Storage__)).Dispose();
					}
					__VCL_TMP_Storage__ = null;
				}
				base.VCL_DestroyIntStorage();
			}

			#endregion "Methods"

			#region TDualReals
			public DualReals(int handle) : base(handle)
			{
			}

			public DualReals(IVclContainer container, int handle, DualReals other) : base(container, handle, (VclProperty)other)
			{
				var __ConstructorSuccess = false;
				try
				{
					if (container.Get_Has_Storage())
					{
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					}
					if (other == null)
					{
						__ConstructorSuccess = true;
						return;
					}
					// A source still holding cached values is copied from its cache, and only if
					// Count was assigned there; otherwise its live Count is read when it has
					// storage or a handle.
					if (other.__VCL_TMP_Storage__ != null)
					{
						if (other.__VCL_TMP_Storage__.Count.IsAssigned())
						{
							Count = other.__VCL_TMP_Storage__.Count.Get();
						}
					}
					else if ((other.Get_Has_Storage()) || (other.Get_Own_Handle() != 0))
					{
						Count = other.Count;
					}
					// Binary data is shared by reference, and the setter reassigns its owner to
					// this instance, so the source no longer owns it.
					InternalData = other.InternalData;
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public DualReals(IVclContainer container, int handle) : base(container, handle)
			{
				var __ConstructorSuccess = false;
				try
				{
					if (!container.Get_Has_Storage())
					{
						__ConstructorSuccess = true;
						return;
					}
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}
			
			public DualReals(IVclContainer container, string property_name, DualReals other) : base(container, property_name, (VclProperty)other)
			{
				var __ConstructorSuccess = false;
				try
				{
					if (container.Get_Has_Storage())
					{
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					}
					if (other == null)
					{
						__ConstructorSuccess = true;
						return;
					}
					if (other.__VCL_TMP_Storage__ != null)
					{
						if (other.__VCL_TMP_Storage__.Count.IsAssigned())
						{
							Count = other.__VCL_TMP_Storage__.Count.Get();
						}
					}
					else if ((other.Get_Has_Storage()) || (other.Get_Own_Handle() != 0))
					{
						Count = other.Count;
					}
					InternalData = other.InternalData;
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}
			
			public DualReals(IVclContainer container, string property_name) : base(container, property_name)
			{
				var __ConstructorSuccess = false;
				try
				{
					if (!container.Get_Has_Storage())
					{
						__ConstructorSuccess = true;
						return;
					}
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public DualReals(IVclContainer container) : base(container)
			{
				var __ConstructorSuccess = false;
				try
				{
					if (!container.Get_Has_Storage())
					{
						__ConstructorSuccess = true;
						return;
					}
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public DualReals() : base()
			{
				var __ConstructorSuccess = false;
				try
				{
					// With no container, storage is always created, so Count set before a handle
					// exists is cached rather than lost.
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}
			
			private void m_DisposeTMPStorage()
			{
				// Repeated Dispose calls after the first do nothing here.
				if (m_IsDisposed)
				{
					return;
				}
				if (__VCL_TMP_Storage__ != null)
				{
					if (__VCL_TMP_Storage__ is IDisposable)
					{
						((IDisposable)(__VCL_TMP_Storage__)).Dispose();
					}
				}
			}

			protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					try
					{
						m_DisposeTMPStorage();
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

			#endregion "TDualReals"
		}

		[System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
		[System.ComponentModel.TypeConverter(typeof(VCLComponentConverter))]
		[System.ComponentModel.Description("Performs an Arbitrary IIR filter over the input signal.")]
		[System.ComponentModel.ToolboxItem(true)]
		[System.Drawing.ToolboxBitmap(typeof(Iir))]
		public class Iir : CommonIirFilter
		{
			private DualReals __m_VCL_Taps = null;
			#region "Properties"
			[Browsable(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
			[Description("The IIR filter Coefficients(Taps).")]
			[Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
			public DualReals Taps
			{
				get
				{
					return __m_VCL_Taps;
				}
				set
				{
					// The old Taps child is detached and a new DualReals is built as a copy of the
					// value, so the caller's object is never stored and later changes to it do not
					// reach the filter.
					Remove_VCL_Child(__m_VCL_Taps);
	
					__m_VCL_Taps = new DualReals(this, "Taps", value);
				}
			}

			#endregion "Properties"

			#region Methods
			public override void VCL_DestroyIntStorage()
			{
				// Taps is created in _VCL_InitializeDefaults, so this assumes defaults have
				// already run; a null Taps would throw here.
				__m_VCL_Taps.VCL_DestroyIntStorage();
				base.VCL_DestroyIntStorage();
			}

			public override void MakeVCLInstance([MarshalAs(UnmanagedType.U1)] bool FromAddRange)
			{
				// While a constructor is still running (m_InUpdate above zero) the instance is not
				// rebuilt, which avoids a second initialization midway through construction.
				if (m_InUpdate != 0)
				{
					return;
				}
				_VCL_InitializeDefaults(false, false);
				// After a range add the cached storage is kept; otherwise it is dropped once the
				// native instance exists.
				if (!FromAddRange)
				{
					VCL_DestroyIntStorage();
				}
			}

			protected void _VCL_InitializeDefaults([MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened)
			{
				// The native library has to be loaded before OpenVcl can create the native object.
				TSLIir._LoadVCLLibrary_();
				if (!Opened)
				{
					// The last argument is false only for a runtime object created while
					// m_InUpdate is nonzero; design-mode objects and objects outside construction
					// always pass true.
					OpenVcl("TSLIir", FormInitSection, !(!m_FromDesignMode && m_InUpdate != 0));
				}
				// Any earlier Taps is detached before a fresh empty one is created, so re-running
				// defaults never leaves two Taps children.
				Remove_VCL_Child(__m_VCL_Taps);
				__m_VCL_Taps = new DualReals(this, "Taps");
				// The base class is told the native object is already open, so it does not open a
				// second one.
				base._VCL_InitializeDefaults(FormInitSection, true);
			}

			#endregion "Methods"

			#region Iir
			public Iir(IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened) : base(root, FormInitSection, false)
			{
				var __ConstructorSuccess = false;
				try
				{
					// The counter is raised around initialization so MakeVCLInstance calls made
					// meanwhile return early; it is lowered again only on success, so a throw
					// leaves it raised on an object that is then disposed.
					m_InUpdate = m_InUpdate + 1;
					_VCL_InitializeDefaults(root != null, true);
					m_InUpdate = m_InUpdate - 1;
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public Iir(IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(root, FormInitSection, false)
			{
				var __ConstructorSuccess = false;
				try
				{
					m_InUpdate = m_InUpdate + 1;
					_VCL_InitializeDefaults(root != null, false);
					m_InUpdate = m_InUpdate - 1;
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public Iir([MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(FormInitSection)
			{
				var __ConstructorSuccess = false;
				try
				{
					_VCL_InitializeDefaults(FormInitSection, false);
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public Iir(IContainer container) : base(container)
			{
				var __ConstructorSuccess = false;
				try
				{
					m_InUpdate = m_InUpdate + 1;
					_VCL_InitializeDefaults(container != null, false);
					m_InUpdate = m_InUpdate - 1;
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public Iir(IComponent root) : base(root)
			{
				var __ConstructorSuccess = false;
				try
				{
					m_InUpdate = m_InUpdate + 1;
					_VCL_InitializeDefaults(root != null, false);
					m_InUpdate = m_InUpdate - 1;
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			/// <summary>
			/// aHandle is not used; this constructor passes true for Opened and never calls OpenVcl
			/// itself.
			/// </summary>
			public Iir(int aHandle) : base(100)
			{
				var __ConstructorSuccess = false;
				try
				{
					_VCL_InitializeDefaults(false, true);
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public Iir() : base(100)
			{
				var __ConstructorSuccess = false;
				try
				{
					_VCL_InitializeDefaults(false, false);
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}
			
			private void m_DisposeComponents()
			{
				if (m_IsDisposed)
				{
					return;
				}
				if (__m_VCL_Taps != null)
				{
					((IDisposable)(__m_VCL_Taps)).Dispose();
				}
			}

			protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					try
					{
						m_DisposeComponents();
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

			#endregion "Iir"
		}
		
		[System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
		[System.ComponentModel.TypeConverter(typeof(VCLComponentConverter))]
		[System.ComponentModel.Description("Converts Integer data to Real.")]
		[System.ComponentModel.ToolboxItem(true)]
		[System.Drawing.ToolboxBitmap(typeof(IntToReal))]
		public class IntToReal : VclComponent
		{
			private SinkPin __m_VCL_InputPin = null;
			private SourcePin __m_VCL_OutputPin = null;
			#region "Properties"
			[Browsable(true)]
			[Category("OpenWire")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
			[Description("The Integer input pin of the component.")]
			public SinkPin InputPin
			{
				get
				{
					return __m_VCL_InputPin;
				}
				set
				{
					// A new pin is built from the given value and then registered; the old pin is
					// not unregistered first.
					__m_VCL_InputPin = new SinkPin(this, "InputPin", value);
					Pin.OWPinRegister(InputPin);
				}
			}

			[Browsable(true)]
			[Category("OpenWire")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
			[Description("The output pin of the component.")]
			public SourcePin OutputPin
			{
				get
				{
					return __m_VCL_OutputPin;
				}
				set
				{
					__m_VCL_OutputPin = new SourcePin(this, "OutputPin", value);
					Pin.OWPinRegister(OutputPin);
				}
			}

			#endregion "Properties"

			#region Methods
			public override void _VCL_RegisterPins()
			{
				// Both pins are registered before the base class runs its own pin registration.
				Pin.OWPinRegister(InputPin);
				Pin.OWPinRegister(OutputPin);
				base._VCL_RegisterPins();
			}

			public override void _VCL_UnRegisterPins()
			{
				// Both pins are unregistered before the base class runs its own unregistration.
				Pin.OWPinDeleted(InputPin);
				Pin.OWPinDeleted(OutputPin);
				base._VCL_UnRegisterPins();
			}

			public override void VCL_DestroyIntStorage()
			{
				base.VCL_DestroyIntStorage();
			}

			public override void MakeVCLInstance([MarshalAs(UnmanagedType.U1)] bool FromAddRange)
			{
				if (m_InUpdate != 0)
				{
					return;
				}
				_VCL_InitializeDefaults(false, false);
				if (!FromAddRange)
				{
					VCL_DestroyIntStorage();
				}
			}

			protected void _VCL_InitializeDefaults([MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened)
			{
				TSLIntToReal._LoadVCLLibrary_();
				if (!Opened)
				{
					OpenVcl("TSLIntToReal", FormInitSection, !(!m_FromDesignMode && m_InUpdate != 0));
				}
				// Each pin is registered right after it is created so it is known to OpenWire
				// before the base initialization runs.
				__m_VCL_InputPin = new SinkPin(this, "InputPin");
				Pin.OWPinRegister(InputPin);
				__m_VCL_OutputPin = new SourcePin(this, "OutputPin");
				Pin.OWPinRegister(OutputPin);
				base._VCL_InitializeDefaults(FormInitSection, true);
			}

			#endregion "Methods"

			#region IntToReal
			public IntToReal(IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened) : base(root, FormInitSection, false)
			{
				var __ConstructorSuccess = false;
				try
				{
					m_InUpdate = m_InUpdate + 1;
					_VCL_InitializeDefaults(root != null, true);
					m_InUpdate = m_InUpdate - 1;
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public IntToReal(IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(root, FormInitSection, false)
			{
				var __ConstructorSuccess = false;
				try
				{
					m_InUpdate = m_InUpdate + 1;
					_VCL_InitializeDefaults(root != null, false);
					m_InUpdate = m_InUpdate - 1;
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public IntToReal([MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(FormInitSection)
			{
				var __ConstructorSuccess = false;
				try
				{
					_VCL_InitializeDefaults(FormInitSection, false);
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public IntToReal(IContainer container) : base(container)
			{
				var __ConstructorSuccess = false;
				try
				{
					m_InUpdate = m_InUpdate + 1;
					_VCL_InitializeDefaults(container != null, false);
					m_InUpdate = m_InUpdate - 1;
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public IntToReal(IComponent root) : base(root)
			{
				var __ConstructorSuccess = false;
				try
				{
					m_InUpdate = m_InUpdate + 1;
					_VCL_InitializeDefaults(root != null, false);
					m_InUpdate = m_InUpdate - 1;
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public IntToReal(int aHandle) : base(100)
			{
				var __ConstructorSuccess = false;
				try
				{
					_VCL_InitializeDefaults(false, true);
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}

			public IntToReal() : base(100)
			{
				var __ConstructorSuccess = false;
				try
				{
					_VCL_InitializeDefaults(false, false);
					__ConstructorSuccess = true;
				}
				finally
				{
					if (!__ConstructorSuccess)
					{
						base.Dispose(true);
					}
				}
			}
			
			private void m_DisposeComponents()
			{
				if (m_IsDisposed)
				{
					return;
				}
				// Pins are unregistered before they are disposed, so OpenWire never holds a
				// registration for a disposed pin.
				Pin.OWPinDeleted(InputPin);
				Pin.OWPinDeleted(OutputPin);
				if (__m_VCL_InputPin != null)
				{
					((IDisposable)(__m_VCL_InputPin)).Dispose();
				}
				if (__m_VCL_OutputPin != null)
				{
					((IDisposable)(__m_VCL_OutputPin)).Dispose();
				}
			}

			protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					try
					{
						m_DisposeComponents();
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

			#endregion "IntToReal"
		}
	}
}
