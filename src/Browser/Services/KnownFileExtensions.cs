using System.Collections.Generic;

namespace Lanrabex.Browser.Services
{
	class KnownFileExtensions
	{
		/// <summary>
		/// Extensions of media files the device can play, with the leading dot, in lower case.
		/// </summary>
		public ISet<string> PlayableExtensions { get; } = new HashSet<string>
		{
			".mp3", ".mp4", ".m4a", ".m4v", ".3gp", ".aac", ".wav", ".ogg", ".webm", ".mkv", ".flac"
		};

		/// <summary>
		/// Extensions of pages the browser shows rather than downloads.
		/// </summary>
		public ISet<string> PageExtensions { get; } = new HashSet<string>
		{
			"", ".htm", ".html", ".xhtml", ".php", ".asp", ".aspx", ".jsp", ".cgi", ".shtml"
		};
	}
}
