/*
 * Holds the composite-symbology options: four switches in the memento's Bool01 to Bool04 slots and
 * a UPC mode in Int01. Each getter falls back to its named default when its slot is null. The
 * IBarcodeDecoder members forward to the base class.
 */
using System.Reflection;
using Calcium.UserOptionsModel;
using JetBrains.Annotations;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
  // CTIXBWSDK.COD_COMPOSITE = 21L

  [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
  public class CompositeDecoder : CipherLabDecoderBase, ICompositeDecoder
  {
    #region C# Wrappers
    private const bool cDefaultValue = true;
    private const bool abDefaultValue = false;
    private const bool tlc39EnabledDefaultValue = false;
    /// <summary>
    /// The mode is stored as its int value in Int01 and cast back on read, so a null slot reads as
    /// UpcAlwaysLinked.
    /// </summary>
    private const UpcCompositeMode modeDefaultValue = UpcCompositeMode.UpcAlwaysLinked;
    private const bool emulationModeEnabledDefaultValue = false;

    [Option(Title = "CC-C", DefaultValue = cDefaultValue)]
    public bool EnableCc_C
    {
      // CC-C is the only switch here that defaults to on; CC-AB, TLC-39 and emulation mode default
      // to off.
      get { return Memento.Bool01 ?? cDefaultValue; }
      set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue); }
    }

    [Option(Title = "CC-AB", DefaultValue = abDefaultValue)]
    public bool EnableCc_AB
    {
      get { return Memento.Bool02 ?? abDefaultValue; }
      set { Set(Memento.Bool02, value, newValue => Memento.Bool02 = newValue); }
    }

    [Option(Title = "TLC-39", DefaultValue = tlc39EnabledDefaultValue)]
    public bool EnableTlc39
    {
      get { return Memento.Bool03 ?? tlc39EnabledDefaultValue; }
      set { Set(Memento.Bool03, value, newValue => Memento.Bool03 = newValue); }
    }

    [Option(Title = "UPC Mode", DefaultValue = modeDefaultValue)]
    public UpcCompositeMode EnableUpcMode
    {
      get { return (UpcCompositeMode) (Memento.Int01 ?? (int) modeDefaultValue); }
      // The enum is converted to int before Set so it can live in the memento's nullable int slot.
      set { Set(Memento.Int01, (int) value, newValue => Memento.Int01 = newValue); }
    }

    [Option(Title = "Emulation Mode", DefaultValue = emulationModeEnabledDefaultValue)]
    public bool EnableEmulationMode
    {
      get { return Memento.Bool04 ?? emulationModeEnabledDefaultValue; }
      set { Set(Memento.Bool04, value, newValue => Memento.Bool04 = newValue); }
    }
    #endregion

    #region IBarcodeDecoder
    bool IBarcodeDecoder.Enabled
    {
      get { return Enabled; }
      set { Enabled = value; }
    }

    int IBarcodeDecoder.DeviceSdkId
    {
      get { return DeviceSdkId; }
      set { DeviceSdkId = value; }
    }

    int IBarcodeDecoder.DecoderId { get { return DecoderId; } }

    string IBarcodeDecoder.Name { get { return Name; } }

    /// <summary>
    /// Assigning a memento here swaps the record that every option getter reads. All five options
    /// then show the new record's values, or their defaults where its slots are null.
    /// </summary>
    BarcodeDecoderMemento IBarcodeDecoder.Memento
    {
      get { return Memento; }
      set { Memento = value; }
    }
    #endregion

    #region Constructors
    public CompositeDecoder() : this(null) { }
    /// <summary>
    /// Chains the memento, id 21 and the name "Composite" to the base; the parameterless
    /// constructor passes null.
    /// </summary>
    public CompositeDecoder([CanBeNull] BarcodeDecoderMemento momento) : base(momento, 21, "Composite") { }
    #endregion
  }
}
