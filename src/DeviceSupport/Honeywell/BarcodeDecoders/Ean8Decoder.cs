using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
  /// <summary>
  /// Represents an EAN-8 barcode decoder.
  /// </summary>
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class Ean8Decoder : HoneywellDecoderBase, IEan8Decoder
  {
    /// <summary>
    /// All options default to off, matching the EAN-13 defaults, so both EAN types behave alike
    /// until edited.
    /// </summary>
    internal const bool addendaRequiredDefaultValue = false;
    internal const bool addendaSeparatorDefaultValue = false;
    internal const bool checkDigitTransmitDefaultValue = false;
    internal const bool fiveCharAddendaEnabledDefaultValue = false;
    internal const bool twoCharAddendaDefaultValue = false;
 
    #region Constructors

    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    /// <param name="memento">
    /// Memento representing the barcode decoder's configuration.
    /// </param>
    public Ean8Decoder( BarcodeDecoderMemento memento )
      :
      base( memento, 12, "Ean-8" )
    {}

    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    public Ean8Decoder()
      :
      this( default( BarcodeDecoderMemento ) )
    {}

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets whether barcode is accepted only if it contains
    /// a valid addendum.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    /// The value is not valid.
    /// </exception>
    [Option( Title = "Addenda Required", DefaultValue = Ean8Decoder.addendaRequiredDefaultValue )]
    public bool? AddendaRequired
      {
      get
        {
        // Bool01 to Bool05 follow the same slot layout as Ean13Decoder; changing the order would
        // misread saved configurations.
        return this.Memento.Bool01;
        }
      set
        {
        // The change is written through Set with the AddendaRequired name, not assigned to the
        // memento directly.
        this.Set( this.Memento.Bool01, value, newVlue => this.Memento.Bool01 = newVlue, nameof( AddendaRequired ) );
        }
      }

    /// <summary>
    /// Gets or sets whether a space separator is inserted between
    /// the primary data and the addenda.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    /// The value is not valid.
    /// </exception>
    [Option( Title = "Addenda Separator", DefaultValue = Ean8Decoder.addendaSeparatorDefaultValue )]
    public bool? AddendaSeparatorEnabled
      {
      get
        {
        // Bool02 holds the separator option for this decoder.
        return this.Memento.Bool02;
        }
      set
        {
        this.Set( this.Memento.Bool02, value, newVlue => this.Memento.Bool02 = newVlue, nameof( AddendaSeparatorEnabled ) );
        }
      }
    
    /// <summary>
    /// Gets or sets whether the check digit is transmitted.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    /// The value is not valid.
    /// </exception>
    [Option( Title = "Check Digit Transmit", DefaultValue = Ean8Decoder.checkDigitTransmitDefaultValue )]
    public bool? CheckDigitTransmit
      {
      get
        {
        // Bool03 holds the check-digit transmit option; null means it has not been set in the
        // saved configuration.
        return this.Memento.Bool03;
        }
      set
        {
        this.Set( this.Memento.Bool03, value, newVlue => this.Memento.Bool03 = newVlue, nameof( CheckDigitTransmit ) );
        }
      }

    /// <summary>
    /// Gets or sets whether a 5-character (['#']['#']['#']['#']['#']) 
    /// addendum is accepted in addition to the default 2-character barcode
    /// addendum ['#']['#']).
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    /// The value is not valid.
    /// </exception>
    [Option( Title = "Five Character Addenda", DefaultValue = Ean8Decoder.fiveCharAddendaEnabledDefaultValue )]
    public bool? FiveCharAddendaEnabled
      {
      get
        {
        // Bool04 holds the five-character addendum option and is independent of the two-character
        // option in Bool05.
        return this.Memento.Bool04;
        }
      set
        {
        this.Set( this.Memento.Bool04, value, newVlue => this.Memento.Bool04 = newVlue, nameof( FiveCharAddendaEnabled ) );
        }
      }

    /// <summary>
    /// Gets or sets whether a 2-character (['#']['#']) 
    /// addendum is accepted in addition to the default 5-character barcode
    /// addendum ['#']['#']['#']['#']['#']).
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    /// The value is not valid.
    /// </exception>
    [Option( Title = "Two Character Addenda", DefaultValue = Ean8Decoder.twoCharAddendaDefaultValue )]
    public bool? TwoCharAddendaEnabled
      {
      get
        {
        // Bool05 holds the two-character addendum option.
        return this.Memento.Bool05;
        }
      set
        {
        this.Set( this.Memento.Bool05, value, newVlue => this.Memento.Bool05 = newVlue, nameof( TwoCharAddendaEnabled ) );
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
    /// Replacing the memento swaps the storage behind every option of this decoder at once.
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
