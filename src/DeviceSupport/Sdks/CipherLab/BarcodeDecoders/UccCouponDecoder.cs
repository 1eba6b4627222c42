/*
 * Declares a decoder that adds no options. It forwards the base class's enabled flag, SDK id,
 * decoder id, name and memento through IBarcodeDecoder.
 */
using System.Reflection;
using JetBrains.Annotations;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
  // CTIXBWSDK.COD_UCC_COUPON = 120L
  [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
  public class UccCouponDecoder : CipherLabDecoderBase, IUccCouponDecoder
  {
    #region C# Wrappers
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
    /// Both accessors go straight to the base Memento property.
    /// </summary>
    BarcodeDecoderMemento IBarcodeDecoder.Memento
    {
      get { return Memento; }
      set { Memento = value; }
    }
    #endregion

    #region Constructors
    public UccCouponDecoder() : this(null) { }
    /// <summary>
    /// Passes id 120 and the name "UccCoupon" to the base, with the memento, which may be null.
    /// </summary>
    public UccCouponDecoder([CanBeNull] BarcodeDecoderMemento momento) : base(momento, 120, "UccCoupon") { }
    #endregion
  }
}
