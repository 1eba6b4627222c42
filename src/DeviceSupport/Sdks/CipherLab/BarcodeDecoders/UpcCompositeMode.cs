/*
 * Three UPC composite settings, stored as 0 to 2: the UPC is never linked, always linked, or the
 * decoder auto-discriminates.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Specify UPC composite mode.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum UpcCompositeMode
	{
		UpcNeverLinked = 0,
		UpcAlwaysLinked = 1,
		AutoDiscriminate = 2
	}
}
