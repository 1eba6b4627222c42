/*
 * Exposes the GS1 DataBar-14 decoder's two user options as properties: a UPC/EAN conversion flag
 * stored in the Bool01 slot of the decoder memento and a security level stored in Int01. Each
 * getter reads its nullable slot and falls back to a constant when the slot is null. Each setter
 * passes the current slot value, the new value, a lambda that writes the slot, and the option name
 * to the base Set. The IBarcodeDecoder members forward to the base class.
 */
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;




namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	[global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class GS1DataBar14Decoder : CipherLabDecoderBase, IGS1DataBar14Decoder
	{
		#region Fields

		#region Static

		/// <summary>
		/// Returned only while Bool01 is null, so an unset memento reads as conversion off.
		/// </summary>
		private const bool convertToUpcEanDefaultValue = false;
		/// <summary>
		/// Returned while Int01 is null. It must stay inside the 0 to 3 range that both the setter
		/// and the OptionIntRange attribute accept.
		/// </summary>
		private const int securityLevelDefaultValue = 1;

		#endregion

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="GS1DataBar14Decoder" /> class
		/// with default values.
		/// </summary>
		public GS1DataBar14Decoder()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GS1DataBar14Decoder" /> class
		/// from the specified memento.
		/// </summary>
		public GS1DataBar14Decoder(global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento momento)
			: base(momento,
				91,
				"Gs1DataBar14")
		{
		}

		#endregion

		#region IBarcodeDecoder members

		#region Memento

		#region ConvertToUpcEan

		/// <summary>
		/// Gets or sets the value of the ConvertToUpcEan option.
		/// </summary>
		[Option(
			Title = "Convert to UPC EAN",
			DefaultValue = false
			)]
		public bool ConvertToUpcEan
		{
			get { return base.Memento.Bool01 ?? convertToUpcEanDefaultValue; }
			set { base.Set(base.Memento.Bool01, value, newValue => base.Memento.Bool01 = newValue, "ConvertToUpcEan"); }
		}

		#endregion

		#region SecurityLevel

		/// <summary>
		/// Gets or sets the value of the SecurityLevel option.
		/// </summary>
		[OptionIntRange(Title = "Security Level", DefaultValue = securityLevelDefaultValue, MinValue = 0, MaxValue = 3)]
		public int SecurityLevel
		{
			get { return base.Memento.Int01 ?? securityLevelDefaultValue; }
			// The range check runs before Set. A value such as 4 is rejected and never reaches
			// Int01, while 0 through 3 are stored as given.
			set { AssertArg.IsBetweenInclusive(0, 3, value, "value", "SecurityLevel", "C:\\TS\\Browser\\Mono\\Source\\DeviceSupport\\DeviceSupport\\Sdks\\CipherLab\\Decoders\\GS1DataBar14Decoder.cs", 52); base.Set(base.Memento.Int01, value, newValue => base.Memento.Int01 = newValue, "SecurityLevel"); }
		}

		#endregion

		#endregion

		/// <summary>
		/// These explicit implementations are reachable only through an IBarcodeDecoder reference,
		/// and each one simply reads or writes the matching base member.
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
		/// Assigning a memento here swaps the whole backing store. Afterwards both options read the
		/// new Bool01 and Int01, and any null slot reads as its default.
		/// </summary>
		global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.Memento
		{
			get { return base.Memento; }
			set { base.Memento = value; }
		}
		#endregion
	}
}
