/*
 * Lists four display states for an image; Expanded is value 0 and the default.
 */
using System.Reflection;

namespace Lanrabex.UI.Xaml
{
    [Obfuscation(
        Exclude = true,
        Feature = "renaming",
        ApplyToMembers = true)]
    public enum ImageState
    {
        Expanded,
        SemiExpanded,
        Collapsed,
        Flipped
    }
}
