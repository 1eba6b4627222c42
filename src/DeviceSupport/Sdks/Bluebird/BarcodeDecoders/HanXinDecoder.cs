/*
 * Holds the Han Xin inverse setting as an int in the memento's Int01 slot. It converts to
 * InverseMode on read and back to int on write through the base Set method, and the
 * IBarcodeDecoder members forward to the base class.
 */
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
	[System.Reflection.Obfuscation (Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class HanXinDecoder : BluebirdDecoderBase, IHanXinDecoder
	{
		const InverseMode inverseDefaultValue = InverseMode.RegularOnly;

		#region Constructors

		public HanXinDecoder () : this ((BarcodeDecoderMemento) null)
		{
		}

		public HanXinDecoder (BarcodeDecoderMemento momento) : base (momento, 110, "HanXin")
		{
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Select 'Regular', 'Inverse' only or 'Regular and Inverse'. Default is RegularOnly
		/// </summary>
		[Option (
			Title = "Inverse",
			DefaultValue = inverseDefaultValue
		)]
		public InverseMode Inverse
		{
			get { return (InverseMode?) Memento.Int01 ?? default (InverseMode); }
			set
			{
				// The stored int is the enum's underlying value, so a value saved here reads back
				// as the same member only while InverseMode keeps its numbering.
				Set (Memento.Int01, (int?) value, newValue => Memento.Int01 = newValue, "Inverse");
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
