/*
 * Download handling. ShouldDownload takes a URI and a cookie string, returns a bool, and hands
 * back through an out parameter a RemoteFile, the type that BeginDownload accepts. Transfers is an
 * observable collection of TransferInfo entries. The other members take a string id to cancel,
 * delete, fetch, rename, pause or resume a download.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Lanrabex.Storage;

namespace Lanrabex.Browser.Services
{
	interface IDownloadService
	{
		bool ShouldDownload(System.Uri uri, string cookieCrumbs, out RemoteFile remoteFile);
		Task<BeginDownloadResult> BeginDownload(RemoteFile remoteFile, bool visibleToUser = true);
		Task RefreshSafely();
		ObservableCollection<TransferInfo> Transfers { get; }
		void CancelDownload(string transferInfoId);
		Task<bool> DeleteDownloadedFileAsync(string transferInfoId);
		Task<StorageFile> GetDownloadedFileAsync(string fileId);
		Task RenameFileAsync(string fileId, string newFileName);
		Task PauseDownloadAsync(string fileId);
		Task ResumeDownloadAsync(string fileId);
	}
}
