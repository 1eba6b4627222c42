// Stand-in for android.net.Uri (parsed with System.Uri where absolute).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Android.Net
{
	public class Uri : Java.Lang.Object, Android.OS.IParcelable, Java.Lang.IComparable
	{
		readonly string text;
		Uri(string text) { this.text = text ?? ""; }

		public static readonly Uri Empty = new Uri("");
		public static Uri Parse(string uriString) => new Uri(uriString);
		/// <summary>
		/// The path is not encoded, so a space or '#' stays raw, unlike Android's fromFile.
		/// </summary>
		public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);
		public static Uri WithAppendedPath(Uri baseUri, string pathSegment) => new Uri(baseUri.text.TrimEnd('/') + "/" + Encode(pathSegment));
		/// <summary>
		/// EscapeDataString also escapes ! ' ( ) *, which Android's Uri.encode leaves as they are.
		/// </summary>
		public static string Encode(string s) => s == null ? null : System.Uri.EscapeDataString(s);
		/// <summary>
		/// WebUtility.UrlDecode also turns '+' into a space, which Android's Uri.decode leaves as
		/// '+'.
		/// </summary>
		public static string Decode(string s) => s == null ? null : WebUtility.UrlDecode(s);

		int SchemeEnd => text.IndexOf(':') is int i && i > 0 && !text.Substring(0, i).Contains('/') ? i : -1;
		public string Scheme => SchemeEnd > 0 ? text.Substring(0, SchemeEnd) : null;
		public string SchemeSpecificPart => SchemeEnd > 0 ? Decode(text.Substring(SchemeEnd + 1).Split('#')[0]) : Decode(text);
		public string EncodedSchemeSpecificPart => SchemeEnd > 0 ? text.Substring(SchemeEnd + 1).Split('#')[0] : text;
		public bool IsHierarchical => SchemeEnd < 0 || text.Length > SchemeEnd + 1 && text[SchemeEnd + 1] == '/';
		public bool IsOpaque => !IsHierarchical;
		public bool IsAbsolute => SchemeEnd > 0;
		public bool IsRelative => !IsAbsolute;

		System.Uri Sys => System.Uri.TryCreate(text, UriKind.Absolute, out var u) && IsHierarchical ? u : null;
		public string Host => Sys is System.Uri u && u.Host.Length > 0 ? u.Host : null;
		public int Port => Sys is System.Uri u && !u.IsDefaultPort ? u.Port : -1;
		public string Authority => Sys is System.Uri u && u.Authority.Length > 0 ? (u.UserInfo.Length > 0 ? u.UserInfo + "@" : "") + u.Authority : null;
		public string EncodedAuthority => Authority;
		public string UserInfo => Sys?.UserInfo is string s && s.Length > 0 ? s : null;
		public string Path => IsHierarchical ? Decode(EncodedPath) : null;
		public string EncodedPath => Sys is System.Uri u ? u.AbsolutePath : IsHierarchical ? text.Split('?', '#')[0] : null;
		public string Query => EncodedQuery is string q ? Decode(q) : null;
		public string EncodedQuery { get { var t = text.Split('#')[0]; int i = t.IndexOf('?'); return i < 0 || !IsHierarchical ? null : t.Substring(i + 1); } }
		public string Fragment { get { int i = text.IndexOf('#'); return i < 0 ? null : Decode(text.Substring(i + 1)); } }
		public string EncodedFragment { get { int i = text.IndexOf('#'); return i < 0 ? null : text.Substring(i + 1); } }
		public IList<string> PathSegments => (Path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries).ToList();
		public string LastPathSegment => PathSegments.LastOrDefault();

		IEnumerable<(string key, string value)> Pairs => (EncodedQuery ?? "").Split('&', StringSplitOptions.RemoveEmptyEntries)
			.Select(p => p.Split('=', 2)).Select(p => (Decode(p[0]), p.Length > 1 ? Decode(p[1]) : ""));
		public string GetQueryParameter(string key) => Pairs.Where(p => p.key == key).Select(p => p.value).FirstOrDefault();
		public IList<string> GetQueryParameters(string key) => Pairs.Where(p => p.key == key).Select(p => p.value).ToList();
		public ICollection<string> QueryParameterNames => Pairs.Select(p => p.key).Distinct().ToList();
		/// <summary>
		/// Case-sensitive: "FALSE" reads as true here, while Android lowercases the value first.
		/// </summary>
		public bool GetBooleanQueryParameter(string key, bool defaultValue) => GetQueryParameter(key) is string v ? v != "false" && v != "0" : defaultValue;

		public Builder BuildUpon() => new Builder(text);
		public Uri NormalizeScheme() => Scheme is string s && s != s.ToLowerInvariant() ? new Uri(s.ToLowerInvariant() + text.Substring(s.Length)) : this;
		public int CompareTo(Java.Lang.Object another) => string.CompareOrdinal(text, another?.ToString());
		public override string ToString() => text;
		public override bool Equals(object obj) => obj is Uri u && u.text == text;
		public override int GetHashCode() => text.GetHashCode();

		public sealed class Builder : Java.Lang.Object
		{
			string scheme, authority, path = "", fragment;
			readonly List<string> query = new List<string>();

			public Builder() { }
			internal Builder(string text)
			{
				var u = Parse(text);
				scheme = u.Scheme; authority = u.Authority; path = u.EncodedPath ?? ""; fragment = u.EncodedFragment;
				if (u.EncodedQuery != null) query.AddRange(u.EncodedQuery.Split('&'));
			}

			public Builder Scheme(string s) { scheme = s; return this; }
			public Builder Authority(string a) { authority = a; return this; }
			public Builder EncodedAuthority(string a) { authority = a; return this; }
			public Builder Path(string p) { path = string.Join("/", (p ?? "").Split('/').Select(Encode)); return this; }
			public Builder EncodedPath(string p) { path = p ?? ""; return this; }
			public Builder AppendPath(string segment) { path = path.TrimEnd('/') + "/" + Encode(segment); return this; }
			public Builder AppendEncodedPath(string segment) { path = path.TrimEnd('/') + "/" + segment; return this; }
			public Builder AppendQueryParameter(string key, string value) { query.Add(Encode(key) + "=" + Encode(value)); return this; }
			public Builder ClearQuery() { query.Clear(); return this; }
			public Builder EncodedQuery(string q) { query.Clear(); if (q != null) query.Add(q); return this; }
			public Builder Query(string q) => EncodedQuery(q == null ? null : Encode(q));
			public Builder Fragment(string f) { fragment = f == null ? null : Encode(f); return this; }
			public Builder EncodedFragment(string f) { fragment = f; return this; }
			public Uri Build() => new Uri((scheme != null ? scheme + ":" : "") + (authority != null ? "//" + authority : "") + path
				+ (query.Count > 0 ? "?" + string.Join("&", query) : "") + (fragment != null ? "#" + fragment : ""));
		}
	}
}
