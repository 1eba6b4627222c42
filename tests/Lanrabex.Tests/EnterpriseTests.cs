/*
 * Tests the enterprise features against the app's shared SQLite connection and settings service:
 * signed remote configuration, the page log, cascading deletion of a remote application's scripts,
 * the independence of RemoteWebApplication's options through its XML, and bookmark export and
 * import. A module initializer points the personal folder at the run's files folder before any
 * code of the module runs. The static constructor then creates the tables, turns on foreign keys
 * and registers a settings service and signer when none is registered, so each test finds them
 * ready. Serve hands out a localhost URL that answers one request with the configuration bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Calcium;
using Calcium.Cryptography;
using Calcium.Cryptography.Implementation;
using Calcium.Logging;
using Calcium.Services;
using Calcium.SettingsModel;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Enterprise.Logging;
using Lanrabex.Browser.Favourites;
using Lanrabex.RemoteConfiguration;
using Lanrabex.SettingsModel;
using SQLite;
using Xunit;

namespace Lanrabex.Tests
{
	static class TestDataFolder
	{
		/// <summary>
		/// As on Android, the personal folder (the app's data folder, which holds the SQLite file) is
		/// the run's files folder.
		/// </summary>
		[ModuleInitializer]
		internal static void Initialize()
		{
			// The files folder sits under the host's data folder, as an Android app's files folder
			// sits under its data folder.
			string files = Path.Combine(Android.App.HostSettings.DataFolder, "files");
			// CreateDirectory does nothing when the folder already exists, so a second run over
			// the same data folder goes on.
			Directory.CreateDirectory(files);
			Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", files);
		}
	}

	[Collection("Device")] // shares the app's database connection with other tests of this process
	public class EnterpriseTests
	{
		static EnterpriseTests()
		{
			var connection = SqlLiteConnectionPool.Instance.GetConnection();
			connection.CreateTable<StorageSetting>();
			connection.CreateTable<PageLogEntry>(true);
			connection.Execute("PRAGMA foreign_keys=ON");
			connection.CreateTable<RemoteApplicationMemento>(true);
			connection.CreateTable<JavaScriptItem>(true);
			// Another test class of this process may already have registered these, and
			// registering twice is skipped.
			if (!Dependency.IsRegistered<ISettingsService>())
			{
				var store = new SqliteSettingsStore();
				store.Initialize();
				Dependency.Register<ISettingsService>(new SettingsService(store));
			}
			if (!Dependency.IsRegistered<ISigner>())
				Dependency.Register<ISigner>(new RsaSigner());
		}

		/// <summary>Serves the bytes once at a localhost URL.</summary>
		static Uri Serve(byte[] bytes)
		{
			// Port 0 makes the OS pick a free port, read back from the endpoint and released so
			// HttpListener can bind it.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			var listener = new HttpListener();
			listener.Prefixes.Add($"http://localhost:{port}/");
			listener.Start();
			// The background task answers one request with the bytes, whatever its path, and then
			// stops the listener, so every fetch needs a new Serve.
			_ = Task.Run(async () =>
			{
				var context = await listener.GetContextAsync();
				await context.Response.OutputStream.WriteAsync(bytes);
				context.Response.Close();
				listener.Stop();
			});
			return new Uri($"http://localhost:{port}/Settings.jpg");
		}

		[Fact]
		public async Task RemoteConfigurationIsAppliedOnlyWhenSignedWithTheMatchingKey()
		{
			using var signingKey = RSA.Create(2048);
			using var otherKey = RSA.Create(2048);
			// A new key each run, so a value left by an earlier run cannot make the assertions
			// pass.
			string key = "RemoteConfig." + Guid.NewGuid();
			string file = Path.GetTempFileName();
			// ToXmlString(true) includes the private parameters needed to sign; the file is also
			// tied to the password "secret".
			await new ConfigGenerator().GenerateBinaryConfigAsync(new Dictionary<string, object> { [key] = "https://intranet.example/" }, file, "secret", signingKey.ToXmlString(true));
			byte[] bytes = File.ReadAllBytes(file);
			var settings = Dependency.Resolve<ISettingsService>();

			// Verifying with another key's public part fails: the result is CryptographicException
			// and the setting stays unset.
			var refused = await new ConfigApplicator().ApplySettingsIfNewerAsync(Serve(bytes), "secret", otherKey.ToXmlString(false));
			Assert.Equal(ConfigApplicator.ApplySettingsResult.CryptographicException, refused);
			Assert.False(settings.TryGetSetting(key, out string _));

			var applied = await new ConfigApplicator().ApplySettingsIfNewerAsync(Serve(bytes), "secret", signingKey.ToXmlString(false));
			Assert.Equal(ConfigApplicator.ApplySettingsResult.Success, applied);
			Assert.Equal("https://intranet.example/", settings.GetSetting(key, string.Empty));
		}

		[Fact]
		public async Task PageLogReturnsAndDeletesEntriesByTimeRange()
		{
			var log = new PageLog();
			string message = "page log " + Guid.NewGuid();
			// One second back, so the entry written next falls inside the range that starts here.
			DateTime before = DateTime.UtcNow.AddSeconds(-1);
			await log.WriteAsync(LogLevel.Warning, message, null, null, "scan", "https://app.example/", 12);

			// A start a minute ahead with a null end excludes the new entry.
			Assert.DoesNotContain(log.GetEntries(DateTime.UtcNow.AddMinutes(1), null), x => x.Message == message);
			var entry = Assert.Single(log.GetEntries(before, DateTime.UtcNow.AddSeconds(1)), x => x.Message == message);
			Assert.Equal("https://app.example/", entry.Url);
			Assert.Contains("\"function\":\"scan\"", PageLog.SerializeToJson(new[] { entry }));

			// At least one, since entries of other tests written in this range are deleted too.
			Assert.True(log.DeleteEntries(before, DateTime.UtcNow.AddSeconds(1)) >= 1);
			Assert.DoesNotContain(log.GetEntries(before, null), x => x.Message == message);
		}

		[Fact]
		public void DeletingARemoteApplicationDeletesItsScripts()
		{
			var connection = SqlLiteConnectionPool.Instance.GetConnection();
			var application = new RemoteApplicationMemento { OriginatorTypeName = typeof(RemoteWebApplication).AssemblyQualifiedName };
			// Insert fills DatabaseId, which the script row below refers to.
			connection.Insert(application);
			connection.Insert(new JavaScriptItem { Name = "pre-scan", Content = "1;", RemoteApplicationId = application.DatabaseId });

			connection.Delete(application);

			Assert.Empty(connection.Query<JavaScriptItem>("SELECT * FROM " + JavaScriptItem.TableName + " WHERE RemoteApplicationId = ?", application.DatabaseId));
			// The application's id no longer exists, so the foreign key refuses a new script
			// pointing at it.
			Assert.Throws<SQLiteException>(() => connection.Insert(new JavaScriptItem { Name = "orphan", RemoteApplicationId = application.DatabaseId }));
		}

		[Fact]
		public void RemoteApplicationTextZoomOverrideLeavesTheKeyboardWedgeAlone()
		{
			// Each pair of options is set one after the other to show that setting one leaves the
			// other as it was.
			var app = new RemoteWebApplication { KeyboardWedgeEnabled = true };
			app.TextZoomOverridesGlobalSetting = false;
			Assert.True(app.KeyboardWedgeEnabled);
			app.KeyboardWedgeEnabled = false;
			Assert.False(app.TextZoomOverridesGlobalSetting);
		}

		[Fact]
		public void RemoteApplicationUserCanZoomLeavesThePageHostApiAloneThroughTheXml()
		{
			var app = new RemoteWebApplication { PageHostApiEnabled = true };
			app.UserCanZoom = false;
			Assert.True(app.PageHostApiEnabled);

			var loaded = new RemoteWebApplication(app.ToXElement());
			Assert.False(loaded.UserCanZoom);
			Assert.True(loaded.PageHostApiEnabled);
		}

		[Fact]
		public void RemoteApplicationPreScanKeysLeaveTheScanTerminatorAloneThroughTheXml()
		{
			var app = new RemoteWebApplication { ScanTerminator = "{Enter}" };
			app.PreScanKeys = "{F1}";
			Assert.Equal("{Enter}", app.ScanTerminator);

			var loaded = new RemoteWebApplication(app.ToXElement());
			Assert.Equal("{Enter}", loaded.ScanTerminator);
			Assert.Equal("{F1}", loaded.PreScanKeys);
		}

		[Fact]
		public void ExportedBookmarksImportIntoTheirFolders()
		{
			// The singleton is shared with other tests, so the favourite's URL carries a new Guid
			// to be found alone.
			var bookmarks = FavouritesSingleton.Instance;
			var favourite = new Favourite("Intranet", "https://intranet.example/" + Guid.NewGuid()) { Category = "Work" };
			bookmarks.AddFavourite(favourite);
			bookmarks.MoveFavourite(favourite, "Tools");
			var exported = bookmarks.ToXElement();

			// The exported element is wrapped in a Browser element, the root FromXElement reads.
			bookmarks.FromXElement(new System.Xml.Linq.XElement("Browser", exported));

			var imported = Assert.Single(bookmarks.Favourites, x => x.Url == favourite.Url);
			Assert.Equal("Tools", imported.Category);
			// The Work folder group must still exist, and it must no longer list the favourite
			// that moved to Tools.
			Assert.DoesNotContain(bookmarks.FolderGroups.Single(g => ((Folder)((TreeNode)g.Key).Content).Title == "Work"), n => n.Content is Favourite f && f.Url == favourite.Url);
		}
	}
}
