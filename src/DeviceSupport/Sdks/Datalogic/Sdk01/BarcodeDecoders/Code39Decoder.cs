/*
 * Presents a BarcodeDecoderMemento as Code-39 decoder settings. Six nullable flags map in order
 * onto Bool01 to Bool06, and TriopticUserId maps onto String01. The meaning of each generic slot
 * is fixed by this class alone: Code128Decoder reads the same Bool01 as GS1128. Interface members
 * forward to the base class over the same memento.
 */
namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
  using Calcium;
  using Lanrabex.DeviceSupport.BarcodeModel;

  [System.Reflection.Obfuscation(
  Exclude = true,
  Feature = "renaming",
  ApplyToMembers = true)]
  public class Code39Decoder : DatalogicDecoderWithLengthBase, ICode39Decoder
  {
    /// <summary>
    /// Passes the memento, the fixed number 5 and the name "Code-39" to the base constructor; the
    /// parameterless constructor chains here with a null memento.
    /// </summary>
    public Code39Decoder(BarcodeDecoderMemento memento) : base(memento, 5, "Code-39") { }
    public Code39Decoder() : this(null) { }

    /// <summary>
    /// Typed as bool?, so besides true and false a null can be stored in Bool01 and read back
    /// unchanged.
    /// </summary>
    public bool? Code32
    {
      get
      {
        return Memento.Bool01;
      }
      set
      {
        // Set gets the current slot value, the new value, a callback that performs the write and
        // the property name; the memento only changes inside that callback, and every property
        // below follows the same pattern with its own slot.
        Set(Memento.Bool01, value, newValue =>
        {
          Memento.Bool01 = newValue;
        }, nameof(Code32));
      }
    }

    /// <summary>
    /// This is a nullable flag kept in Bool02; the only string-valued setting in this class is
    /// TriopticUserId, held in String01.
    /// </summary>
    public bool? Code32UserId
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
        }, nameof(Code32UserId));
      }
    }

    public bool? EnableChecksum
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
        }, nameof(EnableChecksum));
      }
    }

    public bool? FullAscii
    {
      get
      {
        return Memento.Bool04;
      }
      set
      {
        Set(Memento.Bool04, value, newValue =>
        {
          Memento.Bool04 = newValue;
        }, nameof(FullAscii));
      }
    }

    public bool? SendChecksum
    {
      get
      {
        return Memento.Bool05;
      }
      set
      {
        Set(Memento.Bool05, value, newValue =>
        {
          Memento.Bool05 = newValue;
        }, nameof(SendChecksum));
      }
    }

    public bool? Trioptic
    {
      get
      {
        return Memento.Bool06;
      }
      set
      {
        Set(Memento.Bool06, value, newValue =>
        {
          Memento.Bool06 = newValue;
        }, nameof(Trioptic));
      }
    }

    public string TriopticUserId
    {
      get
      {
        return Memento.String01;
      }
      set
      {
        Set(Memento.String01, value, newValue =>
        {
          Memento.String01 = newValue;
        }, nameof(TriopticUserId));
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
