/*
 * Wraps the RSS decoder with no length options. It supplies the number 26 and its name to the base
 * and maps each interface member onto the base member of the same name.
 */
using Android.Graphics;
using Calcium.UserOptionsModel;
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.IO;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class RssDecoder : HoneywellDecoderBase, IRssDecoder, IBarcodeDecoder
	{
		public RssDecoder(BarcodeDecoderMemento memento)
			: base(memento, 26, "RSS") { }
		public RssDecoder()
			: this(null) { }

		bool IBarcodeDecoder.Enabled { get { return Enabled; } set { Enabled = value; } }
		int IBarcodeDecoder.DeviceSdkId { get { return DeviceSdkId; } set { DeviceSdkId = value; } }

		int IBarcodeDecoder.DecoderId
		{ get { return DecoderId; } }

		string IBarcodeDecoder.Name
		{ get { return Name; } }

		/// <summary>
		/// Assigning through the interface replaces the memento the base holds.
		/// </summary>
		BarcodeDecoderMemento IBarcodeDecoder.Memento { get { return Memento; } set { Memento = value; } }

	}
}
