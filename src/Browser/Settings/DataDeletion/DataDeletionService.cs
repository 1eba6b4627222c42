/*
 * Runs the user-selected data deletions. The constructor subscribes to lifecycle messages, and
 * when the app is exiting or suspending with DeleteDataOnExit on, DeleteDataAsync runs. That
 * method loads the deletion settings, keys them by target and awaits each enabled strategy in
 * turn, in a fixed order. An exception from one strategy is logged, and the remaining strategies
 * still run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Services;
using Calcium.Messaging;
using Calcium.ApplicationModel;
using Calcium;
using Lanrabex.ServiceModel;
using Calcium.Services;

namespace Lanrabex.Browser.Settings.DataDeletion
{
	public class DataDeletionService : ServiceBase, IDataDeletionService
		, IMessageSubscriber<ApplicationLifeCycleMessage>
	{
		public DataDeletionService()
		{
			Messenger.Subscribe(this);
		}

		public async Task DeleteDataAsync()
		{
			this.Log.Debug("DataDeletionService: Deleting Data");

			var items = await AppSettings.Instance.DataDeletionSettings.GetItems();
			// ToDictionary throws ArgumentException if two settings share a target, and that
			// exception is not caught in this method.
			var dictionary = items.ToDictionary(item => item.Target);

			var strategies = new List<IDeletionStrategy>()
			{
				new AutofillDeletionStrategy(),
				new BrowsingHistoryDeletionStrategy(),
				new CachedDeletionStrategy(),
				new CookieDeletionStrategy(),
				new PasswordsDeletionStrategy(),
			};
			// Strategies run one after another, and each is awaited before the next starts.
			foreach (var strategy in strategies)
			{
				if (ShouldPerformAction(strategy.Target, dictionary))
				{
					try
					{
						await strategy.DeleteAsync();
					}
					catch (Exception e)
					{
						// The exception is swallowed after logging so that one failed target does
						// not block deletion of the others.
						this.Log.Warn("Problem calling DeleteAsync on strategy: " + strategy?.ToString(), e);
					}
				}
			}
		}

		/// <summary>
		/// Returns the stored Enabled flag for the target. If no setting exists, it breaks into an
		/// attached debugger, logs a warning and returns false, so that data is kept.
		/// </summary>
		private bool ShouldPerformAction(DataDeletionTarget target, IDictionary<DataDeletionTarget, DataDeletionItem> dictionary)
		{
			if (dictionary.TryGetValue(target, out var item))
			{
				return item.Enabled;
			}

			if (System.Diagnostics.Debugger.IsAttached)
			{
				System.Diagnostics.Debugger.Break();
			}
			this.Log.Warn($"ShouldPerformAction: '{ target.ToString() }' setting not found.");

			return false;
		}

		async Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
		{
			// Both exiting and suspending trigger deletion, so it can run more than once in one
			// session.
			if (message.State == ApplicationLifeCycleState.Exiting || message.State == ApplicationLifeCycleState.Suspending)
			{
				if (AppSettings.Instance.DeleteDataOnExit)
				{
					await this.DeleteDataAsync();
				}
			}
		}
	}
}
