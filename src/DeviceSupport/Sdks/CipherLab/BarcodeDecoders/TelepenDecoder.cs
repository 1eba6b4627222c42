/*
 * Describes the Telepen decoder and its three user options, each kept in a numbered slot of the
 * shared memento: Length1 in Int01, Length2 in Int02 and Format in Int03. Getters fall back to a
 * default when the slot is null. Setters pass the old slot value, the new value and an assigning
 * callback to the inherited Set.
 */
namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	using Calcium.UserOptionsModel;
	using Lanrabex.DeviceSupport.BarcodeModel;
	using System.Reflection;




	[ObfuscationAttribute(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class TelepenDecoder : CipherLabDecoderBase, ITelepenDecoder
	{
		#region Fields

		/// <summary>
		/// These defaults feed the option attributes. lengthMaxDefaultValue also serves as the
		/// upper bound of both length ranges.
		/// </summary>
		private const int lengthMinDefaultValue = 4;
		private const int lengthMaxDefaultValue = 55;
		private const TelepenFormat telepenFormatDefaultValue = TelepenFormat.Ascii;

		#endregion Fields

		#region Constructors

		public TelepenDecoder()
			:this(null)
		{
		}

         public TelepenDecoder(BarcodeDecoderMemento momento)
            : base(momento, 90, "Telepen")
         {
         }

		#endregion Constructors

		#region Properties

		[OptionIntRange(Title = "Length 1", DefaultValue = lengthMinDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
		public int Length1
		{
			// An unset slot reads as 4, so a fresh memento reports lengths 4 to 55 before anything
			// is written.
			get { return Memento.Int01 ?? lengthMinDefaultValue; }
			set { Set(Memento.Int01, value, newValue => Memento.Int01 = newValue); }
		}

		[OptionIntRange(Title = "Length 2", DefaultValue = lengthMaxDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
		public int Length2
		{
			get { return Memento.Int02 ?? lengthMaxDefaultValue; }
			set { Set(Memento.Int02, value, newValue => Memento.Int02 = newValue); }
		}

		[Option(Title = "Format", DefaultValue = telepenFormatDefaultValue)]
		public TelepenFormat Format
		{
			get { return (TelepenFormat?)Memento.Int03 ?? default(TelepenFormat); }
			// The enum is stored as its int value. Changing which slot a property uses would make
			// existing mementos be read by the wrong property.
			set { Set(Memento.Int03, (int) value, newValue => Memento.Int03 = newValue); }
		}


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
      #endregion Properties
   }
}
