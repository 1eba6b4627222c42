using System;
using System.Linq;

namespace Lanrabex.Browser.Data
{
	class DomainToFileNameUtility
	{
		static readonly char[] invalidChars = "<>:\"/\\|?*".ToCharArray();

		/// <summary>
		/// The URL's host, e.g. "www.example.com" for "http://www.example.com/a", with any character
		/// a Windows file name can't hold replaced by '_'.
		/// </summary>
		public string ConvertDomainToWindowsFileName(string url)
		{
			string text = url.Contains("://") ? url : "http://" + url;
			string domain = Uri.TryCreate(text, UriKind.Absolute, out Uri uri) ? uri.Host : url;
			return new string(domain.Select(c => c < 32 || invalidChars.Contains(c) ? '_' : c).ToArray());
		}
	}
}
