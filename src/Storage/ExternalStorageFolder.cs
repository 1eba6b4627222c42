/*
 * Holds the path of a folder on external storage.
 */
namespace Lanrabex.Storage
{
	public class ExternalStorageFolder
	{
		public string Path { get; set; }

		public ExternalStorageFolder(string path)
		{
			Path = path;
		}
	}
}
