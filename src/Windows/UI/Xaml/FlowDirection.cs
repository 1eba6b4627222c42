/*
 * Layout direction. LeftToRight is zero, so it is the default value.
 */
using System.Reflection;

namespace Windows.UI.Xaml
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public enum FlowDirection
    {
        LeftToRight,
        RightToLeft
    }
}
