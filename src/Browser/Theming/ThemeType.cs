using System.Reflection;
using Calcium.SettingsModel;
using Lanrabex.Browser.Theming;

namespace Lanrabex.Browser.Theming
{
	/// <summary>
	/// Light is first, so it is 0 and is the default.
	/// </summary>
	[Obfuscation(ApplyToMembers=true, Exclude=true, Feature="renaming")]
	public enum ThemeType {
		Light,
		Dark,
		// Chosen by code only, never offered in the options (Theme.ThemeTypes leaves them out).
		LightAndTransparent, Industrial
	}
}
