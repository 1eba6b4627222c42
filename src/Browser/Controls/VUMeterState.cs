/*
 * Lists three playback states for a VU meter; Paused is value 0, so an unset field reads as
 * Paused.
 */
using System.Reflection;

namespace Lanrabex.Browser.Controls
{
    [Obfuscation(
            Exclude = true,
            Feature = "renaming",
            ApplyToMembers = true)]
    public enum VUMeterState
    {
        Paused,
        Stopped,
        Playing
    }
}
