/*
 * Maps EAN-8 options to memento slots: the two addon modes as ints in Int01 and Int02, and the
 * EAN-13 conversion and check-digit switches in Bool02 and Bool03. The switches start at Bool02,
 * and Bool01 is left untouched by this class. Getters fall back to named defaults on null, and the
 * IBarcodeDecoder members forward to the base class.
 */
using System.Reflection;
using Calcium.UserOptionsModel;
using JetBrains.Annotations;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{

  [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
  public class EanJan8Decoder : CipherLabDecoderBase, IEanJan8Decoder
  {
    #region C# Wrappers
    private const Addon addon2DefaultValue = Addon.IgnoresAddon;
    private const Addon addon5DefaultValue = Addon.IgnoresAddon;
    private const bool convertToEan13DefaultValue = false;
    /// <summary>
    /// The check digit defaults to on; the EAN-13 conversion defaults to off and both addons to
    /// IgnoresAddon.
    /// </summary>
    private const bool transmitCheckDigitDefaultValue = true;

    [Option(Title = "Addon 2", DefaultValue = addon2DefaultValue)]
    public Addon Addon2
    {
      get { return (Addon)(Memento.Int01 ?? (int)addon2DefaultValue); }
      set { Set(Memento.Int01, (int)value, newValue => Memento.Int01 = newValue); }
    }

    [Option(Title = "Addon 5", DefaultValue = addon5DefaultValue)]
    public Addon Addon5
    {
      // A null Int02 reads as IgnoresAddon, whatever Addon2 holds.
      get { return (Addon)(Memento.Int02 ?? (int)addon5DefaultValue); }
      set { Set(Memento.Int02, (int)value, newValue => Memento.Int02 = newValue); }
    }

    [Option(Title = "Convert to EAN13", DefaultValue = convertToEan13DefaultValue)]
    public bool ConvertToEan13
    {
      get { return Memento.Bool02 ?? convertToEan13DefaultValue; }
      set { Set(Memento.Bool02, value, newValue => Memento.Bool02 = newValue); }
    }

    [Option(Title = "Transmit Check Digit", DefaultValue = transmitCheckDigitDefaultValue)]
    public bool TransmitCheckDigit
    {
      get { return Memento.Bool03 ?? transmitCheckDigitDefaultValue; }
      set { Set(Memento.Bool03, value, newValue => Memento.Bool03 = newValue); }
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
    /// Assigning a memento swaps the record that all four option getters read from.
    /// </summary>
    BarcodeDecoderMemento IBarcodeDecoder.Memento
    {
      get { return Memento; }
      set { Memento = value; }
    }
    #endregion

    #region Constructors
    public EanJan8Decoder() : this(null) { }
    /// <summary>
    /// Passes id 77 and the name "EanJan8" to the base, along with the memento, which may be null.
    /// </summary>
    public EanJan8Decoder([CanBeNull] BarcodeDecoderMemento momento) : base(momento, 77, "EanJan8") { }
    #endregion
  }
}
