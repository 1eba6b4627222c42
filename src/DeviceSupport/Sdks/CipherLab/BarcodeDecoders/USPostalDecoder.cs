/*
 * Describes the US postal decoder and its three on/off options: Planet, Postnet and check digit
 * transmission. These are stored in the memento's Bool01, Bool02 and Bool03 slots. Each getter
 * treats an unset slot as true. Each setter hands the change to the inherited Set, along with a
 * callback that writes the slot.
 */
namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	using Calcium.UserOptionsModel;
	using Lanrabex.DeviceSupport.BarcodeModel;
	using System.Reflection;




	[ObfuscationAttribute(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class USPostalDecoder : CipherLabDecoderBase, IUSPostalDecoder
	{
		#region Fields

		/// <summary>
		/// These constants feed the option attributes only. The getters use the literal true, so
		/// changing one of these constants leaves the getter's fallback unchanged.
		/// </summary>
		private const bool planetEnabledDefaultValue = true;
		private const bool postnetEnabledDefaultValue = true;
		private const bool transmitCheckDigitDefaultValue = true;

		#endregion Fields

		#region Constructors

		public USPostalDecoder()
			:this(null)
		{
		}

         /// <summary>
         /// Forwards the memento, the fixed number 22 and the name "USPostal" to the base.
         /// </summary>
         public USPostalDecoder(BarcodeDecoderMemento momento)
            : base(momento, 22, "USPostal")
         {
         }

		#endregion Constructors

		#region Properties

		[Option(Title = "Planet", DefaultValue = planetEnabledDefaultValue)]
		public bool EnablePlanet
		{
			get { return Memento.Bool01 ?? true; }
			set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue); }
		}

		[Option(Title = "Postnet", DefaultValue = postnetEnabledDefaultValue)]
		public bool EnablePostnet
		{
			get { return Memento.Bool02 ?? true; }
			set { Set(Memento.Bool02, value, newValue => Memento.Bool02 = newValue); }
		}

		[Option(Title = "Transmit Check Digit", DefaultValue = transmitCheckDigitDefaultValue)]
		public bool TransmitCheckDigit
		{
			get { return Memento.Bool03 ?? true; }
			set { Set(Memento.Bool03, value, newValue => Memento.Bool03 = newValue); }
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
