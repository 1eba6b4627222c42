/*
 * Declares the EAN-13 decoder with no options of its own. It passes its memento, a number and a
 * name to the base class, and its IBarcodeDecoder members forward Enabled, DeviceSdkId, DecoderId,
 * Name and Memento to the base members of the same name.
 */
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
	[System.Reflection.Obfuscation (Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Ean13Decoder : BluebirdDecoderBase, IEan13Decoder
	{
		#region Constructors

		public Ean13Decoder () : this ((BarcodeDecoderMemento) null)
		{
		}

		public Ean13Decoder (BarcodeDecoderMemento momento) : base (momento, 95, "Ean13")
		{
		}

		#endregion Constructors

		#region IBarcodeDecoder Members

		bool IBarcodeDecoder.Enabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}

		int IBarcodeDecoder.DeviceSdkId
		{
			get { return DeviceSdkId; }
			set { DeviceSdkId = value; }
		}

		/// <summary>
		/// Read-only through the interface, so callers holding an IBarcodeDecoder can't change the
		/// id.
		/// </summary>
		int IBarcodeDecoder.DecoderId
		{
			get { return DecoderId; }
		}

		string IBarcodeDecoder.Name
		{
			get { return Name; }
		}

		BarcodeDecoderMemento IBarcodeDecoder.Memento
		{
			get { return Memento; }
			set { Memento = value; }
		}

		#endregion IBarcodeDecoder Members
	}
}
