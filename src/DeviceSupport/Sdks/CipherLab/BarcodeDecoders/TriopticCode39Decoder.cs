/*
 * Describes the Trioptic Code 39 decoder. It holds no options of its own and forwards the
 * IBarcodeDecoder members to the inherited ones.
 */
namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	using Calcium.UserOptionsModel;
	using Lanrabex.DeviceSupport.BarcodeModel;
	using System.Reflection;




	[ObfuscationAttribute(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class TriopticCode39Decoder : CipherLabDecoderBase, ITriopticCode39Decoder
	{
		#region Constructors

		public TriopticCode39Decoder()
			:this(null)
		{
		}

         /// <summary>
         /// Passes the memento, the fixed number 101 and the name "TriopticCode39" to the base. The
         /// parameterless form passes null.
         /// </summary>
         public TriopticCode39Decoder(BarcodeDecoderMemento momento)
            : base(momento, 101, "TriopticCode39")
         {
         }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// These members are reached only through an IBarcodeDecoder reference, and each one
		/// forwards to the inherited member.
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
