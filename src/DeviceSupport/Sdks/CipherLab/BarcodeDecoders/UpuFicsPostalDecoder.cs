/*
 * Describes the UPU FICS postal decoder. It declares no options and exposes only inherited members
 * through IBarcodeDecoder.
 */
namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	using Calcium.UserOptionsModel;
	using Lanrabex.DeviceSupport.BarcodeModel;
	using System.Reflection;




	[ObfuscationAttribute(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class UpuFicsPostalDecoder : CipherLabDecoderBase, IUpuFicsPostalDecoder
	{
		#region Constructors

		public UpuFicsPostalDecoder()
			:this(null)
		{
		}

         /// <summary>
         /// Gives the base the memento, the fixed number 125 and the name "UPUFICSPostal". The
         /// parameterless constructor supplies null.
         /// </summary>
         public UpuFicsPostalDecoder(BarcodeDecoderMemento momento)
            : base(momento, 125, "UPUFICSPostal")
         {
         }

		#endregion Constructors

		#region Properties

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


		/// <summary>
		/// DecoderId and Name have only getters here, so callers cannot change them through the
		/// interface.
		/// </summary>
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
