using System.IO;

namespace Lanrabex.IO
{
	public static class FileNameGenerator
	{
		/// <summary>
		/// The path itself when no file has it, else the first free one of "name (1).ext", "name (2).ext" ...
		/// </summary>
		public static string GenerateUniqueFileName(string path)
		{
			if (!File.Exists(path))
			{
				return path;
			}

			string directory = Path.GetDirectoryName(path) ?? string.Empty;
			string name = Path.GetFileNameWithoutExtension(path);
			string extension = Path.GetExtension(path);
			string result;
			int number = 1;
			do
			{
				result = Path.Combine(directory, $"{name} ({number++}){extension}");
			}
			while (File.Exists(result));

			return result;
		}
	}
}
