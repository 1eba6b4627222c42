// Stand-in for java.net URI/URL/URLEncoder/URLDecoder.
namespace Java.Net
{
	/// <summary>
	/// java.net names over System.Uri and WebUtility; the encoder and decoder ignore the charset
	/// argument, which Java honours.
	/// </summary>
	public class URI : Java.Lang.Object
	{
		readonly System.Uri uri;
		public URI(string str) { uri = new System.Uri(str, System.UriKind.RelativeOrAbsolute); }
		public string Host => uri.IsAbsoluteUri ? uri.Host : null;
		public string Scheme => uri.IsAbsoluteUri ? uri.Scheme : null;
		public string Path => uri.IsAbsoluteUri ? uri.AbsolutePath : uri.OriginalString;
		public int Port => uri.IsAbsoluteUri ? uri.Port : -1;
		public override string ToString() => uri.OriginalString;
	}

	public class URL : Java.Lang.Object
	{
		readonly System.Uri uri;
		public URL(string spec) { uri = new System.Uri(spec); }
		public string Host => uri.Host;
		public string Protocol => uri.Scheme;
		public string Path => uri.AbsolutePath;
		public string Query => uri.Query.TrimStart('?');
		public int Port => uri.IsDefaultPort ? -1 : uri.Port;
		public override string ToString() => uri.OriginalString;
	}

	public static class URLEncoder
	{
		public static string Encode(string s, string enc) => System.Net.WebUtility.UrlEncode(s);
	}

	public static class URLDecoder
	{
		public static string Decode(string s, string enc) => System.Net.WebUtility.UrlDecode(s);
	}
}
