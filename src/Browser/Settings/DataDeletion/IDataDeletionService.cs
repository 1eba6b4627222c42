/*
 * Data deletion: the service deletes data asynchronously, while each IDeletionStrategy deletes
 * asynchronously for its single DataDeletionTarget, such as cookies or cached files.
 */
using System.Security.Cryptography;
using System.Threading.Tasks;
using Android.OS;
using Calcium.InversionOfControl;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.Settings.DataDeletion
{
	using System.Security.Cryptography;
	using System.Security.Cryptography.X509Certificates;

	public interface IDataDeletionService
	{
		Task DeleteDataAsync();
	}

	interface IDeletionStrategy
	{
		Task DeleteAsync();

		DataDeletionTarget Target { get; }
	}
}
