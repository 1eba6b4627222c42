/*
 * Holds this decoder's minimum and maximum data lengths in the memento's Int01 and Int02 slots,
 * and falls back to 3 and 30 while a slot is null. Setters pass the old slot value, the new value,
 * a delegate that writes the slot and the property name to the base Set method. The interface
 * members forward to the base class.
 */
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
	[System.Reflection.Obfuscation (Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class D2of5Decoder : BluebirdDecoderBase, ID2of5Decoder
	{
		const int lengthMinDefaultValue = 3;
		const int lengthMaxDefaultValue = 30;

		#region Constructors

		public D2of5Decoder () : this ((BarcodeDecoderMemento) null)
		{
		}

		public D2of5Decoder (BarcodeDecoderMemento momento) : base (momento, 75, "D2of5")
		{
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Set min data length. Default is 3.
		/// </summary>
		[Option (
			Title = "Minimum Length",
			DefaultValue = lengthMinDefaultValue
		)]
		public int LengthMin
		{
			// Example: a memento with Int01 null reads as 3, and once Set stores 5 the getter
			// returns 5. Nothing in this class checks the value against LengthMax.
			get { return Memento.Int01 ?? lengthMinDefaultValue; }
			set
			{
				Set (Memento.Int01, (int?) value, newValue => Memento.Int01 = newValue, "LengthMin");
			}
		}

		/// <summary>
		/// Set max data length. Default is 30.
		/// </summary>
		[Option (
			Title = "Maximum Length",
			DefaultValue = lengthMaxDefaultValue
		)]
		public int LengthMax
		{
			get { return Memento.Int02 ?? lengthMaxDefaultValue; }
			set
			{
				Set (Memento.Int02, (int?) value, newValue => Memento.Int02 = newValue, "LengthMax");
			}
		}

		#endregion Public Properties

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
