using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
  /// <summary>
  /// Represents a Hax-Xin barcode decoder.
  /// </summary>
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class HaxXinDecoder : HoneywellDecoderWithLengthBase, IHaxXinDecoder
  {
    /// <summary>
    /// Minimum default of 1 for this decoder.
    /// </summary>
    internal const int minimumLengthDefaultValue = 1;
    /// <summary>
    /// Maximum default of 6000, the largest default of the decoders in this folder.
    /// </summary>
    internal const int maximumLengthDefaultValue = 6000;
    
    #region Constructors

    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    /// <param name="memento">
    /// Memento representing the barcode decoder's configuration.
    /// </param>
    public HaxXinDecoder( BarcodeDecoderMemento memento )
      :
      base( memento, 14, "Hax Xin" )
      {}

    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    public HaxXinDecoder()
      :
      this( default( BarcodeDecoderMemento ) )
      {}

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the default minimum barcode length accepted by the decoder.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    /// The minimum length is outside the acceptable range.
    /// </exception>
    [Option( Title = "Minimum Length", DefaultValue = HaxXinDecoder.minimumLengthDefaultValue )]
    public override int? MinimumLength
      {
      get
        {
        // Reads straight from the memento; null means the option has not been set in the saved
        // configuration.
        return this.Memento.MinimumLength;
        }
      set
        {
        // The change is written through Set with the MinimumLength name rather than assigned
        // directly.
        this.Set( this.Memento.MinimumLength, value, newValue => this.Memento.MinimumLength = newValue, nameof( MinimumLength ) );
        }
      }
    
    /// <summary>
    /// Gets or sets the default maximum barcode length accepted by the decoder.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    /// The maximum length is outside the acceptable range.
    /// </exception>
    [Option( Title = "Maximum Length", DefaultValue = HaxXinDecoder.maximumLengthDefaultValue )]
    public override int? MaximumLength
      {
      get
        {
        return this.Memento.MaximumLength;
        }
      set
        {
        // The change is written through Set with the MaximumLength name, into the same memento as
        // the minimum.
        this.Set( this.Memento.MaximumLength, value, newValue => this.Memento.MaximumLength = newValue, nameof( MaximumLength ) );
        }
      }

    #endregion

    #region IBarcodeDecoder Members

    /// <summary>
    /// Explicit interface members forward to the base class so that IBarcodeDecoder callers see the
    /// same state as callers of the class.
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
    
    int IBarcodeDecoder.DecoderId => this.DecoderId;

    string IBarcodeDecoder.Name => this.Name;

    /// <summary>
    /// Replacing the memento swaps the length settings at once.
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
