/*
 * Names the four edges of a rectangle; Left is value 0 and the default.
 */
using System.Reflection;

namespace Lanrabex.UI.Controls
{
    [Obfuscation(
        Exclude = true,
        Feature = "renaming",
        ApplyToMembers = true)]
    public enum Side
    {
        Left,
        Top,
        Right,
        Bottom
    }
}
