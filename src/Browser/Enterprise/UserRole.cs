/*
 * Role flags, where Administrator | User gives 3 and None is zero.
 */
using System;
using System.Reflection;

namespace Lanrabex.Browser.Enterprise
{
	[Serializable]
	[Flags]
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum UserRole
	{
		None = 0x00000000,
		Administrator = 0x00000001,
		User = 0x00000002
	}
}
