/*
 * Whether a colour is specified directly, at zero, or built in.
 */
using System.Reflection;

namespace Lanrabex.Browser.Theming
{
	[Obfuscation(ApplyToMembers=true, Exclude=true, Feature="renaming")]
	public enum ColorSource {
		SpecifiedColor = 0,
        BuiltIn = 1,
    }
}
