using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Controls concatenation of two consecutive symbols.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum Concatenation
	{
		/// <summary>
		/// Disable is 0, so an unset value leaves consecutive symbols unjoined.
		/// </summary>
		Disable = 0,
		Enable = 1,
		Auto = 2
	}
}
