using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Specify whether the add-on is included with the next symbol.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum Addon
	{
		/// <summary>
		/// Values start at 1, so a zero default of this enum matches no member.
		/// </summary>
		IgnoresAddon = 1,
		AutoDiscriminate = 2,
	}
}
