using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// This enum defines the scanner report redundancy sufficiency.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum RedundancyLevel
	{
		/// <summary>
		/// Values start at 1, so the zero default of this enum matches no level.
		/// </summary>
		Level1 = 1,
		Level2 = 2,
		Level3 = 3,
		Level4 = 4,
	}
}
