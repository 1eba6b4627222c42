/*
 * Presents a BarcodeDecoderMemento as Interleaved-25 decoder settings. EnableChecksum and
 * SendChecksum map onto Bool01 and Bool02. Code39Decoder keeps properties with the same names in
 * Bool03 and Bool05, so a memento's slots are read differently depending on which class wraps it.
 * Interface members forward to the base.
 */
namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
  using Calcium;
  using Lanrabex.DeviceSupport.BarcodeModel;

  [System.Reflection.Obfuscation(
  Exclude = true,
  Feature = "renaming",
  ApplyToMembers = true)]
  public class Interleaved25Decoder : DatalogicDecoderWithLengthBase, IInterleaved25Decoder
  {
    /// <summary>
    /// Passes the memento, the fixed number 22 and the name "Interleaved-25" to the base
    /// constructor; the parameterless constructor chains here with null.
    /// </summary>
    public Interleaved25Decoder(BarcodeDecoderMemento memento) : base(memento, 22, "Interleaved-25") { }
    public Interleaved25Decoder() : this(null) { }

    public bool? EnableChecksum
    {
      get
      {
        return Memento.Bool01;
      }
      set
      {
        // Set receives the current Bool01 value, the new value, the writing callback and the
        // property name; the slot is only assigned inside that callback.
        Set(Memento.Bool01, value, newValue =>
        {
          Memento.Bool01 = newValue;
        }, nameof(EnableChecksum));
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
