/*
 * Presents a BarcodeDecoderMemento as Ean-8 decoder settings and derives from
 * DatalogicDecoderBase. ConvertToEan13 and SendChecksum map onto Bool01 and Bool02. The explicit
 * IBarcodeDecoder members forward to the base over the same memento.
 */
namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
  using Calcium;
  using Lanrabex.DeviceSupport.BarcodeModel;

  [System.Reflection.Obfuscation(
  Exclude = true,
  Feature = "renaming",
  ApplyToMembers = true)]
  public class Ean8Decoder : DatalogicDecoderBase, IEan8Decoder
  {
    /// <summary>
    /// Passes the memento, the fixed number 15 and the name "Ean-8" to the base constructor; the
    /// parameterless constructor chains here with a null memento.
    /// </summary>
    public Ean8Decoder(BarcodeDecoderMemento memento) : base(memento, 15, "Ean-8") { }
    public Ean8Decoder() : this(null) { }

    public bool? ConvertToEan13
    {
      get
      {
        return Memento.Bool01;
      }
      set
      {
        // Bool01 is written only through the callback handed to Set, which also receives the old
        // value, the new value and the property name.
        Set(Memento.Bool01, value, newValue =>
        {
          Memento.Bool01 = newValue;
        }, nameof(ConvertToEan13));
      }
    }

    public bool? SendChecksum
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
