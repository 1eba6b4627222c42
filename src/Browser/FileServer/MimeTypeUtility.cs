/*
 * Maps file paths to content types, and content types to MIME strings and serialization modes,
 * using three static tables. A path's extension is looked up in contentMappings to get a
 * LocalServerContentType. That type then keys headers for the MIME string and serializationModes
 * to choose text or binary output. Every lookup reports a miss as null rather than throwing, so
 * callers must check for null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Calcium;

namespace Lanrabex.Browser.FileServer
{
	internal class MimeTypeUtility
	{
		/// <summary>
		/// Keys include the leading dot, as Path.GetExtension returns it, and use the default
		/// case-sensitive comparer, so "photo.JPG" finds nothing. Several extensions share one type
		/// (.jpg and .jpeg, .html and .htm). The .webm extension maps to the audio type, and no
		/// extension leads to VideoWebm.
		/// </summary>
		static readonly Dictionary<String, LocalServerContentType> contentMappings =
			new Dictionary<String, LocalServerContentType>
				{
					{ ".aac", LocalServerContentType.AudioAac },
					{ ".l24", LocalServerContentType.AudioL24 },
					{ ".mp3", LocalServerContentType.AudioMp3 },
					{ ".ogg", LocalServerContentType.AudioOgg },
					{ ".vorbis", LocalServerContentType.AudioVorbis },
					{ ".webm", LocalServerContentType.AudioWebm },
					{ ".wma", LocalServerContentType.AudioWma },
					{ ".gzip", LocalServerContentType.ApplicationGzip },
					{ ".gif", LocalServerContentType.ImageGif },
					{ ".ico", LocalServerContentType.ImageIcon },
					{ ".jpg", LocalServerContentType.ImageJpeg },
					{ ".jpeg", LocalServerContentType.ImageJpeg },
					{ ".png", LocalServerContentType.ImagePng },
					{ ".svg", LocalServerContentType.ImageSvg },
					{ ".css", LocalServerContentType.TextCss },
					{ ".csv", LocalServerContentType.TextCsv },
					{ ".html", LocalServerContentType.TextHtml },
					{ ".htm", LocalServerContentType.TextHtml },
					{ ".js", LocalServerContentType.TextJavaScript },
					{ ".txt", LocalServerContentType.TextPlain },
					{ ".rtf", LocalServerContentType.TextRtf },
					{ ".xml", LocalServerContentType.TextXml },
					{ ".avi", LocalServerContentType.VideoAvi },
					{ ".mp4", LocalServerContentType.VideoMp4 },
					{ ".mpeg", LocalServerContentType.VideoMpeg },
					{ ".qt", LocalServerContentType.VideoQuickTime },
					{ ".wmv", LocalServerContentType.VideoWmv },
					{ ".zip", LocalServerContentType.ApplicationZip }
				};

		/// <summary>
		/// Holds an entry for every type that contentMappings can produce, plus VideoWebm, so
		/// GetMimeTypeName returns null only when the extension itself is unknown.
		/// </summary>
		static readonly Dictionary<LocalServerContentType, String> headers =
			new Dictionary<LocalServerContentType, String>
				{
					{ LocalServerContentType.AudioAac, "audio/x-aac" },
					{ LocalServerContentType.AudioL24, "audio/L24" },
					{ LocalServerContentType.AudioMp3, "audio/mpeg" },
					{ LocalServerContentType.AudioOgg, "audio/ogg" },
					{ LocalServerContentType.AudioVorbis, "audio/vorbis" },
					{ LocalServerContentType.AudioWebm, "audio/webm" },
					{ LocalServerContentType.AudioWma, "audio/x-ms-wma" },
					{ LocalServerContentType.ApplicationGzip, "application/gzip" },
					{ LocalServerContentType.ImageGif, "image/gif" },
					{ LocalServerContentType.ImageIcon, "image/x-icon" },
					{ LocalServerContentType.ImageJpeg, "image/jpeg" },
					{ LocalServerContentType.ImagePng, "image/png" },
					{ LocalServerContentType.ImageSvg, "image/svg+xml" },
					{ LocalServerContentType.TextCss, "text/css" },
					{ LocalServerContentType.TextCsv, "text/csv" },
					{ LocalServerContentType.TextHtml, "text/html" },
					{ LocalServerContentType.TextJavaScript, "text/javascript" },
					{ LocalServerContentType.TextPlain, "text/plain" },
					{ LocalServerContentType.TextRtf, "text/rtf" },
					{ LocalServerContentType.TextXml, "text/xml" },
					{ LocalServerContentType.VideoAvi, "video/avi" },
					{ LocalServerContentType.VideoMp4, "video/mp4" },
					{ LocalServerContentType.VideoMpeg, "video/mpeg" },
					{ LocalServerContentType.VideoQuickTime, "video/quicktime" },
					{ LocalServerContentType.VideoWebm, "video/webm" },
					{ LocalServerContentType.VideoWmv, "video/x-ms-wmv" },
					{ LocalServerContentType.ApplicationZip, "application/zip" },
				};

		static Dictionary<LocalServerContentType, ContentSerializationMode> serializationModes =
			new Dictionary<LocalServerContentType, ContentSerializationMode>
				{
					{ LocalServerContentType.AudioAac, ContentSerializationMode.Binary },
					{ LocalServerContentType.AudioL24, ContentSerializationMode.Binary },
					{ LocalServerContentType.AudioMp3, ContentSerializationMode.Binary },
					{ LocalServerContentType.AudioOgg, ContentSerializationMode.Binary },
					{ LocalServerContentType.AudioVorbis, ContentSerializationMode.Binary },
					{ LocalServerContentType.AudioWebm, ContentSerializationMode.Binary },
					{ LocalServerContentType.AudioWma, ContentSerializationMode.Binary },
					{ LocalServerContentType.ApplicationGzip, ContentSerializationMode.Binary },
					{ LocalServerContentType.ImageGif, ContentSerializationMode.Binary },
					{ LocalServerContentType.ImageIcon, ContentSerializationMode.Binary },
					{ LocalServerContentType.ImageJpeg, ContentSerializationMode.Binary },
					{ LocalServerContentType.ImagePng, ContentSerializationMode.Binary },
					{ LocalServerContentType.ImageSvg, ContentSerializationMode.Binary },
					{ LocalServerContentType.TextCss, ContentSerializationMode.Text },
					{ LocalServerContentType.TextCsv, ContentSerializationMode.Text },
					{ LocalServerContentType.TextHtml, ContentSerializationMode.Text },
					{ LocalServerContentType.TextJavaScript, ContentSerializationMode.Text },
					{ LocalServerContentType.TextPlain, ContentSerializationMode.Text },
					{ LocalServerContentType.TextRtf, ContentSerializationMode.Text },
					{ LocalServerContentType.TextXml, ContentSerializationMode.Text },
					{ LocalServerContentType.VideoAvi, ContentSerializationMode.Binary },
					{ LocalServerContentType.VideoMp4, ContentSerializationMode.Binary },
					{ LocalServerContentType.VideoMpeg, ContentSerializationMode.Binary },
					{ LocalServerContentType.VideoQuickTime, ContentSerializationMode.Binary },
					{ LocalServerContentType.VideoWebm, ContentSerializationMode.Binary },
					{ LocalServerContentType.VideoWmv, ContentSerializationMode.Binary },
					{ LocalServerContentType.ApplicationZip, ContentSerializationMode.Binary },
				};

		/// <summary>
		/// Returns the content type for a path's extension, or null when there is no extension or
		/// it is unlisted. Example: "site/index.htm" gives ".htm", which maps to TextHtml.
		/// </summary>
		static internal LocalServerContentType? GetContentType(String filePath)
		{
			AssertArg.IsNotNull(filePath, "filePath");

			var filePathExtension = Path.GetExtension(filePath);
			// An empty extension, as for "README" or a name ending in a dot, can match no key, so
			// it returns early.
			if (String.IsNullOrWhiteSpace(filePathExtension))
				return null;

			LocalServerContentType contentType;
			if (!contentMappings.TryGetValue(filePathExtension, out contentType))
				return null;

			return contentType;
		}

		/// <summary>
		/// Chains the two lookups: extension to content type, then content type to MIME string. For
		/// "song.mp3" that is ".mp3" to AudioMp3 to "audio/mpeg". An unknown extension stops at the
		/// first step with null.
		/// </summary>
		static internal String GetMimeTypeName(String filePath)
		{
			var contentType = GetContentType(filePath);
			if (contentType == null)
				return null;

			String header;
			if (headers.TryGetValue(contentType.Value, out header))
				return header;

			return null;
		}

		/// <summary>
		/// Tells the caller whether content of this type is handled as text or binary; a type
		/// absent from the table yields null.
		/// </summary>
		static internal ContentSerializationMode? GetContentSerializationMode(LocalServerContentType contentType)
		{
			ContentSerializationMode serializationMode;
			if (!serializationModes.TryGetValue(contentType, out serializationMode))
				return null;
			
			return serializationMode;
		}

		/// <summary>
		/// Used by HttpHeaderAppender to fill the Content-Type line. For example, ImageJpeg gives
		/// "image/jpeg", and a type with no entry gives null.
		/// </summary>
		static internal String GetContentHeader(LocalServerContentType contentType)
		{
			String contentHeader;
			if (!headers.TryGetValue(contentType, out contentHeader))
				return null;

			return contentHeader;
		}
	}
}
