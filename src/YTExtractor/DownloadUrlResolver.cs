using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using YoutubeExplode;
using YoutubeExplode.Videos.Streams;

namespace YTExtractor
{
    /// <summary>
    /// Finds the downloadable files of a YouTube video page, through YoutubeExplode.
    /// </summary>
    public static class DownloadUrlResolver
    {
        /// <summary>
        /// The files with both video and audio, best quality first. YoutubeExplode always
        /// deciphers signed URLs, so decryptSignature changes nothing.
        /// </summary>
        public static async Task<IEnumerable<VideoInfo>> GetDownloadUrlsAsync(string videoUrl, bool decryptSignature = true)
        {
            var client = new YoutubeClient();
            var video = await client.Videos.GetAsync(videoUrl);
            var manifest = await client.Videos.Streams.GetManifestAsync(video.Id);

            return manifest.GetMuxedStreams()
                .OrderByDescending(s => s.VideoQuality)
                .Select(s => new VideoInfo(video.Title, s.Url, "." + s.Container.Name))
                .ToList();
        }
    }

    public class VideoInfo
    {
        internal VideoInfo(string title, string downloadUrl, string videoExtension)
        {
            Title = title;
            DownloadUrl = downloadUrl;
            VideoExtension = videoExtension;
        }

        public string Title { get; }

        public string DownloadUrl { get; }

        /// <summary>
        /// The file extension with its dot, e.g. ".mp4".
        /// </summary>
        public string VideoExtension { get; }
    }
}
