/*
 * The three regions of an application bar that content can go into.
 */
using System.Reflection;

namespace Lanrabex.UI.Controls
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum ApplicationBarRegion
	{
		Toolbar,
		Menu,
        TopContent
	}
}
