using Calcium.UserOptionsModel;
using Java.Interop;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
  /// <summary>
  /// Represents a datamatrix barcode decoder.
  /// </summary>
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class DatamatrixDecoder : HoneywellDecoderWithLengthBase, IDatamatrixDecoder
  {
    /// <summary>
    /// Default shown for Minimum Length through the Option attribute; the getter returns the
    /// memento value, which can be null, and does not substitute this constant.
    /// </summary>
    internal const int minimumLengthDefaultValue = 1;
    /// <summary>
    /// Default shown for Maximum Length; it must stay at or above the minimum default of 1 so the
    /// default pair forms a usable range.
    /// </summary>
    internal const int maximumLengthDefaultValue = 3116;
    
    #region Constructors

    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    /// <param name="memento">
    /// Memento representing the barcode decoder's configuration.
    /// </param>
    public DatamatrixDecoder( BarcodeDecoderMemento memento )
      :
      base( memento, 10, "Datamatrix" )
    {}

    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    public DatamatrixDecoder()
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
    [Option( Title = "Minimum Length", DefaultValue = DatamatrixDecoder.minimumLengthDefaultValue )]
    public override int? MinimumLength
    {
      get
        {
        // Reads straight from the memento, so a null here means the option has not been set in the
        // saved configuration.
        return this.Memento.MinimumLength;
        }
      set
        {
        // The change goes through Set rather than writing the memento directly, so that it passes
        // through the base class under the MinimumLength name.
        this.Set( this.Memento.MinimumLength, value, newVlue => this.Memento.MinimumLength = newVlue, nameof( MinimumLength ) );
        }
    }
    
    /// <summary>
    /// Gets or sets the default maximum barcode length accepted by the decoder.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    /// The maximum length is outside the acceptable range.
    /// </exception>
    [Option( Title = "Maximum Length", DefaultValue = DatamatrixDecoder.maximumLengthDefaultValue )]
    public override int? MaximumLength
    {
      get
        {
        return this.Memento.MaximumLength;
        }
      set
        {
        // The change goes through Set with the MaximumLength name, like the minimum, so both
        // bounds are stored in the same memento the decoder was built with.
        this.Set( this.Memento.MaximumLength, value, newValue => this.Memento.MaximumLength = newValue, nameof( MaximumLength ) );
        }
    }

    #endregion

    #region IBarcodeDecoder Members

    /// <summary>
    /// Explicit interface members forward to the base class so that callers holding IBarcodeDecoder
    /// see the same state as callers of the class.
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
    /// Replacing the memento swaps the whole configuration, and every option getter reads from the
    /// new one afterwards.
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
