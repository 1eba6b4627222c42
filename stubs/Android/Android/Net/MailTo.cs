// Stand-in for android.net.MailTo: the parts of a mailto: URL.
using System;
using System.Collections.Generic;

namespace Android.Net
{
	public class MailTo : Java.Lang.Object
	{
		public const string MailtoScheme = "mailto:";
		readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public static bool IsMailTo(string url) => url != null && url.StartsWith(MailtoScheme, StringComparison.OrdinalIgnoreCase);

		/// <summary>The address before '?' and each query field; a "to" field is added to the address.</summary>
		public static MailTo Parse(string url)
		{
			if (!IsMailTo(url)) throw new ParseException("Not a mailto scheme");
			var mailTo = new MailTo();
			var rest = url.Substring(MailtoScheme.Length);
			int query = rest.IndexOf('?');
			// Uri.Decode here turns '+' into a space, so a '+' in an address or field becomes a
			// space, unlike Android.
			string address = Uri.Decode(query < 0 ? rest : rest.Substring(0, query));
			if (query >= 0)
				foreach (var pair in rest.Substring(query + 1).Split('&', StringSplitOptions.RemoveEmptyEntries))
				{
					var parts = pair.Split('=', 2);
					mailTo.headers[Uri.Decode(parts[0]).ToLowerInvariant()] = parts.Length > 1 ? Uri.Decode(parts[1]) : string.Empty;
				}
			if (mailTo.headers.TryGetValue("to", out var to) && to.Length > 0)
				address = address.Length > 0 ? address + ", " + to : to;
			mailTo.headers["to"] = address;
			return mailTo;
		}

		public string To => Get("to");
		public string Cc => Get("cc");
		public string Subject => Get("subject");
		public string Body => Get("body");
		string Get(string name) => headers.TryGetValue(name, out var value) ? value : null;
	}

	public class ParseException : Java.Lang.RuntimeException
	{
		public ParseException(string message) : base(message) { }
	}
}
