/*
 * Declares a Japan Postal decoder that defines no options of its own. Apart from its constructors,
 * it only implements the IBarcodeDecoder members, each forwarding to the base class. Its state is
 * therefore just the base enable flag, SDK id, decoder id, name and memento.
 */
using Lanrabex.DeviceSupport.BarcodeModel;




namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	[global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class JapanPostalDecoder : CipherLabDecoderBase, IJapanPostalDecoder
	{
		#region Fields

		#region Static



		#endregion

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="JapanPostalDecoder" /> class
		/// with default values.
		/// </summary>
		public JapanPostalDecoder()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="JapanPostalDecoder" /> class
		/// from the specified memento.
		/// </summary>
		public JapanPostalDecoder(global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento momento)
			: base(momento,
				115,
				"JapanPostal")
		{
		}

		#endregion

		#region IBarcodeDecoder members

		#region Memento

		#endregion

		/// <summary>
		/// Enabled and DeviceSdkId are read-write through the interface. DecoderId and Name below
		/// have only getters, so interface callers cannot change them.
		/// </summary>
		bool global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
		int global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.DeviceSdkId
		{
			get { return base.DeviceSdkId; }
			set { base.DeviceSdkId = value; }
		}
		int global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.DecoderId
		{
			get { return base.DecoderId; }
		}
		string global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.Name
		{
			get { return base.Name; }
		}
		/// <summary>
		/// The memento can be replaced through the interface even though this class reads no option
		/// from it.
		/// </summary>
		global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.Memento
		{
			get { return base.Memento; }
			set { base.Memento = value; }
		}
		#endregion
	}
}
