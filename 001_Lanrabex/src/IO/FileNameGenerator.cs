using System.IO;

namespace Lanrabex.IO
{
	public static class FileNameGenerator
	{
		/// <summary>
		/// Returns <paramref name="path"/>, or when a file is there already, the path with " (n)"
		/// before the extension for the lowest n that is free.
		/// </summary>
		public static string GenerateUniqueFileName(string path)
		{
			var result = path;
			for (int i = 1; File.Exists(result); i++)
			{
				result = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + " (" + i + ")" + Path.GetExtension(path));
			}

			return result;
		}
	}
}
