/*
 * Two screen orientations; Portrait is zero and so the default.
 */
using System.Reflection;

namespace Lanrabex.UI
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public enum ScreenOrientation
	{
		Portrait,
		Landscape
	}
}
