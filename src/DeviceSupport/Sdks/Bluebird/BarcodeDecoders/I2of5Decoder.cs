/*
 * Stores the I2of5 settings in memento slots: minimum and maximum length in Int01 and Int02, and
 * check-digit verification and transmission in Bool01 and Bool02. While a slot is null, the
 * getters fall back to 3, 30, false and false, the same constants the Option attributes advertise.
 * Setters hand the current slot value, the new value, a slot-writing delegate and the property
 * name to the base Set method. The interface members forward to the base class.
 */
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
	[System.Reflection.Obfuscation (Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class I2of5Decoder : BluebirdDecoderBase, II2of5Decoder
	{
		const int lengthMinDefaultValue = 3;
		const int lengthMaxDefaultValue = 30;
		const bool checkDigitEnabledDefaultValue = false;
		const bool checkDigitTransmitDefaultValue = false;

		#region Constructors

		public I2of5Decoder () : this ((BarcodeDecoderMemento) null)
		{
		}

		/// <summary>
		/// Int01 and Int02 hold the same lengths as in D2of5Decoder, but Bool01 and Bool02 carry
		/// extra check-digit switches here.
		/// </summary>
		public I2of5Decoder (BarcodeDecoderMemento momento) : base (momento, 120, "I2of5")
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
			// Example: a memento with Int01 null reads 3, and once 10 is stored, later reads
			// return 10. Nothing in this class relates the value to LengthMax.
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

		/// <summary>
		/// Enable check digit verification. Transmits if valid. Default is false.
		/// </summary>
		[Option (
			Title = "Check Digit Enabled",
			DefaultValue = checkDigitEnabledDefaultValue
		)]
		public bool CheckDigitEnabled
		{
			get { return Memento.Bool01 ?? checkDigitEnabledDefaultValue; }
			set
			{
				Set (Memento.Bool01, (bool?) value, newValue => Memento.Bool01 = newValue, "CheckDigitEnabled");
			}
		}

		/// <summary>
		/// Determine if check digit is transmitted. Default is false.
		/// </summary>
		[Option (
			Title = "Transmit Check Digit",
			DefaultValue = checkDigitTransmitDefaultValue
		)]
		public bool CheckDigitTransmit
		{
			// Kept in its own slot, Bool02, apart from CheckDigitEnabled, and this class does not
			// tie the two together.
			get { return Memento.Bool02 ?? checkDigitTransmitDefaultValue; }
			set
			{
				Set (Memento.Bool02, (bool?) value, newValue => Memento.Bool02 = newValue, "CheckDigitTransmit");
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
