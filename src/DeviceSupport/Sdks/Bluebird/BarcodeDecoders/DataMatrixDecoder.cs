/*
 * Stores the Data Matrix inverse and mirror-image choices as ints in the memento's Int01 and Int02
 * slots, converting to and from the InverseMode and DecodeMirrorImagesEnum enums on each access.
 * Setters send the stored value, the new value, a slot-writing delegate and the property name to
 * the base Set method. The IBarcodeDecoder members forward to the base class.
 */
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
	[System.Reflection.Obfuscation (Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class DataMatrixDecoder : BluebirdDecoderBase, IDataMatrixDecoder
	{
		const InverseMode inverseDefaultValue = InverseMode.RegularOnly;
		const DecodeMirrorImagesEnum decodeMirrorImagesDefaultValue = DecodeMirrorImagesEnum.Never;

		#region Constructors

		public DataMatrixDecoder () : this ((BarcodeDecoderMemento) null)
		{
		}

		/// <summary>
		/// The number and name go to the base constructor, and each decoder class shown here passes
		/// a different number.
		/// </summary>
		public DataMatrixDecoder (BarcodeDecoderMemento momento) : base (momento, 80, "Data Matrix")
		{
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Select 'Regular', 'Inverse' only or 'Regular and Inverse'. Default is 'RegularOnly'.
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
				// The enum is widened to its underlying int before it is stored, so renumbering
				// the InverseMode members changes what saved mementos mean.
				Set (Memento.Int01, (int?) value, newValue => Memento.Int01 = newValue, "Inverse");
			}
		}

		/// <summary>
		/// Set decode mirror images 'Never', 'Always' or 'Auto Detect'. Default is 'Never'.
		/// </summary>
		[Option (
			Title = "Decode Mirror Images",
			DefaultValue = decodeMirrorImagesDefaultValue
		)]
		public DecodeMirrorImagesEnum DecodeMirrorImages
		{
			get { return (DecodeMirrorImagesEnum?) Memento.Int02 ?? default (DecodeMirrorImagesEnum); }
			set
			{
				Set (Memento.Int02, (int?) value, newValue => Memento.Int02 = newValue, "DecodeMirrorImages");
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
