using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Panasonic.Toughpad
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public abstract class ToughpadDecoderBase : BarcodeDecoderBase
	{
		/// <summary>
		/// 60 is the Toughpad SDK id, passed to BarcodeDecoderBase for every Toughpad decoder.
		/// </summary>
		protected ToughpadDecoderBase(BarcodeDecoderMemento memento, int decoderId, string name)
			: base(memento, decoderId, name, 60)
		{
		}
	}
}
