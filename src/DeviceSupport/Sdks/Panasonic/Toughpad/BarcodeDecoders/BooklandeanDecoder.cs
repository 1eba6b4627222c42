/*
 * Toughpad decoder entry with id 4 and the name Booklandean, built on ToughpadDecoderBase. Its
 * IBarcodeDecoder properties are explicit forwards to the base, so the interface and the base
 * agree.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Panasonic.Toughpad.BarcodeDecoders
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]
	public class BooklandeanDecoder
			: ToughpadDecoderBase, IBooklandeanDecoder
	{
		#region Constructors

		public BooklandeanDecoder(BarcodeModel.BarcodeDecoderMemento momento)
				: base(momento, 4, "Booklandean")
		{ }

		#endregion

		#region IBooklandeanDecoder Members

		bool BarcodeModel.IBarcodeDecoder.Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		/// <summary>
		/// The constructor passes only the decoder id and name, yet DeviceSdkId can still be
		/// written through the interface. The write lands on the base property.
		/// </summary>
		int BarcodeModel.IBarcodeDecoder.DeviceSdkId
		{
			get { return base.DeviceSdkId; }
			set { base.DeviceSdkId = value; }
		}

		int BarcodeModel.IBarcodeDecoder.DecoderId
		{
			get { return base.DecoderId; }
		}

		string BarcodeModel.IBarcodeDecoder.Name
		{
			get { return base.Name; }
		}

		BarcodeModel.BarcodeDecoderMemento BarcodeModel.IBarcodeDecoder.Memento
		{
			get { return base.Memento; }
			set { base.Memento = value; }
		}

		#endregion
	}
}
