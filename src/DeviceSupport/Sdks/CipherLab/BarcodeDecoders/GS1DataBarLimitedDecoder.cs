/*
 * Exposes the GS1 DataBar Limited decoder's UPC/EAN conversion flag and security level as
 * properties stored in the Bool01 and Int01 slots of the decoder memento. Getters fall back to
 * constants when a slot is null, and setters hand the new value and a slot-writing lambda to the
 * base Set. This decoder's security level uses a 1 to 4 range with default 3. The IBarcodeDecoder
 * members forward to the base class.
 */
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;




namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	[global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class GS1DataBarLimitedDecoder : CipherLabDecoderBase, IGS1DataBarLimitedDecoder
	{
		#region Fields

		#region Static

		/// <summary>
		/// Returned while Bool01 is null, so an unset memento reports conversion off.
		/// </summary>
		private const bool convertToUpcEanDefaultValue = false;
		/// <summary>
		/// The default 3 lies inside this decoder's own 1 to 4 range, which is shifted by one from
		/// the 0 to 3 range used by the DataBar-14 and Expanded decoders.
		/// </summary>
		private const int securityLevelDefaultValue = 3;

		#endregion

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="GS1DataBarLimitedDecoder" /> class
		/// with default values.
		/// </summary>
		public GS1DataBarLimitedDecoder()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GS1DataBarLimitedDecoder" /> class
		/// from the specified memento.
		/// </summary>
		public GS1DataBarLimitedDecoder(global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento momento)
			: base(momento,
				92,
				"Gs1DataBarLimited")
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
		[OptionIntRange(Title = "Security Level", DefaultValue = securityLevelDefaultValue, MinValue = 1, MaxValue = 4)]
		public int SecurityLevel
		{
			get { return base.Memento.Int01 ?? securityLevelDefaultValue; }
			// Here 0 is rejected and 4 accepted, the reverse of the sibling decoders. The
			// attribute's MinValue and MaxValue must match these bounds so the option UI offers
			// only values the setter accepts.
			set { AssertArg.IsBetweenInclusive(1, 4, value, "value", "SecurityLevel", "C:\\TS\\Browser\\Mono\\Source\\DeviceSupport\\DeviceSupport\\Sdks\\CipherLab\\Decoders\\GS1DataBarLimitedDecoder.cs", 52); base.Set(base.Memento.Int01, value, newValue => base.Memento.Int01 = newValue, "SecurityLevel"); }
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
		/// <summary>
		/// A memento assigned here becomes the source for both options; a null Int01 in it reads as
		/// 3.
		/// </summary>
		global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.Memento
		{
			get { return base.Memento; }
			set { base.Memento = value; }
		}
		#endregion
	}
}
