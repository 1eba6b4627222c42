/*
 * Holds the path of a file on external storage.
 */
namespace Lanrabex.Storage
{
	public class ExternalStorageFile
	{
		public string Path { get; set; }

		public ExternalStorageFile(string path)
		{
			Path = path;
		}
	}
}
