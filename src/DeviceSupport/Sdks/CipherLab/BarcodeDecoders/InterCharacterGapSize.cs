using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Specify the gap size between characters to properly decode barcodes generated using different writing methods.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum InterCharacterGapSize
	{
		/// <summary>
		/// Values are the gap size numbers themselves rather than indexes, so zero matches no
		/// member.
		/// </summary>
		Normal = 6,
		Large = 10,
	}
}
