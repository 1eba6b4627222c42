/*
 * Describes the QR code decoder. It declares no options of its own and exposes its inherited state
 * through the IBarcodeDecoder members.
 */
namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	using Calcium.UserOptionsModel;
	using Lanrabex.DeviceSupport.BarcodeModel;
	using System.Reflection;




	[ObfuscationAttribute(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class QRCodeDecoder : CipherLabDecoderBase, IQRCodeDecoder
	{
		#region Constructors

		public QRCodeDecoder()
			:this(null)
		{
		}

         /// <summary>
         /// Passes the memento, the fixed number 111 and the name "QRcode" to the base. The
         /// parameterless constructor arrives here with a null memento.
         /// </summary>
         public QRCodeDecoder(BarcodeDecoderMemento momento)
            : base(momento, 111, "QRcode")
         {
         }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Each interface member forwards to the inherited member of the same name.
		/// </summary>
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
