using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
  /// <summary>
  /// Represents an Interleaved 2 of 5 barcode decoder.
  /// </summary>
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class Interleaved25Decoder : HoneywellDecoderWithLengthBase, IInterleaved25Decoder
  {
    /// <summary>
    /// Minimum default of 2, so the default range is 2 to 80.
    /// </summary>
    internal const int minimumLengthDefaultValue = 2;
    internal const int maximumLengthDefaultValue = 80;

    #region Constructors
    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    /// <param name="memento">
    /// Memento representing the barcode decoder's configuration.
    /// </param>
    public Interleaved25Decoder( BarcodeDecoderMemento memento )
      :
      base( memento, 16, "Interleaved 2Of5" )
      {}

    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    public Interleaved25Decoder()
      :
      this( default( BarcodeDecoderMemento ) )
      {}

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the check digit mode used during decoding.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    /// The value is not valid.
    /// </exception>
    [Option( Title = "Check Digit Mode" )]
    public CheckDigitMode? CheckDigitMode
      {
      get
        {
        // Int01 is stored as a nullable int and cast to the enum. A null slot stays null, and any
        // stored integer casts to the enum even if it has no named member.
        var result = ( CheckDigitMode? ) this.Memento.Int01;
        return result;
        }
      set
        {
        // The current value is cast to the enum for comparison, and the new value is cast back to
        // int? for storage, so null round-trips as null.
        this.Set( ( CheckDigitMode? ) this.Memento.Int01 , value,
          newValue => this.Memento.Int01 = ( int? ) newValue, nameof( CheckDigitMode ) );
        }
      }
    
    /// <summary>
    /// Gets or sets the default minimum barcode length accepted by the decoder.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    /// The minimum length is outside the acceptable range.
    /// </exception>
    [Option( Title = "Minimum Length", DefaultValue = Interleaved25Decoder.minimumLengthDefaultValue )]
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
    [Option( Title = "Maximum Length", DefaultValue = Interleaved25Decoder.maximumLengthDefaultValue )]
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
    /// Replacing the memento swaps both the length settings and the check digit mode at once.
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
