/*
 * Base for Honeywell decoders that carry length bounds: it calls BarcodeDecoderBase with the same
 * fixed 50 as HoneywellDecoderBase and leaves both bounds abstract for subclasses to store. It
 * also re-exposes the shared decoder members through IBarcodeDecoder.
 */
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders;

public abstract class HoneywellDecoderWithLengthBase : BarcodeDecoderBase, IBarcodeDecoderWithLength {
	protected HoneywellDecoderWithLengthBase(BarcodeDecoderMemento memento, int decoderId, string name) : base(memento, decoderId, name, 50) {
	}

	#region IBarcodeDecoderWithLength Members

	/// <summary>
	/// Nullable, so null is a legal bound; each subclass decides where the value is kept.
	/// </summary>
	public abstract int? MaximumLength { get; set; }

	public abstract int? MinimumLength { get; set; }

	#endregion

	#region IBarcodeDecoder Members

	/// <summary>
	/// These explicit members read and write the base members, so a caller using the interface sees
	/// the same state as one using the class.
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
