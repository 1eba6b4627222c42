/*
 * Base for the EMDK decoder classes: it passes each subclass's memento, id and name on with a
 * fixed 30, where the Honeywell base passes 50.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk;

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public abstract class EmdkDecoderBase : BarcodeDecoderBase {
	protected EmdkDecoderBase(BarcodeDecoderMemento memento, int decoderId, string name) : base(memento, decoderId, name, 30) {
	}
}
