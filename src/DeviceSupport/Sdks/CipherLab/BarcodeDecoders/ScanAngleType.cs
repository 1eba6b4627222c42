/*
 * Chooses a wide or narrow scan angle, with Wide stored as 0 and Narrow as 1.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum ScanAngleType
	{
		Wide = 0,
		Narrow = 1,
	}
}
