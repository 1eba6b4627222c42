/*
 * Base for the Honeywell decoder classes: it passes each subclass's memento, id and name on and
 * adds a fixed 50 as the fourth argument.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders;

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public abstract class HoneywellDecoderBase : BarcodeDecoderBase {
	protected HoneywellDecoderBase(BarcodeDecoderMemento memento, int decoderId, string name) : base(memento, decoderId, name, 50) {
	}
}
