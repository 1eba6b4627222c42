/*
 * Reports external storage devices, and always completes with an empty list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanrabex.Storage
{
	public class ExternalStorage
	{
		public static Task<IEnumerable<ExternalStorageDevice>> GetExternalStorageDevicesAsync()
		{
			return Task.FromResult<IEnumerable<ExternalStorageDevice>>(new List<ExternalStorageDevice>());
		}
	}
}
