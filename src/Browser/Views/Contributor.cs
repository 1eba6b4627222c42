/*
 * Holds one contributor's language, name and link for display, and forwards a click to the
 * ClickAction that is set, passing itself so the handler can read Url.
 */
using Calcium;
using System;

namespace Lanrabex.Browser.Views
{
    public class Contributor
    {
        public Action<Contributor> ClickAction { get; set; }

        public Contributor(string language, string name, string url, Action<Contributor> clickAction = null)
        {
            ClickAction = clickAction;
            Language = language;
            Name = name;
            Url = url;
        }

        public string Language { get; private set; }

        public string Name { get; private set; }

        public string Url { get; private set; }

        /// <summary>
        /// The parameter is ignored, and when no ClickAction is set a click does nothing.
        /// </summary>
        public void HandleClick(object parameter)
        {
            ClickAction?.Invoke(this);
        }
    }
}
