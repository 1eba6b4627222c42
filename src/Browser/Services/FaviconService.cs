/*
 * Keeps favicon bitmaps in an in-memory cache backed by PNG files in a folder under the personal
 * folder, and downloads missing icons from a remote service. On the Initialized event, or on the
 * first lookup, EnsureInitialized decodes the PNG files already in the folder into the cache.
 * GetFaviconAsync maps a URL to a file name and tries the cache, then the folder, then a download
 * that runs one at a time per host. It caches whatever it decodes. SaveFaviconAsync puts a
 * caller's bitmap into the cache and writes it under the same file name, so later lookups and
 * restarts find it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Calcium;
using Android.Graphics;
using Lanrabex.ServiceModel;
using Calcium.Services;
using Calcium.Logging;
using Lanrabex.Storage;
using System.Net;

namespace Lanrabex.Browser.Services
{
	class FaviconService : ServiceBase, IFaviconService
	{
		const string iconFolderName = "Favicons";
		const string iconFileExtension = ".png";

		static readonly string personalFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

		StorageFolder iconFolderUseMethod;
		readonly Data.DomainToFileNameUtility domainToFileNameUtility = new Data.DomainToFileNameUtility();
		readonly StorageFolder storageFolder = new StorageFolder(personalFolderPath);
		/// <summary>
		/// Makes folder creation in GetIconFolder run one call at a time when callers find the
		/// folder missing.
		/// </summary>
		readonly SemaphoreSlim folderLock = new SemaphoreSlim(1);
		readonly UI.IInMemoryBitmapCache cache = Dependency.Resolve<UI.IInMemoryBitmapCache>();
		readonly object memoryCacheLock = new object();
		/// <summary>
		/// Set under initializationLock before the folder scan starts, so each instance runs the
		/// scan once even when the event and a lookup race.
		/// </summary>
		bool initialized;
		readonly Calcium.Concurrency.NamedReaderWriterLock namedlock = new Calcium.Concurrency.NamedReaderWriterLock();
		readonly object initializationLock = new object();
		/// <summary>
		/// One semaphore per host, created on first use and kept. Concurrent lookups for one site
		/// download it once, while different sites go ahead in parallel.
		/// </summary>
		readonly System.Collections.Concurrent.ConcurrentDictionary<string, SemaphoreSlim> hostLocks = new System.Collections.Concurrent.ConcurrentDictionary<string, SemaphoreSlim>();
		readonly System.Threading.ReaderWriterLockSlim cacheLock = new System.Threading.ReaderWriterLockSlim();

		public FaviconService()
		{
			Initialized += HandleInitialized;
		}

		private async void HandleInitialized(object sender, EventArgs e)
		{
			try
			{
				await EnsureInitialized();
			}
			catch (Exception ex)
			{
				Dependency.Resolve<ILog>().Fatal("FaviconService: Error raised during initialization.", ex);
			}
		}

		private async Task EnsureInitialized()
		{
			// Unlocked fast path; the flag is checked again inside the lock because another caller
			// may set it between the two checks.
			if (initialized)
				return;

			lock (initializationLock)
			{
				if (initialized)
					return;

				this.initialized = true;
			}

			var allIcons = await (await GetIconFolder()).GetFilesAsync();

			// Only the first decode failure is logged, so a folder of bad files gives one warning
			// rather than one per file.
			bool warnedError = false;
			foreach (var icon in allIcons)
			{
				try
				{
					if (string.CompareOrdinal(System.IO.Path.GetExtension(icon.Path), iconFileExtension) == 0)
					{
						var bitmap = await BitmapFactory.DecodeFileAsync(icon.Path);
						if (bitmap != null)
						{
							lock (memoryCacheLock)
							{
								// Keyed by file name with its extension, the same form
								// GetFaviconAsync builds, so preloaded icons are found by later
								// lookups.
								cache[icon.Name] = bitmap;
							}
						}
					}

				}
				catch (Exception ex)
				{
					if (!warnedError)
					{
						warnedError = true;
						Dependency.Resolve<ILog>().Warn("FaviconService: Unable to create bitmap from file.", ex);
					}
				}
			}
		}

		private async Task<StorageFolder> GetIconFolder()
		{
			// The folder is resolved once and kept; only the creation path takes folderLock.
			if (iconFolderUseMethod == null)
			{
				if (!await storageFolder.FolderExistsAsync(iconFolderName))
				{
					await folderLock.WaitAsync();
					try
					{
						iconFolderUseMethod = await storageFolder.RetrieveOrCreateFolder(iconFolderName);
					}
					finally
					{
						folderLock.Release();
					}
				}
				else
				{
					iconFolderUseMethod = await storageFolder.GetFolderAsync(iconFolderName);
				}
			}
			return iconFolderUseMethod;
		}



		public async Task<Bitmap> GetFaviconAsync(string url)
		{
			Calcium.AssertArg.IsNotNullOrWhiteSpace(url, nameof(url));
			await EnsureInitialized();
			// This one name is both the cache key and the file name in the icon folder.
			string fileName = this.domainToFileNameUtility.ConvertDomainToWindowsFileName(url) + iconFileExtension;
			Bitmap result;
			lock (memoryCacheLock)
			{
				if (cache.TryGetCacheItem(fileName, out result))
				{
					// A cached null entry counts as a miss and falls through to disk.
					if (result != null)
						return result;
				}
			}

			// The blank page gets no icon; it returns null after the cache check and before any
			// disk or network work.
			if (string.CompareOrdinal(url, WellKnownUrls.BlankPageUrl) == 0)
				return default(Bitmap);

			var iconFolder = await GetIconFolder();
			var file = await iconFolder.GetFileOrNullAsync(fileName).ConfigureAwait(false);
			var host = GetHost(url);
			if (file == null)
			{
				var rw = this.hostLocks.GetOrAdd(host, _ => new SemaphoreSlim(1));
				await rw.WaitAsync();
				try
				{
					// Checked again after taking the host semaphore, because the caller that held
					// it may have just downloaded this file.
					file = await iconFolder.GetFileOrNullAsync(fileName);
					if(file == null)
					file = await this.DownloadFaviconAsync(host, fileName, iconFolder);
				}
				catch(Exception ex)
				{
					// A failed download, including a zero-size result, is logged at debug level
					// and returned as null rather than thrown.
					Log.Debug("Unable to download favicon.", ex);
					return default(Bitmap);
				}
				finally
				{
					rw.Release();
				}
				if (file == null)
					return default(Bitmap);
			}

			// A file that does not decode gives null, which is returned without caching.
			result = await Android.Graphics.BitmapFactory.DecodeFileAsync(file.Path);
			if (result != null)
			{
				lock (memoryCacheLock)
				{
					cache[fileName] = result;
				}
			}
			return result;

		}

		private async Task<StorageFile> DownloadFaviconAsync(string host, string fileName, StorageFolder iconFolder)
		{
			// Only the host is sent to the remote service, not the full URL.
			var iconUrl = "http://www.google.com/s2/favicons?domain=" + host;
			var downloadFilePath = System.IO.Path.Combine(iconFolder.Path, fileName);
			var file = await iconFolder.CreateFileAsync(fileName, CreationCollisionOption.ReplaceExisting);
			using (var client = new WebClient())
			{
				await client.DownloadFileTaskAsync(new Uri(iconUrl), downloadFilePath);

				// An empty file after the first download gets one retry; if it is still empty, the
				// file is deleted and the exception below is thrown.
				if (file.GetBasicPropertiesAsync().Result.Size < 1)
				{
					//only try one more time!
					await client.DownloadFileTaskAsync(new Uri(iconUrl), downloadFilePath);

				}
			}

			if (file.GetBasicPropertiesAsync().Result.Size < 1)
			{
				await file.DeleteAsync();
				throw new Exception("Downloaded icon has zero size.");
			}

			return file;
		}

		private string GetHost(string url)
		{
			var standardUrl = BrowserModel.GoogleMobilizer.TransformMobilizerUrlToStandarUrl(url);

			if (!standardUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !standardUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				standardUrl = "http://" + standardUrl;
			}

			return new Uri(standardUrl).Host;
		}

		async Task IFaviconService.SaveFaviconAsync(string url, Bitmap icon)
		{
			Calcium.AssertArg.IsNotNullOrWhiteSpace(url, nameof(url));
			Calcium.AssertArg.IsNotNull(icon, nameof(icon));
			var fileName = this.domainToFileNameUtility.ConvertDomainToWindowsFileName(url) + iconFileExtension;
			lock (memoryCacheLock)
			{
				// The cache is updated before the file write, so lookups see the new icon at once.
				cache[fileName] = icon;
			}

			var iconFolder = await GetIconFolder();

			// Writes to one file name are serialized through a lock named by that file name.
			var locker = this.namedlock.GetLock(fileName);

			try
			{
				locker.EnterWriteLock();
				var file = await iconFolder.CreateFileAsync(fileName, CreationCollisionOption.ReplaceExisting);
				using (var fs = await file.OpenAsync(FileAccessMode.ReadWrite))
				{
					// PNG is lossless, so the quality value of 100 has no effect.
					icon.Compress(Bitmap.CompressFormat.Png, 100, fs);
				}
			}
			finally
			{
				locker.ExitWriteLock();
			}
		}
	}
}
