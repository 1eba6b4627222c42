/*
 * Four swipe directions numbered 0 to 3, so Left is the default.
 */
using System.Reflection;

namespace Lanrabex.Browser.UI {
	[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum SwipeDirection {
		Left = 0,
		Right = 1,
		Up = 2,
        Down = 3
	}
}
