/*
 * Owns the URL rules as one cached observable collection backed by the browser database. GetItems
 * loads the rules once, ordered by ListIndex. SaveAsync renumbers and writes a set, then caches
 * it. ShowSettings opens the editing view with a callback that saves that same collection. A
 * single-slot semaphore serializes loading and saving.
 */
using Calcium;
using Calcium.Services;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Settings;
using Lanrabex.Browser.Views;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Enterprise
{
	public partial class UrlRulesSetting : SettingsBase
	{
		private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1);

		private const int formatVersion = 1;

		public UrlRulesSetting(ISettingsService settingsService)
			: base(settingsService)
		{
		}

		private ObservableCollection<UrlRule> cachedItems;
		/// <summary>
		/// Null until GetItems or SaveAsync has filled the cache.
		/// </summary>
		public ObservableCollection<UrlRule> UrlRules => this.cachedItems;

		public async Task<ObservableCollection<UrlRule>> GetItems()
		{
			// The outer check skips the semaphore once cached; the inner one stops a second waiter
			// from reloading after the first has filled the cache.
			if (this.cachedItems == null)
			{
				await this.semaphore.WaitAsync();

				try
				{
					if (this.cachedItems == null)
					{
						var db = Dependency.Resolve<IBrowserDatabase>();
						var items = await db.SelectAsync<UrlRule>();

						items = items.OrderBy(x => x.ListIndex).ToList();

						this.cachedItems = new ObservableCollection<UrlRule>(items);
					}
				}
				finally
				{
					this.semaphore.Release();
				}
			}

			return this.cachedItems;
		}

		internal async Task SaveAsync(IEnumerable<UrlRule> items = null)
		{
			var db = Dependency.Resolve<IBrowserDatabase>();

			if (items == null)
			{
				// Fetched before taking the semaphore, because GetItems may wait on it too and
				// SemaphoreSlim is not reentrant.
				items = await GetItems();
			}

			await this.semaphore.WaitAsync();

			try
			{
				// Cleared first so that if the database write throws, the next GetItems reloads
				// from the database.
				this.cachedItems = null;

				int listIndex = 0;
				foreach (var item in items)
				{
					item.ListIndex = listIndex++;
				}

				await db.SaveAndDeleteExistingAsync<UrlRule>(items);

				// A new collection instance, so earlier UrlRules or GetItems results are no longer
				// the cached one.
				this.cachedItems = new ObservableCollection<UrlRule>(items);
			}
			finally
			{
				this.semaphore.Release();
			}
		}

		private Task HandleDeviceConfigurationsSave(IList<UrlRule> items)
		{
			return SafeExecutor.ExecuteSafelyAsync(
				() => this.HandleDeviceConfigurationsSaveAsync(items));
		}

		internal async Task HandleDeviceConfigurationsSaveAsync(IEnumerable<UrlRule> items)
		{
			await this.SaveAsync(items);
		}

		internal async Task ShowSettings(object arg)
		{
			var items = await this.GetItems();
			if (!items.Any())
			{
				// Seeds the cached collection with one allow rule for the pattern "*"; it reaches
				// the database only when the view model calls the save callback.
				items.Add(new UrlRule { Url = "*", MatchAction = UrlRuleAction.Allow });
			}

			var viewModel = new UrlRulesViewModel(items, async () => await this.SaveAsync(items));

			var navigationService = Dependency.Resolve<INavigationService>();
			navigationService.Navigate(Routes.UrlRules, viewModel);
		}
	}
}
