/*
 * Where downloads go: device storage at zero, which is the default, or external storage at one.
 */
using System.ComponentModel;
using System.Reflection;

namespace Lanrabex.Browser.Services
{
	[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public enum DownloadDestination
    {
		[Description("Device storage")]
		LocalStorage = 0,
		[Description("External storage")]
		ExternalStorage = 1
	}
}
