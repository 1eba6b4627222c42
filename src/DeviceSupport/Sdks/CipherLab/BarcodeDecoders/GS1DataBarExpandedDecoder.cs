/*
 * Exposes the GS1 DataBar Expanded decoder's security level and field separator as properties
 * stored in the Int01 and String01 slots of the decoder memento. Getters fall back to a fixed
 * value when a slot is null. Setters pass the new value, a slot-writing lambda and the option name
 * to the base Set, and the security level is range-checked first. The IBarcodeDecoder members
 * forward to the base class.
 */
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;




namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	[global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class GS1DataBarExpandedDecoder : CipherLabDecoderBase, IGS1DataBarExpandedDecoder
	{
		#region Fields

		#region Static

		/// <summary>
		/// Returned while Int01 is null, and kept inside the 0 to 3 range the setter checks.
		/// </summary>
		private const int securityLevelDefaultValue = 1;
		private const string fieldSeparatorDefaultValue = "";

		#endregion

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="GS1DataBarExpandedDecoder" /> class
		/// with default values.
		/// </summary>
		public GS1DataBarExpandedDecoder()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GS1DataBarExpandedDecoder" /> class
		/// from the specified memento.
		/// </summary>
		public GS1DataBarExpandedDecoder(global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento momento)
			: base(momento,
				93,
				"Gs1DataBarExpanded")
		{
		}

		#endregion

		#region IBarcodeDecoder members

		#region Memento

		#region SecurityLevel

		/// <summary>
		/// Gets or sets the value of the SecurityLevel option.
		/// </summary>
		[OptionIntRange(Title = "Security Level", DefaultValue = securityLevelDefaultValue, MinValue = 0, MaxValue = 3)]
		public int SecurityLevel
		{
			// An unset level reads as 1, not 0, so a decoder with nothing stored differs from one
			// explicitly set to 0.
			get { return base.Memento.Int01 ?? securityLevelDefaultValue; }
			// A value outside 0 to 3, for example -1 or 4, fails the check before Set runs, so
			// this setter never writes it to Int01.
			set { AssertArg.IsBetweenInclusive(0, 3, value, "value", "SecurityLevel", "C:\\TS\\Browser\\Mono\\Source\\DeviceSupport\\DeviceSupport\\Sdks\\CipherLab\\Decoders\\GS1DataBarExpandedDecoder.cs", 40); base.Set(base.Memento.Int01, value, newValue => base.Memento.Int01 = newValue, "SecurityLevel"); }
		}

		#endregion

		#region FieldSeparator

		/// <summary>
		/// Gets or sets the value of the FieldSeparator option.
		/// </summary>
		[Option(
			Title = "Field Separator",
			DefaultValue = ""
			)]
		public string FieldSeparator
		{
			// A null String01 reads as the empty string, so callers of this getter never receive
			// null.
			get { return base.Memento.String01 ?? ""; }
			// Set receives the raw slot value, which may be null, as the current value, rather
			// than the empty string the getter reports.
			set { base.Set(base.Memento.String01, value, newValue => base.Memento.String01 = newValue, "FieldSeparator"); }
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
		/// Replacing the memento through the interface makes both options read the new slots, with
		/// null slots reverting to their fallbacks.
		/// </summary>
		global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.Memento
		{
			get { return base.Memento; }
			set { base.Memento = value; }
		}
		#endregion
	}
}
