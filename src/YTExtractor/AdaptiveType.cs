/*
 * Classifies a media entry as audio, video or neither. None is zero.
 */
namespace YTExtractor
{
    internal enum AdaptiveType
    {
        None,
        Audio,
        Video
    }
}
