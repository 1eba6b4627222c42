/*
 * Exposes UPC-A decoder options as nullable booleans, one per memento slot from Bool01 to Bool07.
 * Each getter reads its slot directly. Each setter passes the stored value, the new value, a
 * lambda that writes back into the same slot, and the property name to the base Set method, which
 * decides whether the slot changes. Defaults exist only in the Option attributes.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders;

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class UpcaDecoder : HoneywellDecoderBase, IUpcaDecoder {
	/// <summary>
	/// Attribute defaults: all are false except number system transmit, which is true.
	/// </summary>
	internal const bool addendaRequiredDefaultValue = false;
	internal const bool addendaSeparatorEnabledDefaultValue = false;
	internal const bool checkDigitTransmitDefaultValue = false;
	internal const bool combineCouponCodeModeEnabledDefaultValue = false;
	internal const bool couponCodeModeEnabledDefaultValue = false;
	internal const bool fiveCharAddendaEnabledDefaultValue = false;
	internal const bool numberSystemTransmitEnabledDefaultValue = true;

	/// <summary>
	/// Fixed decoder id 33 and display name "UPCA".
	/// </summary>
	public UpcaDecoder(BarcodeDecoderMemento memento) : base(memento, 33, "UPCA") {
	}

	/// <summary>
	/// Every option property dereferences base.Memento, so reading an option throws if the base
	/// leaves the memento null after this constructor.
	/// </summary>
	public UpcaDecoder() : this(null) {
	}

	[Option(Title = "Addenda Required", DefaultValue = addendaRequiredDefaultValue)]
	public bool? AddendaRequired {
		get { return base.Memento.Bool01; }
		set { base.Set(base.Memento.Bool01, value, newValue => base.Memento.Bool01 = newValue, "AddendaRequired"); }
	}

	[Option(Title = "Addenda Separator", DefaultValue = addendaSeparatorEnabledDefaultValue)]
	public bool? AddendaSeparatorEnabled {
		get { return base.Memento.Bool02; }
		set { base.Set(base.Memento.Bool02, value, newValue => base.Memento.Bool02 = newValue, "AddendaSeparatorEnabled"); }
	}

	[Option(Title = "Check Digit Transmit", DefaultValue = checkDigitTransmitDefaultValue)]
	public bool? CheckDigitTransmitEnabled {
		get { return base.Memento.Bool03; }
		set { base.Set(base.Memento.Bool03, value, newValue => base.Memento.Bool03 = newValue, "CheckDigitTransmitEnabled"); }
	}

	[Option(Title = "Combine Coupon Code Mode", DefaultValue = combineCouponCodeModeEnabledDefaultValue)]
	public bool? CombineCouponCodeModeEnabled {
		// Bool04 means combine coupon code mode in this class but E1 in the UPC-E decoder, so the
		// meaning of a slot depends on the decoder class.
		get { return base.Memento.Bool04; }
		set { base.Set(base.Memento.Bool04, value, newValue => base.Memento.Bool04 = newValue, "CombineCouponCodeModeEnabled"); }
	}

	[Option(Title = "Coupon Code Mode", DefaultValue = couponCodeModeEnabledDefaultValue)]
	public bool? CouponCodeModeEnabled {
		get { return base.Memento.Bool05; }
		set { base.Set(base.Memento.Bool05, value, newValue => base.Memento.Bool05 = newValue, "CouponCodeModeEnabled"); }
	}

	[Option(Title = "Five Character Addenda", DefaultValue = fiveCharAddendaEnabledDefaultValue)]
	public bool? FiveCharAddendaEnabled {
		get { return base.Memento.Bool06; }
		set { base.Set(base.Memento.Bool06, value, newValue => base.Memento.Bool06 = newValue, "FiveCharAddendaEnabled"); }
	}

	[Option(Title = "Number System Transmit", DefaultValue = numberSystemTransmitEnabledDefaultValue)]
	public bool? NumberSystemTransmitEnabled {
		// This is the one option whose attribute default is true, but the getter still returns
		// null for an unset slot.
		get { return base.Memento.Bool07; }
		set { base.Set(base.Memento.Bool07, value, newValue => base.Memento.Bool07 = newValue, "NumberSystemTransmitEnabled"); }
	}

	#region IBarcodeDecoder Members

	/// <summary>
	/// These explicit members forward to the base, so a cast to IBarcodeDecoder reads and writes
	/// the same values as the class.
	/// </summary>
	bool IBarcodeDecoder.Enabled {
		get { return base.Enabled; }
		set { base.Enabled = value; }
	}

	int IBarcodeDecoder.DeviceSdkId {
		get { return base.DeviceSdkId; }
		set { base.DeviceSdkId = value; }
	}

	int IBarcodeDecoder.DecoderId {
		get { return base.DecoderId; }
	}

	string IBarcodeDecoder.Name {
		get { return base.Name; }
	}

	BarcodeDecoderMemento IBarcodeDecoder.Memento {
		get { return base.Memento; }
		set { base.Memento = value; }
	}

	#endregion
}
