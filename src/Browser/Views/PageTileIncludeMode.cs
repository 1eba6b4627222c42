/*
 * Scope of a page tile action: CurrentTab at zero, the default, or AllTabs, each with a
 * DescriptionAttribute label.
 */
using System.ComponentModel;
using System.Reflection;

namespace Lanrabex.Browser.Views
{
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public enum PageTileIncludeMode
    {
        [Description("Only this tile")]
        CurrentTab = 0,
		[Description("All pinned tiles")]
		AllTabs = 1
	}
}
