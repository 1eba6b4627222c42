/*
 * Describes the USPS postal decoder. It has no options of its own, and its IBarcodeDecoder members
 * forward to the inherited ones.
 */
namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	using Calcium.UserOptionsModel;
	using Lanrabex.DeviceSupport.BarcodeModel;
	using System.Reflection;




	[ObfuscationAttribute(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class UspsPostalDecoder : CipherLabDecoderBase, IUspsPostalDecoder
	{
		#region Constructors

		public UspsPostalDecoder()
			:this(null)
		{
		}

         /// <summary>
         /// Passes the memento, the fixed number 124 and the name "USPSPostal" to the base.
         /// </summary>
         public UspsPostalDecoder(BarcodeDecoderMemento momento)
            : base(momento, 124, "USPSPostal")
         {
         }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Enabled, DeviceSdkId and Memento can be set through the interface, and those writes land
		/// on the inherited properties.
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
