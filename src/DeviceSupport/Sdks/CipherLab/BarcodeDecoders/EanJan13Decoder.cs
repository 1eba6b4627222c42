/*
 * Maps EAN-13 options to memento slots. The two addon modes and the Bookland ISBN format are
 * stored as ints in Int01 to Int03, and the ISBN, ISSN and check-digit switches in Bool01 to
 * Bool03. Each getter reads the current memento and substitutes its named default when a slot is
 * null. The IBarcodeDecoder members forward to the base class.
 */
using System.Reflection;
using Calcium.UserOptionsModel;
using JetBrains.Annotations;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{

  // CTIXBWSDK.COD_UPCEAN = 80L
  [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
  public class EanJan13Decoder : CipherLabDecoderBase, IEanJan13Decoder
  {
    #region C# Wrappers
    private const Addon addon2DefaultValue = Addon.IgnoresAddon;
    private const Addon addon5DefaultValue = Addon.IgnoresAddon;
    private const IsbnFormat booklandIsbnFormatDefaultValue = IsbnFormat.Isbn10;
    private const bool convertToIsbnDefaultValue = false;
    private const bool convertToIssnDefaultValue = false;
    /// <summary>
    /// Only the check-digit switch defaults to on; both conversions default to off, and both addons
    /// default to IgnoresAddon.
    /// </summary>
    private const bool transmitCheckDigitDefaultValue = true;

    [Option(Title = "Addon 2", DefaultValue = addon2DefaultValue)]
    public Addon Addon2
    {
      // The enum round-trips through an int: the setter casts it to int for storage and the getter
      // casts it back.
      get { return (Addon)(Memento.Int01 ?? (int)addon2DefaultValue); }
      set { Set(Memento.Int01, (int)value, newValue => Memento.Int01 = newValue); }
    }

    [Option(Title = "Addon 5", DefaultValue = addon5DefaultValue)]
    public Addon Addon5
    {
      get { return (Addon)(Memento.Int02 ?? (int)addon5DefaultValue); }
      set { Set(Memento.Int02, (int)value, newValue => Memento.Int02 = newValue); }
    }

    [Option(Title = "Bookland ISBN Format", DefaultValue = booklandIsbnFormatDefaultValue)]
    public IsbnFormat BooklandISBNFormat
    {
      // A null Int03 reads as IsbnFormat.Isbn10.
      get { return (IsbnFormat)(Memento.Int03 ?? (int)booklandIsbnFormatDefaultValue); }
      set { Set(Memento.Int03, (int)value, newValue => Memento.Int03 = newValue); }
    }

    [Option(Title = "Convert to ISBN", DefaultValue = convertToIsbnDefaultValue)]
    public bool ConvertToISBN
    {
      get { return Memento.Bool01 ?? convertToIsbnDefaultValue; }
      set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue); }
    }

    [Option(Title = "Convert to ISSN", DefaultValue = convertToIssnDefaultValue)]
    public bool ConvertToISSN
    {
      // The ISBN and ISSN switches are stored separately, and neither setter checks them against
      // each other.
      get { return Memento.Bool02 ?? convertToIssnDefaultValue; }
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

    BarcodeDecoderMemento IBarcodeDecoder.Memento
    {
      get { return Memento; }
      set { Memento = value; }
    }
    #endregion

    #region Constructors
    public EanJan13Decoder() : this(null) { }
    /// <summary>
    /// Supplies id 80 and the name "EanJan13" to the base; the parameterless constructor passes a
    /// null memento.
    /// </summary>
    public EanJan13Decoder([CanBeNull] BarcodeDecoderMemento momento) : base(momento, 80, "EanJan13") { }
    #endregion
  }
}
