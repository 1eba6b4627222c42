using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.DeviceModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird
{
	/// <summary>
	/// Represents a base class for Bluebird barcode decoders
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public abstract class BluebirdDecoderBase: BarcodeDecoderBase
	{
		/// <summary>
		/// Every Bluebird decoder is created with priority 50; subclasses supply only the memento,
		/// decoder id and display name.
		/// </summary>
		protected BluebirdDecoderBase(BarcodeDecoderMemento memento, int decoderId, string name)
				: base(memento, decoderId, name, priority: 50) //set default priority = 50
		{
		}


	}
}
