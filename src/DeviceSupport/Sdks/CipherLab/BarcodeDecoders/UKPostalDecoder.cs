/*
 * Exposes the UK Postal decoder's single option, whether the check digit is transmitted, stored in
 * the Bool01 slot of the decoder memento. IBarcodeDecoder is implemented by forwarding each member
 * to the base class.
 */
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;




namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	[global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class UKPostalDecoder : CipherLabDecoderBase, IUKPostalDecoder
	{
		#region Fields

		#region Static

		/// <summary>
		/// Defaults to true, so a memento whose Bool01 is null reports transmission on.
		/// </summary>
		private const bool transmitCheckDigitDefaultValue = true;

		#endregion

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="UKPostalDecoder" /> class
		/// with default values.
		/// </summary>
		public UKPostalDecoder()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UKPostalDecoder" /> class
		/// from the specified memento.
		/// </summary>
		public UKPostalDecoder(global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento momento)
			: base(momento,
				114,
				"UKPostal")
		{
		}

		#endregion

		#region IBarcodeDecoder members

		#region Memento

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
			// Only a null slot yields true by default; an explicit false stored in Bool01 is
			// returned as false.
			get { return base.Memento.Bool01 ?? transmitCheckDigitDefaultValue; }
			// Set receives the raw slot value, which may be null, together with the new flag and a
			// lambda that writes Bool01.
			set { base.Set(base.Memento.Bool01, value, newValue => base.Memento.Bool01 = newValue, "TransmitCheckDigit"); }
		}

		#endregion

		#endregion

		/// <summary>
		/// These explicit implementations are visible only through an IBarcodeDecoder reference and
		/// simply read or write the base members.
		/// </summary>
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
		/// <summary>
		/// A memento assigned here whose Bool01 is null makes TransmitCheckDigit read true again.
		/// </summary>
		global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.Memento
		{
			get { return base.Memento; }
			set { base.Memento = value; }
		}
		#endregion
	}
}
