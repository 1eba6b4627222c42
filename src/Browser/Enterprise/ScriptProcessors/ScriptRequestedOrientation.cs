/*
 * Orientations a script may request, valued 0 to 3, with Unlocked as the zero default; the
 * Reflection using directive sits inside the namespace.
 */
using System;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	using System.Reflection;

	[Serializable]
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public enum ScriptRequestedOrientation
    {
        Unlocked = 0,
        LockPortrait = 1,
        LockLandscape = 2,
        System = 3
    }
}
