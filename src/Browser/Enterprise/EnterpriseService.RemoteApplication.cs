/*
 * Makes sure an example remote web application and its tile exist in the remote applications tile
 * region. An existing tile only gets its start URL reset, and an example the user has deleted is
 * never recreated. Otherwise a new application with pre-scan and post-scan scripts is saved first
 * and its tile is added after it. Any failure is logged and leaves the tiles as they were.
 */
using Android.Webkit;
using Calcium;
using Calcium.Services;
using Lanrabex.Browser.MenuModel;
using Lanrabex.Browser.Services;
using Lanrabex.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Enterprise
{
	partial class EnterpriseService
    {
		private async Task SetUpDefaultApplications()
		{
			try
			{
				ITileService tileService = Dependency.Resolve<ITileService>();
				TileRegion appsRegion = tileService.GetTileRegion(TileRegionId.RemoteApplications);
				Dictionary<String, ITile> tilesById = new Dictionary<String, ITile>();
				foreach (ITile existingTile in appsRegion.Tiles)
				{
					// Indexing by id lets a later tile with a repeated id replace an earlier one
					// instead of throwing.
					tilesById[existingTile.Id] = existingTile;
				}
				if (tilesById.ContainsKey("Remote Application Example 01"))
				{
					// For an existing tile, the application's start URL is reset to the examples
					// page and locked against editing.
					RemoteWebApplication ex01App = (RemoteWebApplication)await GetRemoteApplicationWithTileIdAsync("Remote Application Example 01");
					ex01App.StartUrl = WellKnownUrls.ScriptingExamples;
					ex01App.StartUrlModifiable = false;
					return;
				}

				var apps = await GetRemoteApplicationsAsync();
				// Deleted applications stay in the database with the Deleted flag set, so this
				// check stops an example the user removed from being recreated.
				foreach (IRemoteApplication app in apps.Where((x) => x.Deleted))
				{
					if (app.TileId == "Remote Application Example 01")
						return;
				}

				/* Example Application 01 - Industrial Use Case */
				RemoteWebApplication ex01App2 = new RemoteWebApplication();
				ex01App2.Name = "Example";
				ex01App2.StartUrl = WellKnownUrls.ScriptingExamples;
				ex01App2.StartUrlModifiable = false;

				ex01App2.NfcReceiveEnabled = true; 

				// Runs before barcode data is inserted and clears and focuses the example input
				// field, if the page has one.
				var preScanScript = "var field = document.getElementById('preScanExampleField2');\r\n" +
					"if (field) {\r\n" +
					"\tfield.value = '';\r\n" +
					"\tfield.focus();\r\n" +
					"}";

				var preScanHandler = new JavaScriptItem()
				{
					Name = "My Custom Pre-Scan Handler",
					Content = preScanScript,
					ExecutionEvent = ScriptExecutionEvent.BeforeBarcodeWedgeInsert
				};
				ex01App2.JavaScriptItems.Add(preScanHandler);

				// Runs after a scan and clicks the example button, if the page has one.
				var postScanScript = "var field = document.getElementById('postScanButton');\r\n" +
					"if (field) {\r\n" +
					"\tfield.click();\r\n" +
					"}";
				var postScanHandler = new JavaScriptItem()
				{
					Name = "My Custom Post-Scan Handler",
					Content = postScanScript,
					ExecutionEvent = ScriptExecutionEvent.BarcodePostScan
				};
				ex01App2.JavaScriptItems.Add(postScanHandler);

				// Tile for application
				var tile = new Lanrabex.Browser.MenuModel.Tile()
				{
					Url = ex01App2.StartUrl,
					TileType = TileType.RemoteApplication,
					Title = ex01App2.Name,
					FrontImageUrl = WellKnownUrls.DrawableStorageScheme + Lanrabex.Browser.Resource.Drawable.ApplicationTiles_Example01.ToString(),
					Id = "Remote Application Example 01",
				};
				// The application's TileId ties it to the tile, which is how
				// GetRemoteApplicationWithTileIdAsync finds it later.
				ex01App2.TileId = tile.Id;
				// The application is saved before its tile is added, so the tile never points at
				// an application that is not stored.
				await SaveRemoteApplicationAsync(ex01App2);

				tileService.AddTile(tile, TileRegionId.RemoteApplications);
			}
			catch (Exception ex)
			{
				Log.Error("Unable to set up tiles in EnterpriseService.", ex);
			}
		}
	}
}
