using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// This enum defines security, control for confidence factor for Code 128, code/93/32.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum SecurityLevel
	{
		/// <summary>
		/// Level0 is 0 and is the default; the level number equals the value.
		/// </summary>
		Level0 = 0,
		Level1 = 1,
		Level2 = 2,
		Level3 = 3,
	}
}
