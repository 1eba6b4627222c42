/*
 * Screen rotation choices with implicit values 0 to 2, so Dynamic is the default value.
 */
using System;
using System.Reflection;

namespace Lanrabex.Browser.Enterprise
{
	[Serializable]
	[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum ScreenRotationMode
	{
        Dynamic,
        LockPortrait,
        LockLandscape
	}
}
