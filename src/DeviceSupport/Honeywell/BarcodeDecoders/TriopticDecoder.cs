/*
 * Trioptic decoder with no options of its own: it fixes decoder id 32 and the name "Trioptic". Its
 * IBarcodeDecoder members pass every read and write to the base class, so the interface and the
 * class share one state.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders;

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class TriopticDecoder : HoneywellDecoderBase, ITriopticDecoder {
	public TriopticDecoder(BarcodeDecoderMemento memento) : base(memento, 32, "Trioptic") {
	}

	/// <summary>
	/// Passes a null memento; how null is handled is up to the base constructor.
	/// </summary>
	public TriopticDecoder() : this(null) {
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
