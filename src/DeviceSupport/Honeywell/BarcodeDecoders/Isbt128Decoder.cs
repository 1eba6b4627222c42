using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
  /// <summary>
  /// Represents an Isbt 128 barcode decoder.
  /// </summary>
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class Isbt128Decoder : HoneywellDecoderBase, IIsbt128Decoder
  {
    #region Constructors

    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    /// <param name="memento">
    /// Memento representing the barcode decoder's configuration.
    /// </param>
    public Isbt128Decoder( BarcodeDecoderMemento memento )
      :
      base( memento, 17, "ISBT-128" )
      {}

    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    public Isbt128Decoder()
      :
      this( default( BarcodeDecoderMemento ) )
      {}

    #endregion

    #region IBarcodeDecoder Members

    /// <summary>
    /// This decoder has no options of its own, so the interface members only forward the base
    /// state.
    /// </summary>
    bool IBarcodeDecoder.Enabled
      {
      get
        {
        return this.Enabled;
        }
      set
        {
        this.Enabled = value;
        }
      }
    
    int IBarcodeDecoder.DeviceSdkId
      {
      get
        {
        return this.DeviceSdkId;
        }
      set
        {
        this.DeviceSdkId = value;
        }
      }
    
    /// <summary>
    /// The id is 17, fixed by the constructor, and read-only through the interface.
    /// </summary>
    int IBarcodeDecoder.DecoderId => this.DecoderId;

    string IBarcodeDecoder.Name => this.Name;

    /// <summary>
    /// The memento is still held so that enabled state and other base settings persist with the
    /// configuration.
    /// </summary>
    BarcodeDecoderMemento IBarcodeDecoder.Memento
      {
      get
        {
        return this.Memento;
        }
      set
        {
        this.Memento = value;
        }
      }

    #endregion
    }
  }
