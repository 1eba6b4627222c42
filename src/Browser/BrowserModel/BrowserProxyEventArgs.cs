using System;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.BrowserModel
{
	/// <summary>
	/// Raised when the page asks for a file to be downloaded.
	/// </summary>
	public class DownloadRequestEventArgs : EventArgs
	{
		public DownloadRequestEventArgs(RemoteFile remoteFile)
		{
			RemoteFile = remoteFile;
		}

		public RemoteFile RemoteFile { get; }
	}

	/// <summary>
	/// The html source the page sent back, with the url it came from.
	/// </summary>
	public class UrlSourceInternal
	{
		public UrlSourceInternal(string url, string source)
		{
			Url = url;
			Source = source;
		}

		public string Url { get; }
		public string Source { get; }
	}
}
