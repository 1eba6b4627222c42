/*
 * A storage device whose lookups complete immediately and only wrap the given path, without
 * touching the file system.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanrabex.Storage
{
	public class ExternalStorageDevice
	{
		/// <summary>
		/// Gives the same empty result as ExternalStorage.
		/// </summary>
		public static Task<IEnumerable<ExternalStorageDevice>> GetExternalStorageDevicesAsync()
		{
			return Task.FromResult<IEnumerable<ExternalStorageDevice>>(new List<ExternalStorageDevice>());
		}

		/// <summary>
		/// Nothing checks that the folder exists.
		/// </summary>
		public Task<ExternalStorageFolder> GetFolderAsync(string path)
		{
			return Task.FromResult<ExternalStorageFolder>(new ExternalStorageFolder(path));
		}

		public Task<ExternalStorageFile> GetFileAsync(string filePath)
		{
			return Task.FromResult<ExternalStorageFile>(new ExternalStorageFile(filePath));
		}
	}
}
