/*
 * Keys appended after a scan; EnterAndTab has its own value 4 rather than the combination Enter |
 * Tab, which would be 3.
 */
using System;
using System.Reflection;

namespace Lanrabex.Browser.Enterprise {
	[Serializable]
	[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum ScanPostfix {
		None = 0x00000000,
		Enter = 0x00000001,
		Tab = 0x00000002,
		EnterAndTab = 0x00000004
	}
}
