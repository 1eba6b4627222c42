using System.Reflection;

namespace Lanrabex.Storage
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public enum FileAccessMode
	{
		/// <summary>
		/// Open the file for reading.
		/// </summary>
		Read,
		/// <summary>
		/// Open the file for reading and writing.
		/// </summary>
        ReadWrite
	}
}
