/*
 * Exposes the ISBT 128 concatenation and table-check switches as properties over the memento's
 * Bool01 to Bool03 slots. While its slot is null, ConcatenationEnabled falls back to false, and
 * CheckIsbt128Table and ConcatenationRedundancy fall back to true, matching the defaults the
 * Option attributes advertise. Setters pass the current slot value, the new value, a slot-writing
 * delegate and the property name to the base Set method. The IBarcodeDecoder members forward to
 * the base class.
 */
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
	[System.Reflection.Obfuscation (Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Isbt128Decoder : BluebirdDecoderBase, IIsbt128Decoder
	{
		const bool concatenationEnabledDefaultValue = false;
		const bool checkIsbt128TableDefaultValue = true;
		const bool concatenationRedundancyDefaultValue = true;

		#region Constructors

		public Isbt128Decoder () : this ((BarcodeDecoderMemento) null)
		{
		}

		public Isbt128Decoder (BarcodeDecoderMemento momento) : base (momento, 130, "ISBT128")
		{
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Determines whether or not linked barcodes are combined. Default is false.
		/// </summary>
		[Option (
			Title = "ConcatenationEnabled",
			DefaultValue = concatenationEnabledDefaultValue
		)]
		public bool ConcatenationEnabled
		{
			get { return Memento.Bool01 ?? concatenationEnabledDefaultValue; }
			set
			{
				Set (Memento.Bool01, (bool?) value, newValue => Memento.Bool01 = newValue, "ConcatenationEnabled");
			}
		}

		/// <summary>
		/// Validates ISBT 128 product codes. Default is true.
		/// </summary>
		[Option (
			Title = "Check ISBT 128 Table",
			DefaultValue = checkIsbt128TableDefaultValue
		)]
		public bool CheckIsbt128Table
		{
			// Because the fallback is true, a fresh memento has table checking on, and turning it
			// off needs an explicit false stored in Bool02.
			get { return Memento.Bool02 ?? checkIsbt128TableDefaultValue; }
			set
			{
				Set (Memento.Bool02, (bool?) value, newValue => Memento.Bool02 = newValue, "CheckIsbt128Table");
			}
		}

		/// <summary>
		/// Verifies the concatenation string. Default is true.
		/// </summary>
		[Option (
			Title = "Concatenation Redundancy",
			DefaultValue = concatenationRedundancyDefaultValue
		)]
		public bool ConcatenationRedundancy
		{
			// Read separately from ConcatenationEnabled, so this class keeps the redundancy flag
			// even while concatenation is off.
			get { return Memento.Bool03 ?? concatenationRedundancyDefaultValue; }
			set
			{
				Set (Memento.Bool03, (bool?) value, newValue => Memento.Bool03 = newValue, "ConcatenationRedundancy");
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
