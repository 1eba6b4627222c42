using System;
using Calcium;

namespace Lanrabex.Networking
{
    public class UriTool
    {
        public static bool TryCreateUrlWithoutQuery(string url, out string normalizedUrl)
        {
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                normalizedUrl = uri.Scheme + Uri.SchemeDelimiter + uri.Authority + uri.AbsolutePath;
                return true;
            }

            normalizedUrl = url;
            return false;
        }
    }
}
