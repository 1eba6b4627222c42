/*
 * Exposes UPC-E decoder options as nullable booleans in memento slots Bool01 to Bool08. Each
 * getter reads its slot directly. Each setter passes the old value, the new value, a write-back
 * lambda and the property name to the base Set method. Slots 01 to 03, 06 and 07 hold the same
 * options as in the UPC-A decoder. Slots 04 and 05 hold E1 and expand-to-UPC-A instead, and slot
 * 08 is used only here.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders;

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class UpceDecoder : HoneywellDecoderBase, IUpceDecoder {
	/// <summary>
	/// Attribute defaults: only number system transmit is true, and the other seven are false.
	/// </summary>
	internal const bool addendaRequiredDefaultValue = false;
	internal const bool addendaSeparatorEnabledDefaultValue = false;
	internal const bool checkDigitTransmitEnabledDefaultValue = false;
	internal const bool e1EnabledDefaultValue = false;
	internal const bool expandToUpcADefaultValue = false;
	internal const bool fiveCharAddendaEnabledDefaultValue = false;
	internal const bool numberSystemTransmitEnabledDefaultValue = true;
	internal const bool twoCharAddendaEnabledDefaultValue = false;

	/// <summary>
	/// Fixed decoder id 34 and display name "UPCE".
	/// </summary>
	public UpceDecoder(BarcodeDecoderMemento memento) : base(memento, 34, "UPCE") {
	}

	/// <summary>
	/// Every option property dereferences base.Memento, so reading an option throws if the base
	/// leaves the memento null.
	/// </summary>
	public UpceDecoder() : this(null) {
	}

	[Option(Title = "Addenda Required", DefaultValue = addendaRequiredDefaultValue)]
	public bool? AddendaRequired {
		// Returns the raw slot, so an unset option reads as null rather than its attribute
		// default.
		get { return base.Memento.Bool01; }
		set { base.Set(base.Memento.Bool01, value, newValue => base.Memento.Bool01 = newValue, "AddendaRequired"); }
	}

	[Option(Title = "Addenda Separator", DefaultValue = addendaSeparatorEnabledDefaultValue)]
	public bool? AddendaSeparatorEnabled {
		get { return base.Memento.Bool02; }
		set { base.Set(base.Memento.Bool02, value, newValue => base.Memento.Bool02 = newValue, "AddendaSeparatorEnabled"); }
	}

	[Option(Title = "Check Digit Transmit", DefaultValue = checkDigitTransmitEnabledDefaultValue)]
	public bool? CheckDigitTransmitEnabled {
		get { return base.Memento.Bool03; }
		set { base.Set(base.Memento.Bool03, value, newValue => base.Memento.Bool03 = newValue, "CheckDigitTransmitEnabled"); }
	}

	[Option(Title = "E1", DefaultValue = e1EnabledDefaultValue)]
	public bool? E1Enabled {
		get { return base.Memento.Bool04; }
		set { base.Set(base.Memento.Bool04, value, newValue => base.Memento.Bool04 = newValue, "E1Enabled"); }
	}

	[Option(Title = "Expand to UPCA", DefaultValue = expandToUpcADefaultValue)]
	public bool? ExpandToUpcA {
		// Bool05 holds expand-to-UPC-A here, while the UPC-A decoder uses it for coupon code mode.
		get { return base.Memento.Bool05; }
		set { base.Set(base.Memento.Bool05, value, newValue => base.Memento.Bool05 = newValue, "ExpandToUpcA"); }
	}

	[Option(Title = "Five Character Addenda", DefaultValue = fiveCharAddendaEnabledDefaultValue)]
	public bool? FiveCharAddendaEnabled {
		get { return base.Memento.Bool06; }
		set { base.Set(base.Memento.Bool06, value, newValue => base.Memento.Bool06 = newValue, "FiveCharAddendaEnabled"); }
	}

	[Option(Title = "Number System Transmit", DefaultValue = numberSystemTransmitEnabledDefaultValue)]
	public bool? NumberSystemTransmitEnabled {
		get { return base.Memento.Bool07; }
		set { base.Set(base.Memento.Bool07, value, newValue => base.Memento.Bool07 = newValue, "NumberSystemTransmitEnabled"); }
	}

	[Option(Title = "Two Character Addenda", DefaultValue = twoCharAddendaEnabledDefaultValue)]
	public bool? TwoCharAddendaEnabled {
		// Bool08 is the only slot this class uses beyond the seven it shares with UPC-A.
		get { return base.Memento.Bool08; }
		set { base.Set(base.Memento.Bool08, value, newValue => base.Memento.Bool08 = newValue, "TwoCharAddendaEnabled"); }
	}

	#region IBarcodeDecoder Members

	/// <summary>
	/// These explicit members forward to the base, so a cast to IBarcodeDecoder sees the same
	/// values as the class.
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
