/*
 * Audio formats a media entry can have, with Unknown as a separate value.
 */
using System.Reflection;

namespace YTExtractor
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public enum AudioType
    {
        Aac,
        Mp3,
        Vorbis,
        Unknown
    }
}
