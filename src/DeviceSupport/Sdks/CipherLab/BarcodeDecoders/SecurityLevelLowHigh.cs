using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// This enum defines the scan sensitivity for 1D barcodes.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum SecurityLevelLowHigh
	{
		/// <summary>
		/// High is 0, so the unset default is the higher sensitivity.
		/// </summary>
		High = 0,
		Normal = 1,
	}
}
