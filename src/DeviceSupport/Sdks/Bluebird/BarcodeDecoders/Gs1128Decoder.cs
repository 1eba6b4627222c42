/*
 * Declares the GS1-128 decoder with no settings beyond those of the base class. The constructors
 * pass the memento, a number and the name "GS1-128" to the base, and the IBarcodeDecoder members
 * forward to the base members of the same name.
 */
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
	[System.Reflection.Obfuscation (Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Gs1128Decoder : BluebirdDecoderBase, IGs1128Decoder
	{
		#region Constructors

		/// <summary>
		/// Delegates with a null memento, cast to BarcodeDecoderMemento, to reach the one-argument
		/// constructor.
		/// </summary>
		public Gs1128Decoder () : this ((BarcodeDecoderMemento) null)
		{
		}

		public Gs1128Decoder (BarcodeDecoderMemento momento) : base (momento, 98, "GS1-128")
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
