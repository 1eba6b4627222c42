/*
 * Exposes Industrial 2 of 5 length settings stored in memento slots Int01 and Int02, defaulting to
 * 4 and 55 when unset. The IBarcodeDecoder members forward to the base class.
 */
using System.Reflection;
using Calcium;
using Calcium.UserOptionsModel;
using JetBrains.Annotations;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{

  // CTIXBWSDK.COD_INDUSTRIAL_2_OF_5 = 68L
  [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
  public class Industrial2Of5Decoder : CipherLabDecoderBase, IIndustrial2Of5Decoder
  {
    #region C# Wrappers
    private const int lengthMinDefaultValue = 4;
    /// <summary>
    /// Doubles as Length2's default and as the inclusive ceiling on both lengths.
    /// </summary>
    private const int lengthMaxDefaultValue = 55;

    [OptionIntRange(Title = "Length 1", DefaultValue = lengthMinDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
    public int Length1
    {
      get { return Memento.Int01 ?? lengthMinDefaultValue; }
      set
      {
        // The range is 0 to 55 inclusive, so 0 and 55 are accepted and 56 is not; the check runs
        // before Set.
        AssertArg.IsBetweenInclusive(0, lengthMaxDefaultValue, value, "value");
        Set(Memento.Int01, value, newValue => Memento.Int01 = newValue);
      }
    }

    [OptionIntRange(Title = "Length 2", DefaultValue = lengthMaxDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
    public int Length2
    {
      get { return Memento.Int02 ?? lengthMaxDefaultValue; }
      set
      {
        // Length2 is checked against the same bounds but not against Length1, so a pair such as 40
        // and 10 passes both checks.
        AssertArg.IsBetweenInclusive(0, lengthMaxDefaultValue, value, "value");
        Set(Memento.Int02, value, newValue => Memento.Int02 = newValue);
      }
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

    BarcodeDecoderMemento IBarcodeDecoder.Memento
    {
      get { return Memento; }
      set { Memento = value; }
    }
    #endregion

    #region Constructors
    public Industrial2Of5Decoder() : this(null) { }
    /// <summary>
    /// Gives the base id 68 and the name "Industrial2Of5"; the parameterless constructor passes
    /// null.
    /// </summary>
    public Industrial2Of5Decoder([CanBeNull] BarcodeDecoderMemento momento) : base(momento, 68, "Industrial2Of5") { }
    #endregion
  }
}
