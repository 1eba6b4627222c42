using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Options for whether the decoder decodes barcodes captured as mirror image or not.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum MirrorImage
	{
		/// <summary>
		/// Never is 0, so mirrored barcodes are not decoded unless asked for.
		/// </summary>
		Never = 0,
		Always = 1,
		Auto = 2
	}
}
