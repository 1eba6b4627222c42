/*
 * Whether a page tile is being created, at zero and the default, or edited.
 */
using System.ComponentModel;
using System.Reflection;

namespace Lanrabex.Browser.Views {
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public enum PageTileEditMode {
        [Description("Create")]
        Create = 0,
        [Description("Edit")]
        Edit = 1
    }
}
