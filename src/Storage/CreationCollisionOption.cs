/*
 * Chooses what creating a file or folder does when the name is already taken.
 */
using System.Reflection;

namespace Lanrabex.Storage
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public enum CreationCollisionOption
	{
		GenerateUniqueName,
		ReplaceExisting,
		FailIfExists,
		OpenIfExists
	}
}
