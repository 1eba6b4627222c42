/*
 * Maps Data Matrix options onto memento slots: three strings in String01 to String03, a
 * mirror-image enum in Int01 and an application-identifier switch in Bool01. Each read falls back
 * when its slot is null. The IBarcodeDecoder members forward to the base class.
 */
using System.Reflection;
using Calcium.UserOptionsModel;
using JetBrains.Annotations;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{

  // CTIXBWSDK.COD_DATA_MATRIX = 109L
  [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
  public class DataMatrixDecoder : CipherLabDecoderBase, IDataMatrixDecoder
  {
    #region C# Wrappers
    private const string fieldSeparatorDefaultValue = "";
    private const MirrorImage mirrorImageDefaultValue = MirrorImage.Never;
    private const string applicationIdentifierMark1DefaultValue = "";
    private const string applicationIdentifierMark2DefaultValue = "";
    private const bool applicationIdentifierEnabledDefaultValue = false;

    [Option(Title = "Field Separator", DefaultValue = fieldSeparatorDefaultValue)]
    public string FieldSeparator
    {
      // This getter falls back to a literal rather than fieldSeparatorDefaultValue. Editing that
      // constant alone therefore changes only the default advertised by the Option attribute, not
      // what a null slot reads as. The two mark getters below follow the same pattern.
      get { return Memento.String01 ?? ""; }
      set { Set(Memento.String01, value, newValue => Memento.String01 = newValue); }
    }

    [Option(Title = "Mirror Image", DefaultValue = mirrorImageDefaultValue)]
    public MirrorImage MirrorImage
    {
      // The enum is kept as its int value; a null Int01 yields MirrorImage.Never.
      get { return (MirrorImage)(Memento.Int01 ?? (int)mirrorImageDefaultValue); }
      set { Set(Memento.Int01, (int)value, newValue => Memento.Int01 = newValue); }
    }

    [Option(Title = "Application Identifier Mark 1", DefaultValue = applicationIdentifierMark1DefaultValue)]
    public string ApplicationIdentifierMark1
    {
      get { return Memento.String02 ?? ""; }
      set { Set(Memento.String02, value, newValue => Memento.String02 = newValue); }
    }

    [Option(Title = "Application Identifier Mark 2", DefaultValue = applicationIdentifierMark2DefaultValue)]
    public string ApplicationIdentifierMark2
    {
      get { return Memento.String03 ?? ""; }
      set { Set(Memento.String03, value, newValue => Memento.String03 = newValue); }
    }


    /// <summary>
    /// The two marks and this switch are stored independently, and none of the setters checks or
    /// clears another option when it changes.
    /// </summary>
    [Option(Title = "Application Identifier", DefaultValue = applicationIdentifierEnabledDefaultValue)]
    public bool EnableApplicationIdentifier
    {
      get { return Memento.Bool01 ?? applicationIdentifierEnabledDefaultValue; }
      set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue); }
    }
    #endregion

    #region IBarcodeDecoder
    bool IBarcodeDecoder.Enabled
    {
      get { return Enabled; }
      set { Enabled = value; }
    }

    int IBarcodeDecoder.DeviceSdkId
    {
      get { return DeviceSdkId; }
      set { DeviceSdkId = value; }
    }

    int IBarcodeDecoder.DecoderId { get { return DecoderId; } }

    string IBarcodeDecoder.Name { get { return Name; } }

    /// <summary>
    /// Assigning a new memento changes the record that all five option getters read from.
    /// </summary>
    BarcodeDecoderMemento IBarcodeDecoder.Memento
    {
      get { return Memento; }
      set { Memento = value; }
    }
    #endregion

    #region Constructors
    public DataMatrixDecoder() : this(null) { }
    /// <summary>
    /// Hands the memento, id 109 and the name "DataMatrix" to the base; the parameterless
    /// constructor passes null.
    /// </summary>
    public DataMatrixDecoder([CanBeNull] BarcodeDecoderMemento momento) : base(momento, 109, "DataMatrix") { }
    #endregion
  }
}
