/*
 * Lists the states an application bar moves between.
 */
using System.Reflection;

namespace Lanrabex.UI.Controls
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum ApplicationBarState
	{
		/// <summary>
		/// Normal is zero, so it is an unset field's value.
		/// </summary>
		Normal,
		Expanded,
        TopContentOnly,
        Minimized,
        MinimizedExpanded,
        TopContentMode,
        TopContentExpanded,
        Back,
        Hidden,
        Ready
	}
}
