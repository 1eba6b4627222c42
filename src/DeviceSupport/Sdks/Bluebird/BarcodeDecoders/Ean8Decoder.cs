/*
 * Adds one option to the EAN-8 decoder, the addendum Extend switch, which is stored in the
 * memento's Bool01 slot and read as true while that slot is null. The setter goes through the base
 * Set method with a slot-writing delegate, and the interface members forward to the base class.
 */
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
	[System.Reflection.Obfuscation (Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Ean8Decoder : BluebirdDecoderBase, IEan8Decoder
	{
		const bool extendDefaultValue = true;

		#region Constructors

		public Ean8Decoder () : this ((BarcodeDecoderMemento) null)
		{
		}

		public Ean8Decoder (BarcodeDecoderMemento momento) : base (momento, 90, "Ean8")
		{
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Turn extend two-digit and five-digit EAN addendum on and off. Default is true.
		/// </summary>
		[Option (
			Title = "Extend",
			DefaultValue = extendDefaultValue
		)]
		public bool Extend
		{
			// The fallback here is true, so a fresh memento reports Extend as on, and a null slot
			// can't be told apart from a stored true.
			get { return Memento.Bool01 ?? extendDefaultValue; }
			set
			{
				Set (Memento.Bool01, (bool?) value, newValue => Memento.Bool01 = newValue, "Extend");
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
