/*
 * License kinds with explicit, non-sequential numbers. Changing a number changes what any stored
 * value means.
 */
using System.Reflection;

namespace Lanrabex.Licensing
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum AppLicenseType
	{
		Unknown = 1,
		Free = 2,
		FreeUpgradedToPaid = 4,
		Trial = 8,
		Paid = 22,
		QualifiedForFreeUpgradeToPaid = 50
	}
}
