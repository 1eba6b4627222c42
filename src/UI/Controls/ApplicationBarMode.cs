/*
 * Application bar display modes; Normal is zero, so it is the default.
 */
using System.Reflection;

namespace Lanrabex.UI.Controls
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum ApplicationBarMode
	{
		Normal,
		Minimized,
		Maximized,
		StatusBar,
		None
	}
}
