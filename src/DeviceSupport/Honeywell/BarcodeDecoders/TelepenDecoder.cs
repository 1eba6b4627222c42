/*
 * Exposes the Telepen decoder settings stored in a memento. The length limits use its length
 * fields, and the old-style flag uses the generic Bool01 slot. Each setter passes the current
 * value, the new value and a lambda that writes the memento to the base Set method. Interface
 * members forward to the base members.
 */
using Android.Graphics;
using Calcium.UserOptionsModel;
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.IO;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class TelepenDecoder : HoneywellDecoderWithLengthBase, ITelepenDecoder, IBarcodeDecoderWithLength, IBarcodeDecoder
	{
		internal const bool oldStyleEnabledDefaultValue = false;
		/// <summary>
		/// The Option attributes read these constants, so the advertised defaults are 1 and 60
		/// unless these change.
		/// </summary>
		internal const int minimumLengthDefaultValue = 1;
		internal const int maximumLengthDefaultValue = 60;

		/// <summary>
		/// Passes the number 30 and the name to the base. The other constructor supplies a null
		/// memento.
		/// </summary>
		public TelepenDecoder(BarcodeDecoderMemento memento)
			: base(memento, 30, "Telepen") { }
		public TelepenDecoder()
			: this(null) { }

		[Option(Title = "Old Style", DefaultValue = oldStyleEnabledDefaultValue)]
		public bool? OldStyleEnabled
		{
			// Bool01 is shared storage. Null means unset and is returned as null, not as the false
			// default.
			get { return this.Memento.Bool01; }
			// The lambda's parameter type matches Bool01, so null is stored as null.
			set { Set(Memento.Bool01, value, (bool? newValue) => { Memento.Bool01 = newValue; }, "OldStyleEnabled"); }
		}

		[Option(Title = "Minimum Length", DefaultValue = minimumLengthDefaultValue)]
		public override int? MinimumLength
		{
			get { return this.Memento.MinimumLength; }
			set { Set(Memento.MinimumLength, value, newValue => { Memento.MinimumLength = newValue; }, "MinimumLength"); }
		}

		[Option(Title = "Maximum Length", DefaultValue = maximumLengthDefaultValue)]
		public override int? MaximumLength
		{
			get { return this.Memento.MaximumLength; }
			set { Set(Memento.MaximumLength, value, newValue => { Memento.MaximumLength = newValue; }, "MaximumLength"); }
		}

		bool IBarcodeDecoder.Enabled { get { return Enabled; } set { Enabled = value; } }
		int IBarcodeDecoder.DeviceSdkId { get { return DeviceSdkId; } set { DeviceSdkId = value; } }

		int IBarcodeDecoder.DecoderId
		{ get { return DecoderId; } }

		string IBarcodeDecoder.Name
		{ get { return Name; } }

		BarcodeDecoderMemento IBarcodeDecoder.Memento { get { return Memento; } set { Memento = value; } }

	}
}
