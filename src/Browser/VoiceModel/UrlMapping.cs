/*
 * Pairs a display name with a URL; both are set once in the constructor and are read-only outside
 * the class.
 */
using System.Windows;

namespace Lanrabex.Browser.VoiceModel
{
    public class UrlMapping
    {
        public string DisplayName { get; private set; }
        public string Url { get; private set; }

        public UrlMapping(string displayName, string url)
        {
            this.DisplayName = displayName;
            this.Url = url;
        }
    }
}
