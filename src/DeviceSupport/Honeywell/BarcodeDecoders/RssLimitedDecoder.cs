/*
 * Wraps the RSS Limited decoder with no length options. It passes the number 28 and its name to
 * the base and forwards each interface member to the base member of the same name.
 */
using Android.Graphics;
using Calcium.UserOptionsModel;
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.IO;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class RssLimitedDecoder : HoneywellDecoderBase, IRssLimitedDecoder, IBarcodeDecoder
	{
		public RssLimitedDecoder(BarcodeDecoderMemento memento)
			: base(memento, 28, "RSS Limited") { }
		public RssLimitedDecoder()
			: this(null) { }

		bool IBarcodeDecoder.Enabled { get { return Enabled; } set { Enabled = value; } }
		int IBarcodeDecoder.DeviceSdkId { get { return DeviceSdkId; } set { DeviceSdkId = value; } }

		int IBarcodeDecoder.DecoderId
		{ get { return DecoderId; } }

		string IBarcodeDecoder.Name
		{ get { return Name; } }

		/// <summary>
		/// Setting this through the interface swaps the memento that the base reads from.
		/// </summary>
		BarcodeDecoderMemento IBarcodeDecoder.Memento { get { return Memento; } set { Memento = value; } }

	}
}
