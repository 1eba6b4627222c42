using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
  /// <summary>
  /// Represents an EAN-13 barcode decoder.
  /// </summary>
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class Ean13Decoder : HoneywellDecoderBase, IEan13Decoder
  {
    /// <summary>
    /// All addenda options default to off, so by default a plain EAN-13 code with no addendum is
    /// accepted unchanged.
    /// </summary>
    internal const bool addendaRequiredDefaultValue = false;
    internal const bool addendaSeparatorEnabledDefaultValue = false;
    internal const bool checkDigitTransmitDefaultValue = false;
    internal const bool fiveCharAddendaEnabledDefaultValue = false;
    internal const bool twoCharAddendaEnabledDefaultValue = false;
 
    #region Constructors

    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    /// <param name="memento">
    /// Memento representing the barcode decoder's configuration.
    /// </param>
    public Ean13Decoder( BarcodeDecoderMemento memento )
      :
      base( memento, 11, "Ean-13" )
    {}

    /// <summary>
    /// Initializes an instance of the class.
    /// </summary>
    public Ean13Decoder()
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
    [Option( Title = "Addenda Required", DefaultValue = Ean13Decoder.addendaRequiredDefaultValue )]
    public bool? AddendaRequired
      {
      get
        {
        // Bool01 to Bool05 are generic memento slots. Their meaning comes only from this mapping,
        // so reordering the mapping would make saved configurations load into the wrong options.
        return this.Memento.Bool01;
        }
      set
        {
        // Set receives the current slot value, the new value and a writer lambda, so the memento
        // slot is written only through the lambda under the AddendaRequired name.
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
    [Option( Title = "Addenda Separator", DefaultValue = Ean13Decoder.addendaSeparatorEnabledDefaultValue )]
    public bool? AddendaSeparatorEnabled
      {
      get
        {
        // Bool02 holds the separator option for this decoder; Ean8Decoder uses the same slot for
        // the same option.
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
    [Option( Title = "Check Digit Transmit", DefaultValue = Ean13Decoder.checkDigitTransmitDefaultValue )]
    public bool? CheckDigitTransmit
      {
      get
        {
        // Bool03 holds the check-digit transmit option, and a null value means it has not been set
        // in the saved configuration.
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
    [Option( Title = "Five Character Addenda", DefaultValue = Ean13Decoder.fiveCharAddendaEnabledDefaultValue )]
    public bool? FiveCharAddendaEnabled
      {
      get
        {
        // Bool04 holds the five-character addendum option. It is stored apart from the
        // two-character option in Bool05, so both can be enabled at once.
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
    [Option( Title = "Two Character Addenda", DefaultValue = Ean13Decoder.twoCharAddendaEnabledDefaultValue )]
    public bool? TwoCharAddendaEnabled
      {
      get
        {
        // Bool05 holds the two-character addendum option; the slot numbering must match
        // Ean8Decoder so shared handling stays consistent.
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
    /// Setting the memento here replaces the storage behind every addenda option at once.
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
