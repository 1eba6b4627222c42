/*
 * Exposes Code 93 scanner settings as two length options kept in the memento's Int01 and Int02
 * slots, defaulting to 4 and 55. It also surfaces the base class's identity and memento through
 * IBarcodeDecoder. Getters read the current memento on every call, so assigning a new memento
 * changes what they report.
 */
using System.Reflection;
using Calcium;
using Calcium.UserOptionsModel;
using JetBrains.Annotations;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
  // CTIXBWSDK.COD_C93 = 72L
  [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
  public class Code93Decoder : CipherLabDecoderBase, ICode93Decoder
  {
    #region C# Wrappers
    private const int lengthMinDefaultValue = 4;
    /// <summary>
    /// Serves both as Length2's default and as the inclusive upper bound checked on both lengths,
    /// so changing it moves all three.
    /// </summary>
    private const int lengthMaxDefaultValue = 55;

    [OptionIntRange(Title = "Length 1", DefaultValue = lengthMinDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
    public int Length1
    {
      // A saved record with no value yields the default of 4.
      get { return Memento.Int01 ?? lengthMinDefaultValue; }
      set
      {
        // The check runs before Set and accepts 0 to 55 inclusive: 0 and 55 pass, 56 does not.
        // Each length is checked on its own, so a pair such as 40 and 10 passes both checks.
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
    public Code93Decoder() : this(null) { }
    /// <summary>
    /// Passes the memento, which may be null, with id 72 and the name "Code93" to the base; the
    /// parameterless constructor routes through here with null.
    /// </summary>
    public Code93Decoder([CanBeNull] BarcodeDecoderMemento momento) : base(momento, 72, "Code93") { }
    #endregion
  }
}
