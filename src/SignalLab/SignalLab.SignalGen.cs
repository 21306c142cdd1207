/*
 * Exposes a native signal generator as a designable component whose settings live in one of two
 * places. While no native handle exists, or while a buffer is present, property writes land in a
 * private buffer; otherwise they go straight to the native object through the TSLSignalGen calls.
 * VCL_PopulateStorage copies native values into that buffer, and VCL_PopulateFromStorage replays
 * every assigned buffered value onto the native object. _VCL_InitializeDefaults is reached from
 * each constructor and from MakeVCLInstance; it opens the native object and creates and registers
 * FrequencyPin, which Destroying later unregisters and disposes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using Ixvotix.SignalLab.Native;
using Ixvotix.SignalLab;
using OpenWire;

namespace Ixvotix.SignalLab
{
	[Description("Generates Tone(Sine Wave), Triangle, Rectangle, Ramp or DC signal.")]
	[ToolboxItem(true),ToolboxBitmap(typeof(SignalGen))]
[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLComponentConverter))]
[System.ComponentModel.DesignerAttribute(typeof(Ixvotix.Design.SignalLab.LocalComponentDesigner))]
public class SignalGen : Ixvotix.SignalLab.CommonRealGen
{

  /// <summary>
  /// Replaced on every initialization and on every FrequencyPin assignment; unregistration and
  /// disposal act on whichever instance is current.
  /// </summary>
  private OpenWire.Proxy.StatePin __m_VCL_FrequencyPin;
  /// <summary>
  /// Non-null means property reads and writes use this buffer instead of the native object; null
  /// means they use the handle or fall back to defaults.
  /// </summary>
  private T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

  /// <summary>
  /// True only while property values are being held in the buffer rather than natively.
  /// </summary>
  public override bool Get_Has_Storage()
  {
    return ( __VCL_TMP_Storage__ != null );
  }

  public override void VCL_PopulateStorage( bool InvalidateHandle )
  {
    // An existing buffer is left untouched, so values buffered earlier are not overwritten by
    // native ones; the base call still runs either way.
    if( __VCL_TMP_Storage__ == null )
    {
      T_VCL_TMP_STORAGE__ local_storage = new T_VCL_TMP_STORAGE__();
      // Without a handle there is nothing to copy, so the buffer starts with every slot
      // unassigned.
      if( Get_Own_Handle() != 0 )
      {

        // These getters still read from the native object because the field is assigned only after
        // copying; assigning it first would make each getter read the empty new buffer.
        local_storage.SignalType.Set( SignalType );
        local_storage.Phase.Set( Phase );
        local_storage.Amplitude.Set( Amplitude );
        local_storage.Frequency.Set( Frequency );
        local_storage.Offset.Set( Offset );
        local_storage.Asymmetry.Set( Asymmetry );
      }
      __VCL_TMP_Storage__ = local_storage;
    }
    base.VCL_PopulateStorage( InvalidateHandle );
  }

  public override void VCL_PopulateFromStorage()
  {
    // Needs both a live handle to write to and a buffer to read from; otherwise only the base
    // class runs.
    if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
    {
      T_VCL_TMP_STORAGE__ local_storage = __VCL_TMP_Storage__;
      // Clearing the field before replaying is what routes the setters below to the native object;
      // with it still set, they would just write back into the buffer.
      __VCL_TMP_Storage__ = null;

      // Only slots that were actually set are applied, so native values of untouched properties
      // are kept; SignalType is replayed first, ahead of the numeric settings.
      if( local_storage.SignalType.IsAssigned() )
        SignalType = local_storage.SignalType.Get();

      if( local_storage.Phase.IsAssigned() )
        Phase = local_storage.Phase.Get();

      if( local_storage.Amplitude.IsAssigned() )
        Amplitude = local_storage.Amplitude.Get();

      if( local_storage.Frequency.IsAssigned() )
        Frequency = local_storage.Frequency.Get();

      if( local_storage.Offset.IsAssigned() )
        Offset = local_storage.Offset.Get();

      if( local_storage.Asymmetry.IsAssigned() )
        Asymmetry = local_storage.Asymmetry.Get();
    }
    base.VCL_PopulateFromStorage();
  }

// Properties

  [Description("The frequency input pin of the generator.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Category("OpenWire")]
  [Browsable(true)]
  public OpenWire.Proxy.StatePin FrequencyPin
  {
    get { return __m_VCL_FrequencyPin; }
    set
    {
      // The given pin is not stored as is: it is wrapped in a new proxy owned by this component
      // under the name FrequencyPin, and that proxy is registered.
      __m_VCL_FrequencyPin = new OpenWire.Proxy.StatePin( this, "FrequencyPin", value );
      OpenWire.Proxy.Pin.OWPinRegister( FrequencyPin );
    }
  }

  [Description( "The signal type - DC, Tone, Triangle, ChainSaw, Square or Jaehne." )]
  [Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [DefaultValue( SignalType.DC )]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public SignalType SignalType
  {
    get
    {
      // Reads prefer the buffer, then the native object; with neither, the property reads as DC.
      if( __VCL_TMP_Storage__ != null )
        return __VCL_TMP_Storage__.SignalType.Get();

      else
        if( Get_Own_Handle() != 0 )
          return (SignalType)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "SignalType" );

        return SignalType.DC;
    }
    set
    {
      // With no handle, the first write creates a buffer so the value survives until a native
      // object exists. If a buffer exists while a handle is live, the write is buffered too and
      // reaches the native object only through VCL_PopulateFromStorage.
      if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
        __VCL_TMP_Storage__ = new T_VCL_TMP_STORAGE__();

      if( __VCL_TMP_Storage__ != null )
        __VCL_TMP_Storage__.SignalType.Set( value );

      else {
        // The enum travels as its integer value through the by-name property accessor, matching
        // the cast used by the getter.
        Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "SignalType", (int)value );
      }
    }
  }

  [Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Description( "The initial Phase of the generated periodic signal." )]
  [Browsable(true)]
  public double Phase
  {
    get
    {
      // Same lookup order as SignalType, but the numeric properties use dedicated TSLSignalGen
      // accessors and read as 0 when there is neither a buffer nor a handle.
      if( __VCL_TMP_Storage__ != null )
        return __VCL_TMP_Storage__.Phase.Get();

      else
        if( Get_Own_Handle() != 0 )
          return TSLSignalGen.GetPhase( Get_Own_Handle() );

        return 0;
    }
    set
    {
      if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
        __VCL_TMP_Storage__ = new T_VCL_TMP_STORAGE__();

      if( __VCL_TMP_Storage__ != null )
        __VCL_TMP_Storage__.Phase.Set( value );

      else {
        TSLSignalGen.SetPhase( Get_Own_Handle(), value );
      }
    }
  }

  [Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [Description( "The Amplitude of the generated signal." )]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Browsable(true)]
  public double Amplitude
  {
    get
    {
      if( __VCL_TMP_Storage__ != null )
        return __VCL_TMP_Storage__.Amplitude.Get();

      else
        if( Get_Own_Handle() != 0 )
          return TSLSignalGen.GetAmplitude( Get_Own_Handle() );

        return 0;
    }
    set
    {
      if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
        __VCL_TMP_Storage__ = new T_VCL_TMP_STORAGE__();

      if( __VCL_TMP_Storage__ != null )
        __VCL_TMP_Storage__.Amplitude.Set( value );

      else {
        TSLSignalGen.SetAmplitude( Get_Own_Handle(), value );
      }
    }
  }

  [Description( "The Frequency of the generated periodic signal." )]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
  public double Frequency
  {
    get
    {
      if( __VCL_TMP_Storage__ != null )
        return __VCL_TMP_Storage__.Frequency.Get();

      else
        if( Get_Own_Handle() != 0 )
          return TSLSignalGen.GetFrequency( Get_Own_Handle() );

        return 0;
    }
    set
    {
      // Example: setting Frequency to 1000 before any handle exists creates the buffer and stores
      // 1000 there. Frequency then reads back 1000 from the buffer, and the native generator
      // receives it only when VCL_PopulateFromStorage runs with a handle.
      if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
        __VCL_TMP_Storage__ = new T_VCL_TMP_STORAGE__();

      if( __VCL_TMP_Storage__ != null )
        __VCL_TMP_Storage__.Frequency.Set( value );

      else {
        TSLSignalGen.SetFrequency( Get_Own_Handle(), value );
      }
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [Browsable(true)]
  [Description( "The DC offset of the generated periodic signal." )]
  public double Offset
  {
    get
    {
      if( __VCL_TMP_Storage__ != null )
        return __VCL_TMP_Storage__.Offset.Get();

      else
        if( Get_Own_Handle() != 0 )
          return TSLSignalGen.GetOffset( Get_Own_Handle() );

        return 0;
    }
    set
    {
      if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
        __VCL_TMP_Storage__ = new T_VCL_TMP_STORAGE__();

      if( __VCL_TMP_Storage__ != null )
        __VCL_TMP_Storage__.Offset.Set( value );

      else {
        TSLSignalGen.SetOffset( Get_Own_Handle(), value );
      }
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Browsable(true)]
  [Editor(typeof(Ixvotix.Design.SignalLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [Description( "The Amplitude of generated triangle signal." )]
  public double Asymmetry
  {
    get
    {
      if( __VCL_TMP_Storage__ != null )
        return __VCL_TMP_Storage__.Asymmetry.Get();

      else
        if( Get_Own_Handle() != 0 )
          return TSLSignalGen.GetAsymmetry( Get_Own_Handle() );

        return 0;
    }
    set
    {
      if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
        __VCL_TMP_Storage__ = new T_VCL_TMP_STORAGE__();

      if( __VCL_TMP_Storage__ != null )
        __VCL_TMP_Storage__.Asymmetry.Set( value );

      else {
        TSLSignalGen.SetAsymmetry( Get_Own_Handle(), value );
      }
    }
  }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description( "Returns the current phase of the signal generator" )]
  public double CurrentPhase
  {
    // Unlike the other properties, this read bypasses the buffer and always asks the native object
    // for its running phase, with no handle check.
    get { return TSLSignalGen.GetIntPhase( Get_Own_Handle() ); }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Browsable(false)]
  public override Vcl.VclBinaryData InternalData
  {
    get { return fBinaryData; }
    set
    {
      fBinaryData = value;
      // The owner is set only for a non-null value; assigning null just clears the field.
      if( fBinaryData != null )
        fBinaryData.SetOwner( this );
    }
  }

// VCLItemRoot
	public override void _VCL_RegisterPins()
	{
		// This class's pin is registered before the base registers its own pins; the unregister
		// override mirrors this order.
		OpenWire.Proxy.Pin.OWPinRegister( FrequencyPin );
		base._VCL_RegisterPins();
	}
	
	public override void _VCL_UnRegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinDeleted( FrequencyPin );
		base._VCL_UnRegisterPins();
	}

  public override void VCL_DestroyIntStorage()
  {
    // Buffered values are discarded without being applied, so any setting not yet replayed by
    // VCL_PopulateFromStorage does not reach the native object.
    if( __VCL_TMP_Storage__ != null ) {
      __VCL_TMP_Storage__ = null;
    }

    base.VCL_DestroyIntStorage();
  }

  public override void MakeVCLInstance( bool FromAddRange ) {
    // Skipped while m_InUpdate is non-zero, as it is inside the constructors that raise it.
    // Otherwise the native object is opened and, unless called from an add-range path, the buffer
    // is dropped.
    if( m_InUpdate == 0 ) {
      _VCL_InitializeDefaults( false, false );  
      if( !FromAddRange )                       
        VCL_DestroyIntStorage();
    }
  }

  /// <summary>
  /// Passing Opened as true skips OpenVcl. The last OpenVcl argument reduces to m_FromDesignMode ||
  /// m_InUpdate == 0. For example, a constructor that has raised m_InUpdate to 1 outside design
  /// mode passes false, and a call with m_InUpdate at 0 passes true.
  /// </summary>
  protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened ) {
    TSLSignalGen._LoadVCLLibrary_();
    if( !Opened )
      OpenVcl( "TSLSignalGen", FormInitSection, !( !m_FromDesignMode && ( m_InUpdate != 0 ) ) );

    // The pin is created afresh on each call, replacing any earlier proxy, and registered before
    // the base initialization, which always receives Opened as true.
    __m_VCL_FrequencyPin = new OpenWire.Proxy.StatePin( this, "FrequencyPin" );
    OpenWire.Proxy.Pin.OWPinRegister( FrequencyPin );
    base._VCL_InitializeDefaults( FormInitSection, true );
  }
  
  /// <summary>
  /// Holds one slot per buffered property; each slot records whether it was assigned, which decides
  /// what VCL_PopulateFromStorage replays.
  /// </summary>
  private class T_VCL_TMP_STORAGE__ {
    public Vcl.VclTmpStorage<SignalType> SignalType;
    public Vcl.VclTmpStorage<double> Phase;
    public Vcl.VclTmpStorage<double> Amplitude;
    public Vcl.VclTmpStorage<double> Frequency;
    public Vcl.VclTmpStorage<double> Offset;
    public Vcl.VclTmpStorage<double> Asymmetry;
  }
  
  /// <summary>
  /// Raises m_InUpdate during initialization and passes Opened as true, so OpenVcl is not called
  /// here. If initialization throws, the base is disposed and the exception rethrown, so the
  /// constructor never returns a half-built instance.
  /// </summary>
  public SignalGen( System.ComponentModel.IComponent root, bool FormInitSection, bool reserved ) : base( root, FormInitSection, false )
  {
		try {
			m_InUpdate++;
      _VCL_InitializeDefaults( ( root != null ), true );
			m_InUpdate--;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
  }

  /// <summary>
  /// Same guard, but Opened is false, so the native object is opened; outside design mode, with
  /// m_InUpdate at 1, OpenVcl gets false as its last argument.
  /// </summary>
  public SignalGen( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
  {
		try {
			m_InUpdate++;
      _VCL_InitializeDefaults( ( root != null ), false );
			m_InUpdate--;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
  }

  /// <summary>
  /// Does not raise m_InUpdate, and takes FormInitSection directly instead of deriving it from a
  /// root or container.
  /// </summary>
  public SignalGen( bool FormInitSection ) : base( FormInitSection )
  {
		try {
      _VCL_InitializeDefaults( FormInitSection, false );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
  }

  /// <summary>
  /// A non-null container is treated as the form-init case.
  /// </summary>
  public SignalGen( System.ComponentModel.IContainer container ) : base( container )
  {
		try {
			m_InUpdate++;
      _VCL_InitializeDefaults( ( container != null ), false );
			m_InUpdate--;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
  }

  public SignalGen( System.ComponentModel.IComponent root ) : base( root )
  {
		try {
			m_InUpdate++;
      _VCL_InitializeDefaults( ( root != null ), false );
			m_InUpdate--;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
  }

  /// <summary>
  /// Passes Opened as true, so OpenVcl is skipped, and leaves m_InUpdate unchanged.
  /// </summary>
  public SignalGen( int Unused ) : base( 100 )
  {
    try {
      _VCL_InitializeDefaults( false, true );  
    }
    catch {
      base.Dispose( true );
      throw;
    }
  }

  /// <summary>
  /// Opens the native object with FormInitSection false and no m_InUpdate change.
  /// </summary>
  public SignalGen() : base( 100 )
  {
    try {
      _VCL_InitializeDefaults( false, false );
    }
    catch {
      base.Dispose( true );
      throw;
    }
  }

	private void Destroying()
	{
		// Does nothing once m_IsDisposed is set.
		if( !m_IsDisposed )
		{
		  OpenWire.Proxy.Pin.OWPinDeleted( FrequencyPin );
		  // The pin is disposed only if its proxy type implements IDisposable.
		  IDisposable disposablePin = __m_VCL_FrequencyPin as IDisposable;
		  if( disposablePin != null )
		    disposablePin.Dispose();
		}
	}

  protected override void Dispose( bool Disposing ) {
    // When Disposing is false, the pin is left alone and only the base runs.
    if( !Disposing ) {
      base.Dispose( Disposing );
      return;
    }

		// The finally block makes base disposal run even if pin cleanup throws.
		try {
      Destroying();
    }
		finally {
		  base.Dispose( Disposing );
		}
  }
}

}
