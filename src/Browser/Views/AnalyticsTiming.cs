/*
 * Analytics timing points, where MainActivityStartTime at zero is the only member.
 */
using System;
using System.Reflection;

namespace Lanrabex.Browser.Views
{
    [Serializable]
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum AnalyticsTiming {
        MainActivityStartTime = 0
	}
}
