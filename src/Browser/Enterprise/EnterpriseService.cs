/*
 * Core of the enterprise service: it keeps a cache of remote applications loaded once from the
 * browser database and guarded by a semaphore, and it reacts to application lifecycle and protocol
 * handler messages. Activation or coming to the foreground starts the configuration download. A
 * configuration protocol URL is decoded and imported only for administrators. After initialization
 * the stored device configuration is pushed once to the scanning service. Role queries, password
 * hashing and administrator sign-in are passed to other services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.SettingsModel;
using Calcium.UserOptionsModel;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.MenuModel;
using Lanrabex.Data;
using Lanrabex.ServiceModel;
using Lanrabex.Browser.Favourites;

namespace Lanrabex.Browser.Enterprise
{
	internal partial class EnterpriseService
		:
		ServiceBase,
		IEnterpriseService,
		IMessageSubscriber<ApplicationLifeCycleMessage>,
		IMessageSubscriber<ProtocolHandlerEvent>
	{
		#region Variables and Constants

		/// <summary>
		/// The protocol used by configuration URLs.
		/// </summary>
		internal const String BrowserConfigurationProtocol = "IndustrialBrowserConfiguration";

		/// <summary>
		/// A collection of all the <see cref="RemoteApplication"/> instances.
		/// </summary>
		private readonly Dictionary<int, IRemoteApplication> applicationCache = new Dictionary<int, IRemoteApplication>();
		/// <summary>
		/// Guards access to the remote application cache.
		/// </summary>
		private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1);
		/// <summary>
		/// Signals if the remote application cache has been populated yet.
		/// </summary>
		private bool applicationCachePopulated;

		/// <summary>
		/// Backing field for the lazily cached EnterpriseSettings property.
		/// </summary>
		private Settings.EnterpriseSettings enterpriseSettings_UseProperty;

		#endregion Variables and Constants

		public EnterpriseService()
		{
			// The handler runs once at initialization and then removes itself.
			Initialized += HandleInitialized;
			// Subscribing in the constructor means lifecycle and protocol messages reach the
			// service from the moment it is created.
			Dependency.Resolve<IMessenger>().Subscribe(this);
		}

		#region Methods

		private void HandleInitialized(object sender, EventArgs args)
		{
			// Unsubscribes before doing any work, so the device configuration is applied only
			// once.
			Initialized -= HandleInitialized;
			// The stored (else the default) device configuration goes to the scanning service.
			SafeExecutor.ExecuteSafelyAsync(ApplyDeviceConfiguration);
		}

		/// <summary>
		/// Wraps the setting's name, value and location so that export and import share one element
		/// format.
		/// </summary>
		private XElement CreateXElementForObject(string optionName, object settingValue, StorageLocation storageLocation)
		{
			var setting = new SerializableSetting(optionName, settingValue, storageLocation);
			return setting.ToXElement();
		}

		private SerializableSetting RetrieveOptionValueFromElement(XElement element)
		{
			return new SerializableSetting(element);
		}

		#region Remote Application

		/// <summary>
		/// Loads the cache if needed, then returns the first application whose TileId matches, or
		/// null.
		/// </summary>
		public async Task<IRemoteApplication> GetRemoteApplicationWithTileIdAsync(String tileId)
		{
			IEnumerable<IRemoteApplication> remoteApplications = await GetRemoteApplicationsAsync();
			foreach (IRemoteApplication app in remoteApplications)
			{
				if (app.TileId == tileId)
					return app;
			}

			return null;
		}

		/// <summary>
		/// Double-checked loading: the flag is tested without the lock as a fast path, then tested
		/// again inside it.
		/// </summary>
		public async Task<IEnumerable<IRemoteApplication>> GetRemoteApplicationsAsync()
		{
			if (!applicationCachePopulated)
			{
				// Ensure two threads don't put the database from multiple parts (like the main
				// menu and the main activity read the database at the same time).
				await semaphore.WaitAsync();
				try
				{
					// Check within lock so concurrent threads don't cause reloading.
					if (!applicationCachePopulated)
					{
						var browserDb = Dependency.Resolve<IBrowserDatabase>();
						IEnumerable<IRemoteApplication> remoteApps = await browserDb.SelectRemoteApplicationsAsync();
						// Clear existing cache items to rebuild them.
						applicationCache.Clear();
						foreach (IRemoteApplication remoteApp in remoteApps)
						{
							// Keyed by database id; a repeated id keeps the last row read.
							applicationCache[remoteApp.Memento.DatabaseId] = remoteApp;
						}
						applicationCachePopulated = true;
					}
				}
				finally
				{
					semaphore.Release();
				}
			}

			// Returns the dictionary's Values view, which reflects later additions to the cache.
			return applicationCache.Values;
		}

		/// <summary>
		/// The first application tile on the Applications screen.
		/// </summary>
		public async Task<IRemoteWebApplication> GetDefaultRemoteWebApplicationAsync()
		{
			ITileService tileService = Dependency.Resolve<ITileService>();
			// Only the tile at index 0 of the remote applications region counts; an empty region
			// gives null.
			if (tileService.TryGetTile(index: 0, TileRegionId.RemoteApplications, out ITile firstTile))
			{
				IEnumerable<IRemoteApplication> remoteApplications = await GetRemoteApplicationsAsync();
				return (IRemoteWebApplication)remoteApplications.FirstOrDefault((x) => x.TileId == firstTile.Id);
			}
			return null;
		}

		public async Task DeleteRemoteApplicationAsync(IRemoteApplication application)
		{
            //don't actually delete, mark as deleted so that we don't end up making them over and over
			IBrowserDatabase browserDb = Dependency.Resolve<IBrowserDatabase>();
			// The flag is saved to the database, and the cached instance stays in the cache with
			// Deleted set.
			application.Deleted = true;
			await browserDb.SaveRemoteApplicationAsync(application);
		}

		public async Task SaveRemoteApplicationAsync(IRemoteWebApplication app)
		{
			var brokerDb = Dependency.Resolve<IBrowserDatabase>();
			// The database is written before the cache is touched, so the cache never holds an
			// unsaved new entry.
			await brokerDb.SaveRemoteApplicationAsync(app);

			// Make sure single instance of GUI-level object gets used - so timestamp and dirty flag don't get lost.
			await semaphore.WaitAsync();
			try
			{
				IRemoteApplication remoteApp;
				if (applicationCache.TryGetValue(app.Memento.DatabaseId, out remoteApp))
				{
					// When a different object with the same id is already cached, its memento is
					// replaced, so callers holding the cached instance see the new state.
					if (remoteApp != app)
						remoteApp.Memento = app.Memento;
				}
				else applicationCache[app.Memento.DatabaseId] = app;
			}
			finally
			{
				semaphore.Release();
			}
		}

		public async Task<IRemoteApplication> GetRemoteApplicationAsync(int id)
		{
			// Makes sure the cache has been loaded before the lookup; an unknown id returns null.
			if (!applicationCachePopulated)
				await GetRemoteApplicationsAsync();

			IRemoteApplication remoteApp;
			if (applicationCache.TryGetValue(id, out remoteApp))
				return remoteApp;
			else
				return null;
		}

		/// <summary>
		/// The current roles of the signed in user.
		/// </summary>
		public async Task<UserRoles> GetUserRolesAsync()
		{
			// Returns the combined Administrator and User flags without awaiting anything.
			return UserRoles.Administrator | UserRoles.User;
		}

		public string GeneratePasswordHash(string text, string salt = null, int hashingLoopExponent = 1)
		{
			var cryptoService = Dependency.Resolve<Cryptography.ICryptographyService>();
			// Returns the base64 SHA-1 hash of text from the cryptography service.
			return cryptoService.GenerateBase64Hash(text, Cryptography.HashAlgorithmType.Sha1);
		}
		public async Task SignOutAsAdministratorAsync(object initiator)
		{
			var service = Dependency.Resolve<AuthenticationStrategy>();
			await service.SignOutAsAdministrator(initiator);
		}

		public async Task<bool> SignInAsAdministrator(object initiator)
		{
			return await Dependency.Resolve<AuthenticationStrategy>().SignInAsAdministrator(initiator);
		}

		#endregion Remote Application

		#region Messages

		Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
		{
			// The download is started without being awaited; it handles its own exceptions.
			if (message.State == ApplicationLifeCycleState.Activated || message.State == ApplicationLifeCycleState.InForeground)
				DownloadAndApplyConfigurationSafely();

			return Task.CompletedTask;
		}

		async Task IMessageSubscriber<ProtocolHandlerEvent>.ReceiveMessageAsync(ProtocolHandlerEvent message)
		{
			if (message.Protocol != BrowserConfigurationProtocol)
				return;

			try
			{
				// Only users with the Administrator flag may import; others see a message and
				// nothing is decoded.
				if ((AppSettings.Instance.UserRoles & UserRoles.Administrator) != UserRoles.Administrator)
				{
					Dependency.Resolve<IDialogService>().ShowMessageAsync(AppResources.Enterprise_MustBeSignedInAsAdmin_Message);
					return;
				}

				// Convert "web safe" base64 back to standard base64
				String base64 = message.UrlWithoutProtocol.Replace('_', '=').Replace('.', '+').Replace('-', '/');
				// Invalid base64 or data that fails to decompress throws and is logged by the
				// catch below.
				String xml = StringCompressor.DecompressString(Convert.FromBase64String(base64));
				await ImportConfigurationWithUIMessagingAsync(xml);
			}
			catch (Exception ex)
			{
				Dependency.Resolve<ILog>().Error("ExportConfigurationViewModel.ImportConfigurationFromProtocolHandler: Unable to import configuration.", ex);
			}
		}

		#endregion Messages

		#endregion Methods
	}
}
