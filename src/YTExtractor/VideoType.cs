/*
 * Video container kinds a media entry can have, with Unknown as the last value.
 */
using System.Reflection;

namespace YTExtractor
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public enum VideoType
    {
        Mobile,
        Flash,
        Mp4,
        WebM,
        Unknown
    }
}
