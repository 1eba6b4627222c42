/*
 * Makes JavaScript source strings available to code in the same assembly through static
 * expression-bodied properties, and each read returns whatever the matching static field holds at
 * that moment.
 */
using System.Reflection;

namespace Lanrabex.Browser.BrowserModel
{
	[Obfuscation(Exclude = false, Feature = "renaming", ApplyToMembers = true)]
	[Obfuscation(Exclude = false, Feature = "stringencryption", ApplyToMembers = true)]
	partial class JSScripts
	{
		/// <summary>
		/// Getter-only properties let other browser code read a script but never replace it.
		/// </summary>
		internal static string GoogleHomepageScript => googleHomepageScript;

		/// <summary>
		/// Backed by the field named mainscript, all lowercase, unlike the camel-case field names
		/// behind the other properties.
		/// </summary>
		internal static string MainScript => mainscript;

		internal static string AppHostScript => appHostScript;

		internal static string AudioElementShimScript => audioElementShimScript;

		internal static string GoogleCseScript => googleCseScript;

		internal static string JsonScript => jsonScript;

		internal static string SupportsJsonScript => supportsJsonScript;

		internal static string UnhandledErrorScript => unhandledErrorScript;
	}
}
