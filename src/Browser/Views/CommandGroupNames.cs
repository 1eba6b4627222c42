/*
 * Command group display names as const strings, which the compiler copies into each place that
 * uses them, so a change takes effect only after those callers are rebuilt.
 */
namespace Lanrabex.Browser.Views
{
	static class CommandGroupNames
	{
		public const string AddressBar = "Address Bar";
		public const string BrowserToolbar = "Browser Toolbar";
		public const string BrowserMenu = "Browser Menu";
		public const string Launchpad = "Launchpad";
		public const string MediaController = "Media Controller";
		public const string BrowserDropDown = "Browser Drop Down";
	}
}
