/*
 * Content types for local serving, each member's DescriptionAttribute holding its MIME type
 * string, together with a mode that chooses binary or text serialization. Values run 0 to 26 in
 * declaration order, so a type appended at the end leaves the existing numbers unchanged.
 */
using System.ComponentModel;

namespace Lanrabex.Browser.FileServer
{
	/// <summary>
	/// Whether content is written as raw bytes or as text; Binary is zero and so is the default.
	/// </summary>
	enum ContentSerializationMode {
		Binary = 0,
		Text = 1
	}

	/// <summary>
	/// The MIME string lives in each DescriptionAttribute, not in the member name; for example,
	/// TextHtml has value 9 and carries text/html.
	/// </summary>
	enum LocalServerContentType
	{
		[Description("audio/x-ms-wma")]
		AudioWma = 0,

		[Description("audio/aac")]
		AudioAac = 1,

		[Description("audio/vorbis")]
		AudioVorbis = 2,

		[Description("audio/mpeg")]
		AudioMp3 = 3,

		[Description("audio/l24")]
		AudioL24 = 4,

		[Description("audio/ogg")]
		AudioOgg = 5,

		[Description("audio/webm")]
		AudioWebm = 6,

		[Description("text/javascript")]
		TextJavaScript = 7,

		[Description("text/css")]
		TextCss = 8,

		[Description("text/html")]
		TextHtml = 9,

		[Description("text/rtf")]
		TextRtf = 10,

		[Description("text/plain")]
		TextPlain = 11,

		[Description("text/xml")]
		TextXml = 12,

		[Description("text/csv")]
		TextCsv = 13,

		[Description("image/png")]
		ImagePng = 14,

		[Description("image/jpeg")]
		ImageJpeg = 15,

		[Description("image/x-icon")]
		ImageIcon = 16,

		[Description("image/svg+xml")]
		ImageSvg = 17,

		[Description("image/gif")]
		ImageGif = 18,

		[Description("video/avi")]
		VideoAvi = 19,

		[Description("video/mpeg")]
		VideoMpeg = 20,

		[Description("video/quicktime")]
		VideoQuickTime = 21,

		[Description("video/webm")]
		VideoWebm = 22,

		[Description("video/x-ms-wmv")]
		VideoWmv = 23,

		[Description("video/mp4")]
		VideoMp4 = 24,

		[Description("application/zip")]
		ApplicationZip = 25,

		/// <summary>
		/// ApplicationGzip, like AudioWma, ImageIcon and VideoWmv, carries an x- prefixed MIME
		/// type.
		/// </summary>
		[Description("application/x-gzip")]
		ApplicationGzip = 26
	}
}
