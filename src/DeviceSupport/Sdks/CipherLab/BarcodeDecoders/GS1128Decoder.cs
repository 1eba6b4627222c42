using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;




namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Settings for GS1-128. The slots are String01 = Mark1, String02 = Mark2, String03 =
	/// FieldSeparator and Bool01 = EnableApplicationIdentifier.
	/// </summary>
	[global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class GS1128Decoder : CipherLabDecoderBase, IGS1128Decoder
	{
		#region Fields

		#region Static

		/// <summary>
		/// These string constants are not used by the getters, which fall back to an inline "".
		/// Keep both in step if the default changes.
		/// </summary>
		private const string applicationIdentifierMark1DefaultValue = "";
		private const string applicationIdentifierMark2DefaultValue = "";
		private const bool applicationIdentifierEnabledDefaultValue = false;
		private const string fieldSeparatorDefaultValue = "";

		#endregion

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="GS1128Decoder" /> class
		/// with default values.
		/// </summary>
		public GS1128Decoder()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GS1128Decoder" /> class
		/// from the specified memento.
		/// </summary>
		public GS1128Decoder(global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento momento)
			: base(momento,
				85,
				"Gs1128")
		{
		}

		#endregion

		#region IBarcodeDecoder members

		#region Memento

		#region ApplicationIdentifierMark1

		/// <summary>
		/// Gets or sets the value of the ApplicationIdentifierMark1 option.
		/// </summary>
		[Option(
			Title = "Application Identifier Mark 1",
			DefaultValue = ""
			)]
		public string ApplicationIdentifierMark1
		{
			// A null String01 reads as "", so callers never get null back. A null assigned through
			// the setter is still passed on to Set.
			get { return base.Memento.String01 ?? ""; }
			set { base.Set(base.Memento.String01, value, newValue => base.Memento.String01 = newValue, "ApplicationIdentifierMark1"); }
		}

		#endregion

		#region ApplicationIdentifierMark2

		/// <summary>
		/// Gets or sets the value of the ApplicationIdentifierMark2 option.
		/// </summary>
		[Option(
			Title = "Application Identifier Mark 2",
			DefaultValue = ""
			)]
		public string ApplicationIdentifierMark2
		{
			get { return base.Memento.String02 ?? ""; }
			set { base.Set(base.Memento.String02, value, newValue => base.Memento.String02 = newValue, "ApplicationIdentifierMark2"); }
		}

		#endregion

		#region EnableApplicationIdentifier

		/// <summary>
		/// Gets or sets the value of the EnableApplicationIdentifier option.
		/// </summary>
		[Option(
			Title = "Application Identifier",
			DefaultValue = false
			)]
		public bool EnableApplicationIdentifier
		{
			// Without a stored value, the application identifier is reported as off.
			get { return base.Memento.Bool01 ?? applicationIdentifierEnabledDefaultValue; }
			set { base.Set(base.Memento.Bool01, value, newValue => base.Memento.Bool01 = newValue, "EnableApplicationIdentifier"); }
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
			// This separator lives in String03. The DataBar Expanded decoder keeps its own
			// FieldSeparator in String01 of its own memento.
			get { return base.Memento.String03 ?? ""; }
			set { base.Set(base.Memento.String03, value, newValue => base.Memento.String03 = newValue, "FieldSeparator"); }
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
