/*
 * Role flags whose bits 1 and 2 combine, so Administrator | User equals 3, and None is zero.
 */
using System;
using System.Reflection;

namespace Lanrabex.Browser.Enterprise
{
	[Serializable]
	[Flags]
	[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum UserRoles
	{
		None = 0x00000000,
		Administrator = 0x00000001,
		User = 0x00000002
	}
}
