/*
 * TLC 39 decoder with no options of its own: it fixes decoder id 31 and the name "TLC 39". Its
 * IBarcodeDecoder members pass every read and write to the base class, so the interface and the
 * class share one state.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders;

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class Tlc39Decoder : HoneywellDecoderBase, ITlc39Decoder {
	public Tlc39Decoder(BarcodeDecoderMemento memento) : base(memento, 31, "TLC 39") {
	}

	/// <summary>
	/// Passes a null memento; how null is handled is up to the base constructor.
	/// </summary>
	public Tlc39Decoder() : this(null) {
	}

	#region IBarcodeDecoder Members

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
