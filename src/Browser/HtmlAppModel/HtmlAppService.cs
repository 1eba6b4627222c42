/*
 * Installs and tracks HTML apps kept in isolated storage. The app list is read lazily from each
 * HtmlApps/<id>/app.json on first use, then updated in memory by installs and uninstalls, which
 * also publish HtmlAppsChangedMessage. Installing unpacks a zip into the app's folder. Manifests
 * are rewritten on reading so the landing page and logo become full isolated-storage URLs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;
using Calcium.Services;
using Newtonsoft.Json;

namespace Lanrabex.Browser.HtmlAppModel
{
	/// <summary>
	/// Installs HTML app packages (zip files whose app.json describes the app, paths relative
	/// to the package) into isolated storage under HtmlApps/&lt;packageId&gt;/, from where the
	/// browser hosts them.
	/// </summary>
	class HtmlAppService : IHtmlAppService
	{
		const string appsDirectory = "HtmlApps", manifestName = "app.json";
		List<HtmlApp> apps;

		/// <summary>
		/// The trailing slash keeps prefix lookups exact: "HtmlApps/app1/" is not a prefix of
		/// "HtmlApps/app10/".
		/// </summary>
		static string AppDirectory(string packageId) => appsDirectory + "/" + packageId + "/";

		/// <summary>
		/// Reads the apps already installed; failures are logged.
		/// </summary>
		public async Task InstallSafelyAsync()
		{
			try
			{
				await InstallAsync();
			}
			catch (Exception ex)
			{
				Dependency.Resolve<ILog>().Warn("HtmlAppService: unable to read installed apps.", ex);
			}
		}

		/// <summary>
		/// Reads every installed manifest and replaces the list. apps is set only after all
		/// manifests have parsed, so a failure leaves it as it was; on the first load that means
		/// null, and EnsureLoaded retries.
		/// </summary>
		public Task InstallAsync()
		{
			var list = new List<HtmlApp>();
			using (var store = IsolatedStorageFile.GetUserStoreForApplication())
			{
				if (store.DirectoryExists(appsDirectory))
				{
					foreach (var id in store.GetDirectoryNames(appsDirectory + "/*"))
					{
						var path = AppDirectory(id) + manifestName;
						if (store.FileExists(path))
						{
							using (var reader = new StreamReader(store.OpenFile(path, FileMode.Open)))
								list.Add(ReadManifest(reader.ReadToEnd()));
						}
					}
				}
			}
			apps = list;
			return Task.CompletedTask;
		}

		static HtmlApp ReadManifest(string json)
		{
			var app = JsonConvert.DeserializeObject<HtmlApp>(json);
			// For example, package app1 with landing page index.html becomes the scheme followed
			// by HtmlApps/app1/index.html.
			var root = WellKnownUrls.IsolatedStorageScheme + AppDirectory(app.PackageId);
			app.LandingPage = root + app.LandingPage;
			app.Logo150x150Path = app.Logo150x150Path == null ? null : root + app.Logo150x150Path;
			app.Installed = true;
			return app;
		}

		public async Task<HtmlApp> InstallApp(string zipFilePathInIsolatedStorage)
		{
			await EnsureLoaded();
			HtmlApp app;
			using (var store = IsolatedStorageFile.GetUserStoreForApplication())
			using (var zip = new ZipArchive(store.OpenFile(zipFilePathInIsolatedStorage, FileMode.Open), ZipArchiveMode.Read))
			{
				var manifest = zip.GetEntry(manifestName) ?? throw new InvalidDataException("The package has no " + manifestName + ".");
				using (var reader = new StreamReader(manifest.Open()))
					app = ReadManifest(reader.ReadToEnd());
				// Rejects ids containing slashes or dots, such as "my.app", so the id is always a
				// single folder name.
				if (string.IsNullOrWhiteSpace(app.PackageId) || app.PackageId.IndexOfAny(new[] { '/', '\\', '.' }) >= 0)
					throw new InvalidDataException("Invalid package id.");
				var directory = AppDirectory(app.PackageId);
				// Entries with an empty Name are folder entries and are skipped; their folders are
				// made from the file paths instead.
				foreach (var entry in zip.Entries.Where(e => e.Name.Length > 0))
				{
					var path = directory + entry.FullName.Replace('\\', '/');
					// Any entry whose path contains "../" is skipped rather than written.
					if (path.Contains("../"))
						continue;
					// Creates the file's parent folders before writing it.
					store.CreateDirectory(path.Substring(0, path.LastIndexOf('/')));
					using (var source = entry.Open())
					using (var target = store.CreateFile(path))
						source.CopyTo(target);
				}
			}
			// Replaces an earlier install of the same package in the list.
			apps.RemoveAll(a => a.PackageId == app.PackageId);
			apps.Add(app);
			await Dependency.Resolve<IMessenger>().PublishAsync(new HtmlAppsChangedMessage(this));
			return app;
		}

		async Task EnsureLoaded()
		{
			if (apps == null)
				await InstallAsync();
		}

		public async Task<IEnumerable<HtmlApp>> GetAppsAsync()
		{
			await EnsureLoaded();
			return apps.ToList();
		}

		/// <summary>
		/// <paramref name="baseDirectory"/> is a path such as "HtmlApps/app1/".
		/// </summary>
		public async Task<HtmlApp> GetAppUsingBaseUrlAsync(string baseDirectory)
		{
			await EnsureLoaded();
			return apps.FirstOrDefault(a => baseDirectory != null && baseDirectory.StartsWith(AppDirectory(a.PackageId), StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Finds the app whose HtmlApps/&lt;packageId&gt;/ folder the URL points into.
		/// </summary>
		public async Task<HtmlApp> GetAppUsingUrlAsync(string url)
		{
			await EnsureLoaded();
			return apps.FirstOrDefault(a => url != null && url.IndexOf("/" + AppDirectory(a.PackageId), StringComparison.OrdinalIgnoreCase) >= 0);
		}

		public async Task<bool> IsAppInstalled(string appId)
		{
			await EnsureLoaded();
			return apps.Any(a => a.PackageId == appId);
		}

		public async Task<bool> UninstallAppAsync(string packageId)
		{
			await EnsureLoaded();
			// Unknown ids return false without touching storage.
			if (apps.RemoveAll(a => a.PackageId == packageId) == 0)
				return false;
			using (var store = IsolatedStorageFile.GetUserStoreForApplication())
				DeleteDirectory(store, appsDirectory + "/" + packageId);
			await Dependency.Resolve<IMessenger>().PublishAsync(new HtmlAppsChangedMessage(this));
			return true;
		}

		static void DeleteDirectory(IsolatedStorageFile store, string path)
		{
			if (!store.DirectoryExists(path))
				return;
			// Files and subfolders are deleted first because an isolated-storage folder must be
			// empty before it can be removed.
			foreach (var file in store.GetFileNames(path + "/*"))
				store.DeleteFile(path + "/" + file);
			foreach (var directory in store.GetDirectoryNames(path + "/*"))
				DeleteDirectory(store, path + "/" + directory);
			store.DeleteDirectory(path);
		}
	}
}
