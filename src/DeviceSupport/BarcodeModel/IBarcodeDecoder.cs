/*
 * Describes one barcode decoder that converts to and from XML. It has an on/off switch, a settable
 * SDK id, a fixed decoder id and name, and a settable memento.
 */
using Lanrabex;
using Calcium;
using System.Reflection;
using Newtonsoft.Json;
using Calcium.IO;

namespace Lanrabex.DeviceSupport.BarcodeModel
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IBarcodeDecoder : IXmlConvertible
	{
		bool Enabled { get; set; }

		int DeviceSdkId { get; set; }

		int DecoderId { get; }

		string Name { get; }

		BarcodeDecoderMemento Memento { get; set; }
	}
}
