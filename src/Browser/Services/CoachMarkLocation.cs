/*
 * Coach mark positions named by swipe direction, with SwipeRight at zero and SwipeLeft at one;
 * both carry the same DescriptionAttribute text.
 */
using System.ComponentModel;
using System.Reflection;

namespace Lanrabex.Browser.Services
{
	[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum CoachMarkLocation
	{
		[Description("Indicates that very few pages can be navigated to by a single swipe")]
		SwipeRight = 0,
		[Description("Indicates that very few pages can be navigated to by a single swipe")]
		SwipeLeft = 1
	}
}
