/*
 * Whether navigation is normal, at zero and the default, or full screen at one, each with a
 * description.
 */
using System.ComponentModel;
using System.Reflection;

namespace Lanrabex.Browser.Views
{
	[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum ScreenMode
	{
		[Description("Non-full screen mode")]
		Normal = 0x000000000,
		[Description("Navigate to a URL in full screen mode")]
		FullScreen = 0x00000001
	}
}
