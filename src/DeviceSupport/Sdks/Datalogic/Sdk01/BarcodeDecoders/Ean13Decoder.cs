/*
 * Presents a BarcodeDecoderMemento as Ean-13 decoder settings. It derives from
 * DatalogicDecoderBase rather than DatalogicDecoderWithLengthBase, which the Code-128 and Code-39
 * classes use. Its three nullable flags map onto Bool01 to Bool03, and the interface members
 * forward to the base over the same memento.
 */
namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
  using Calcium;
  using Lanrabex.DeviceSupport.BarcodeModel;

  [System.Reflection.Obfuscation(
  Exclude = true,
  Feature = "renaming",
  ApplyToMembers = true)]
  public class Ean13Decoder : DatalogicDecoderBase, IEan13Decoder
  {
    /// <summary>
    /// Passes the memento, the fixed number 10 and the name "Ean-13" to the base constructor; the
    /// parameterless constructor chains here with a null memento.
    /// </summary>
    public Ean13Decoder(BarcodeDecoderMemento memento) : base(memento, 10, "Ean-13") { }
    public Ean13Decoder() : this(null) { }

    public bool? ConvertToIsbn
    {
      get
      {
        return Memento.Bool01;
      }
      set
      {
        Set(Memento.Bool01, value, newValue =>
        {
          Memento.Bool01 = newValue;
        }, nameof(ConvertToIsbn));
      }
    }

    public bool? ConvertToIssn
    {
      get
      {
        return Memento.Bool02;
      }
      set
      {
        Set(Memento.Bool02, value, newValue =>
        {
          Memento.Bool02 = newValue;
        }, nameof(ConvertToIssn));
      }
    }

    /// <summary>
    /// SendChecksum sits in Bool03 here but in Bool02 for Ean8Decoder and in Bool05 for
    /// Code39Decoder, so slot positions do not carry over between decoder classes.
    /// </summary>
    public bool? SendChecksum
    {
      get
      {
        return Memento.Bool03;
      }
      set
      {
        Set(Memento.Bool03, value, newValue =>
        {
          Memento.Bool03 = newValue;
        }, nameof(SendChecksum));
      }
    }

    #region IBarcodeDecoder members

    bool IBarcodeDecoder.Enabled
    {
      get
      {
        return base.Enabled;
      }
      set
      {
        base.Enabled = value;
      }
    }
    int IBarcodeDecoder.DeviceSdkId
    {
      get
      {
        return base.DeviceSdkId;
      }
      set
      {
        base.DeviceSdkId = value;
      }
    }
    int IBarcodeDecoder.DecoderId
    {
      get
      {
        return base.DecoderId;
      }
    }
    string IBarcodeDecoder.Name
    {
      get
      {
        return base.Name;
      }
    }
    BarcodeDecoderMemento IBarcodeDecoder.Memento
    {
      get
      {
        return base.Memento;
      }
      set
      {
        base.Memento = value;
      }
    }

    #endregion

  }
}
