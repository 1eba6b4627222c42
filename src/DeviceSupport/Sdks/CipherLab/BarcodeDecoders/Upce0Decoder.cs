/*
 * Describes the UPC-E decoder options: add-on 2 and add-on 5 modes, conversion to UPC-A, system
 * number transmission and check digit transmission. The add-on modes and the system number
 * preamble are kept as ints in Int01, Int02 and Int03, and the two flags in Bool01 and Bool02. A
 * null slot yields the default, and writes pass through the inherited Set.
 */
namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	using Calcium.UserOptionsModel;
	using Lanrabex.DeviceSupport.BarcodeModel;
	using System;
	using System.Reflection;




	[ObfuscationAttribute(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Upce0Decoder : CipherLabDecoderBase, IUpce0Decoder
	{
		#region Fields

		private const Addon addon2DefaultValue = Addon.IgnoresAddon;
		private const Addon addon5DefaultValue = Addon.IgnoresAddon;
		private const bool convertToUpcaDefaultValue = false;
		private const Preamble preambleDefaultValue = Preamble.SystemCharacter;
		private const bool transmitCheckDigitDefaultValue = true;

		#endregion Fields

		#region Constructors

		public Upce0Decoder()
			:this(null)
		{
		}

         /// <summary>
         /// Supplies the base with the memento, the fixed number 74 and the name "UpcE".
         /// </summary>
         public Upce0Decoder(BarcodeDecoderMemento momento)
            : base(momento, 74, "UpcE")
         {
         }

		#endregion Constructors

		#region Properties

		[Option(Title = "Addon 2", DefaultValue = addon2DefaultValue)]
		public Addon Addon2
		{
			get { return (Addon?) Memento.Int01 ?? Addon.IgnoresAddon; }
			// The enum is written as (int) value and read back through Addon?, so a round trip
			// returns the same member. For example, Addon2 set to IgnoresAddon reads back as
			// IgnoresAddon, and so does a null slot.
			set { Set(Memento.Int01, (int) value, newValue => Memento.Int01 = newValue); }
		}

		[Option(Title = "Addon 5", DefaultValue = addon5DefaultValue)]
		public Addon Addon5
		{
			get { return (Addon?) Memento.Int02 ?? Addon.IgnoresAddon; }
			set { Set(Memento.Int02, (int) value, newValue => Memento.Int02 = newValue); }
		}

		[Option(Title = "Convert to UPC-A", DefaultValue = convertToUpcaDefaultValue)]
		public bool ConvertToUpcA
		{
			// An unset slot reads as false, matching convertToUpcaDefaultValue.
			get { return Memento.Bool01 ?? false; }
			set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue); }
		}

		[Option(Title = "Transmit System Number", DefaultValue = preambleDefaultValue)]
		public Preamble TransmitSystemNumber
		{
			get { return (Preamble?) Memento.Int03 ?? Preamble.SystemCharacter; }
			set { Set(Memento.Int03, (int) value, newValue => Memento.Int03 = newValue); }
		}

		[Option(Title = "Transmit Check Digit", DefaultValue = transmitCheckDigitDefaultValue)]
		public bool TransmitCheckDigit
		{
			get { return Memento.Bool02 ?? true; }
			set { Set(Memento.Bool02, value, newValue => Memento.Bool02 = newValue); }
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
