/*
 * Describes the UPC-A decoder and its five options: two add-on modes, EAN-13 conversion, system
 * number transmission and check digit transmission. The enum options are kept as ints in the
 * memento's Int01 to Int03 slots, and the flags in Bool01 and Bool02. Getters fall back to the
 * listed defaults when a slot is null. Setters go through the inherited Set with a callback that
 * writes the slot.
 */
namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	using Calcium.UserOptionsModel;
	using Lanrabex.DeviceSupport.BarcodeModel;
	using System;
	using System.Reflection;




	[ObfuscationAttribute(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class UpcaDecoder : CipherLabDecoderBase, IUpcaDecoder
	{
		#region Fields

		/// <summary>
		/// These defaults are shown by the option attributes, and each getter repeats the same
		/// value as a literal.
		/// </summary>
		private const Addon addon2DefaultValue = Addon.IgnoresAddon;
		private const Addon addon5DefaultValue = Addon.IgnoresAddon;
		private const bool convertToEan13DefaultValue = false;
		private const Preamble preambleDefaultValue = Preamble.SystemCharacter;
		private const bool transmitCheckDigitDefaultValue = true;

		#endregion Fields

		#region Constructors

		public UpcaDecoder()
			:this(null)
		{
		}

         public UpcaDecoder(BarcodeDecoderMemento momento)
            : base(momento, 94, "UpcA")
         {
         }

		#endregion Constructors

		#region Properties

		[Option(Title = "Addon 2", DefaultValue = addon2DefaultValue)]
		public Addon Addon2
		{
			// Casting the nullable int to Addon? keeps null, so the ?? operator can supply the
			// default. A stored int outside the enum's members is cast through without a check.
			get { return (Addon?) Memento.Int01 ?? Addon.IgnoresAddon; }
			set { Set(Memento.Int01, (int) value, newValue => Memento.Int01 = newValue); }
		}

		[Option(Title = "Addon 5", DefaultValue = addon5DefaultValue)]
		public Addon Addon5
		{
			get { return (Addon?) Memento.Int02 ?? Addon.IgnoresAddon; }
			set { Set(Memento.Int02, (int) value, newValue => Memento.Int02 = newValue); }
		}

		[Option(Title = "Convert to EAN13", DefaultValue = convertToEan13DefaultValue)]
		public bool ConvertToEan13
		{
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
			// The check digit flag sits in Bool02 even though it is declared after Int03. The slot
			// choice, not the declaration order, decides where the value is kept.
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
