using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;




namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Settings for UPC-E1. The slots are Int01 = Addon2, Int02 = Addon5, Int03 =
	/// TransmitSystemNumber, Bool01 = ConvertToUpcA and Bool02 = TransmitCheckDigit. Reusing a slot
	/// for another option would corrupt saved records.
	/// </summary>
	[global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Upce1Decoder : CipherLabDecoderBase, IUpce1Decoder
	{
		#region Fields

		#region Static

		/// <summary>
		/// These constants must agree with the DefaultValue in each Option attribute. The getters
		/// use the constants, while the option display uses the attribute.
		/// </summary>
		private const global::Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Addon addon2DefaultValue = Addon.IgnoresAddon;
		private const global::Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Addon addon5DefaultValue = Addon.IgnoresAddon;
		private const bool convertToUpcaDefaultValue = false;
		private const global::Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Preamble preambleDefaultValue = Preamble.SystemCharacter;
		private const bool transmitCheckDigitDefaultValue = true;

		#endregion

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="Upce1Decoder" /> class
		/// with default values.
		/// </summary>
		public Upce1Decoder()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Upce1Decoder" /> class
		/// from the specified memento.
		/// </summary>
		public Upce1Decoder(global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento momento)
			: base(momento,
				97,
				"UpcE1")
		{
		}

		#endregion

		#region IBarcodeDecoder members

		#region Memento

		#region Addon2

		/// <summary>
		/// Gets or sets the value of the Addon2 option.
		/// </summary>
		[Option(
			Title = "Addon 2",
			DefaultValue = Addon.IgnoresAddon
			)]
		public Addon Addon2
		{
			// Enums are stored as int. Any stored int casts back without a check, even one with no
			// matching Addon member.
			get { return (Addon) (base.Memento.Int01 ?? (int) addon2DefaultValue); }
			set { base.Set(base.Memento.Int01, (int) value, newValue => base.Memento.Int01 = newValue, "Addon2"); }
		}

		#endregion

		#region Addon5

		/// <summary>
		/// Gets or sets the value of the Addon5 option.
		/// </summary>
		[Option(
			Title = "Addon 5",
			DefaultValue = Addon.IgnoresAddon
			)]
		public Addon Addon5
		{
			get { return (Addon) (base.Memento.Int02 ?? (int) addon5DefaultValue); }
			set { base.Set(base.Memento.Int02, (int) value, newValue => base.Memento.Int02 = newValue, "Addon5"); }
		}

		#endregion

		#region ConvertToUpcA

		/// <summary>
		/// Gets or sets the value of the ConvertToUpcA option.
		/// </summary>
		[Option(
			Title = "Convert to UPC-A",
			DefaultValue = false
			)]
		public bool ConvertToUpcA
		{
			get { return base.Memento.Bool01 ?? convertToUpcaDefaultValue; }
			set { base.Set(base.Memento.Bool01, value, newValue => base.Memento.Bool01 = newValue, "ConvertToUpcA"); }
		}

		#endregion

		#region TransmitSystemNumber

		/// <summary>
		/// Gets or sets the value of the TransmitSystemNumber option.
		/// </summary>
		[Option(
			Title = "Transmit System Number",
			DefaultValue = Preamble.SystemCharacter
			)]
		public Preamble TransmitSystemNumber
		{
			// The property is named TransmitSystemNumber but is typed Preamble and stored in
			// Int03. Renaming it changes the notification name passed to Set.
			get { return (Preamble) (base.Memento.Int03 ?? (int) preambleDefaultValue); }
			set { base.Set(base.Memento.Int03, (int) value, newValue => base.Memento.Int03 = newValue, "TransmitSystemNumber"); }
		}

		#endregion

		#region TransmitCheckDigit

		/// <summary>
		/// Gets or sets the value of the TransmitCheckDigit option.
		/// </summary>
		[Option(
			Title = "Transmit Check Digit",
			DefaultValue = true
			)]
		public bool TransmitCheckDigit
		{
			// This uses Bool02 because Bool01 already holds ConvertToUpcA. A null slot reads back
			// as true.
			get { return base.Memento.Bool02 ?? transmitCheckDigitDefaultValue; }
			set { base.Set(base.Memento.Bool02, value, newValue => base.Memento.Bool02 = newValue, "TransmitCheckDigit"); }
		}

		#endregion

		#endregion

		bool global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
		int global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.DeviceSdkId
		{
			get { return base.DeviceSdkId; }
			set { base.DeviceSdkId = value; }
		}
		int global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.DecoderId
		{
			get { return base.DecoderId; }
		}
		string global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.Name
		{
			get { return base.Name; }
		}
		global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.Memento
		{
			get { return base.Memento; }
			set { base.Memento = value; }
		}
		#endregion
	}
}
