using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// The prefix added at preamble for send to host.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum Preamble
	{
		/// <summary>
		/// None is 0, so no preamble is sent unless one is chosen.
		/// </summary>
		None = 0,
		SystemCharacter = 1,
		SystemCharacterAndCtyCode = 2,
	}
}
