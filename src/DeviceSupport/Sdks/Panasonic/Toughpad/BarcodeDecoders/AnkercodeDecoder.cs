/*
 * Represents the Ankercode symbology for the Toughpad reader as a ToughpadDecoderBase with a fixed
 * id and name. Its IBarcodeDecoder members are explicit and forward to the base, so the interface
 * and the base share one state.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Panasonic.Toughpad.BarcodeDecoders
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]
	public class AnkercodeDecoder
			: ToughpadDecoderBase, IAnkercodeDecoder
	{
		#region Constructors

		/// <summary>
		/// Fixes decoder id 1 and the name. The memento is handed to the base as given.
		/// </summary>
		public AnkercodeDecoder(BarcodeModel.BarcodeDecoderMemento momento)
				: base(momento, 1, "Ankercode")
		{ }

		#endregion

		#region IAnkercodeDecoder Members

		bool BarcodeModel.IBarcodeDecoder.Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		int BarcodeModel.IBarcodeDecoder.DeviceSdkId
		{
			get { return base.DeviceSdkId; }
			set { base.DeviceSdkId = value; }
		}

		int BarcodeModel.IBarcodeDecoder.DecoderId
		{
			get { return base.DecoderId; }
		}

		string BarcodeModel.IBarcodeDecoder.Name
		{
			get { return base.Name; }
		}

		BarcodeModel.BarcodeDecoderMemento BarcodeModel.IBarcodeDecoder.Memento
		{
			get { return base.Memento; }
			set { base.Memento = value; }
		}

		#endregion
	}
}
