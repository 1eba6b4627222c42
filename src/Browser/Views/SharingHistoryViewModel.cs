/*
 * Loads sharing history items from the browser database on a background task, buckets them by
 * shared date into Today, Yesterday, per-weekday and Older groups, and exposes them as grouped
 * tree nodes for the view. Reloads come from UI focus after the tab host went inactive, from
 * search text changes, from an incremental loading message and from a clear-history event. A
 * version counter lets only the most recent populate call replace the bound collection. Choosing
 * an item publishes a navigation message, and tapping a thumbnail shows the locally stored image
 * in a web view dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Calcium;
using Calcium.Collections;
using Calcium.DialogModel;
using Calcium.Messaging;
using Calcium.Navigation;
using Calcium.UIModel.Input;
using Newtonsoft.Json;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Commanding;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Favourites;
using Lanrabex.Browser.Resources;
using Lanrabex.Browser.Services;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using HtmlAgilityPack;
using Android.Content.Res;

namespace Lanrabex.Browser.Views
{
	public class SharingHistoryViewModel : TabViewModel, ILoadable, IMessageSubscriber<IncrementalLoadingMessage>, IMessageSubscriber<ClearSharingHistoryEvent>
	{
		/// <summary>
		/// Process-wide flag; the constructor throws if a second instance is created.
		/// </summary>
		private static bool instanceCreated;
		/// <summary>
		/// Starts true so the first focus loads; set again whenever the tab host becomes inactive
		/// and cleared at the start of each populate.
		/// </summary>
		private bool needsReloading = true;

		private ObservableCollection<GroupedList<TreeNodeBase>> groups = new ObservableCollection<GroupedList<TreeNodeBase>>();
		/// <summary>
		/// Filter of the last populate call that was still current when it queried; lets Populate
		/// skip rebuilding when the filter is unchanged.
		/// </summary>
		private string lastFilterText;
		/// <summary>
		/// Incremented by each Populate call; background and UI-thread steps compare against it to
		/// drop results of superseded calls.
		/// </summary>
		private int populateVersion;
		private bool groupsLoaded;
		private string filterText;

		public SharingHistoryViewModelCommands Commands { get; }

		public SharingHistoryViewModel() : base(() => AppResources.SharingHistory_Title)
		{
			if (instanceCreated) throw new Exception("Only one instance of SharingHistoryViewModel is allowed.");
			instanceCreated = true;

			ViewType = typeof(ISharingHistoryView);
			IconProvider = new IconProvider { IconSymbol = MaterialIconCharacters.Share};
			NavigatedTo += HandleNavigatedTo;
			Commands = new SharingHistoryViewModelCommands(this);
		}

		protected override void HandleTabHostActiveChanged()
		{
			base.HandleTabHostActiveChanged();
			if (!TabHostActive) needsReloading = true;
		}

		protected override async void UponUIFocussed()
		{
			base.UponUIFocussed();
			if (needsReloading)
			{
				await Task.Delay(300);
				await Load();
			}
		}

		private void HandleNavigatedTo(object sender, NavigatedArgs navigationArgs)
		{
		}

		public async Task Load()
		{
			await Populate(null);
		}

		public Task Unload()
		{
			var _ = groups;
			return Task.CompletedTask;
		}

		public async Task HandleSearchTextChanged(string text)
		{
			await Populate(text);
		}

		/// <summary>
		/// A null filter selects all items. Groups are built into a temporary collection off the UI
		/// thread, then swapped into the bound collection on the UI thread.
		/// </summary>
		private async Task Populate(string filterText)
		{
			try
			{
				Busy = true;
				GroupsLoaded = false;
				int version = Interlocked.Increment(ref populateVersion);


				var tempGroups = new ObservableCollection<GroupedList<TreeNodeBase>>();
				needsReloading = false;
				bool populateWithNewItems = true;
				await Task.Run(async () =>
				{
					try
					{
						var database = Dependency.Resolve<IBrowserDatabase>();

						// Shortcut: with the same filter, if the newest database item has the same
						// id as the first leaf of the first group, nothing is rebuilt. For
						// example, filter null both times, newest id 42 and top leaf id 42 gives
						// populateWithNewItems false.
						if (lastFilterText == filterText)
						{
							var newestHistoryItem = await database.GetNewestSharingHistoryItemAsync();
							if (newestHistoryItem != null)
							{
								var lastItem = groups?.FirstOrDefault()?.FirstOrDefault()?.Content as SharingHistoryItem;
								if (lastItem != null && lastItem.DatabaseId == newestHistoryItem.DatabaseId)
								{
									populateWithNewItems = false;
									return;
								}
							}
						}

						var historyItems = await database.SelectSharingHistoryItemsAsync(filterText);
						// Only the latest call records its filter, so a superseded call cannot
						// make the shortcut compare against the wrong filter.
						if (version == Volatile.Read(ref populateVersion))
						{
							lastFilterText = filterText;
						}

						var today = DateTime.Today;
						var todayHistory = new List<SharingHistoryItem>();

						var yesterday = DateTime.Today.AddDays(-1);
						var yesterdayHistory = new List<SharingHistoryItem>();

						var weekdayHistory = new Dictionary<string, List<SharingHistoryItem>>();
						var olderHistory = new Dictionary<string, List<SharingHistoryItem>>();
						// Items that are neither today nor yesterday but newer than three days
						// before the current UTC time go into groups keyed by full weekday name;
						// all others go to Older.
						var lastWeek = DateTime.UtcNow - TimeSpan.FromDays(3);

						foreach (var historyItem in historyItems)
						{
							var sharedTime = historyItem.SharedTime;
							// IsSameDay compares only year, month and day, so time of day is
							// ignored.
							if (IsSameDay(sharedTime, today)) todayHistory.Add(historyItem);
							else if (IsSameDay(sharedTime, yesterday)) yesterdayHistory.Add(historyItem);
							else if (sharedTime > lastWeek)
							{
								var weekdayName = historyItem.SharedTime.ToString("dddd"); // full day name.
								if (!weekdayHistory.TryGetValue(weekdayName, out var list))
								{
									list = new List<SharingHistoryItem>();
									weekdayHistory.Add(weekdayName, list);
								}
								list.Add(historyItem);
							}
							else
							{
								// Every older item uses the same key, so olderHistory holds at
								// most one list, which the later step takes with First().
								var olderString = AppResources.History_Groupings_Older;
								if (!olderHistory.TryGetValue(olderString, out var list))
								{
									list = new List<SharingHistoryItem>();
									olderHistory.Add(olderString, list);
								}
								list.Add(historyItem);
							}
						}

						tempGroups.Clear();

						if (todayHistory.Any())
						{
							var todayGroup = MakeGroup(todayHistory, AppResources.History_Groupings_Today);
							tempGroups.Add(todayGroup);
						}

						if (yesterdayHistory.Any())
						{
							var yesterdayGroup = MakeGroup(yesterdayHistory, AppResources.History_Groupings_Yesterday);
							tempGroups.Add(yesterdayGroup);
						}

						foreach (var kvp in weekdayHistory)
						{
							var group = MakeGroup(kvp.Value, kvp.Key);
							tempGroups.Add(group);
						}

						if (olderHistory.Any())
						{
							var group = MakeGroup(olderHistory.First().Value, AppResources.History_Groupings_Older);
							tempGroups.Add(group);
						}
					}
					catch (Exception e)
					{
						// After an exception populateWithNewItems stays true, so whatever groups
						// were built before the failure, possibly none, replace the displayed
						// ones.
						Log.Error("Exception raised populating SharingHistory.", e);
					}
				}).ConfigureAwait(false);

				// ConfigureAwait(false) may resume off the UI thread, so the collection update is
				// marshalled through InvokeIfRequired.
				if (populateWithNewItems)
				{
					InvokeIfRequired(() => {
						// A newer Populate started meanwhile; its results win, so these are
						// discarded.
						if (version != Volatile.Read(ref populateVersion))
						{
							return;
						}

						groups.Clear();
						groups.AddRange(tempGroups);
					});
				}
			}
			finally
			{
				// Runs on success, on the shortcut skip and after an exception alike.
				Busy = false;
				GroupsLoaded = true;
			}
		}

		public bool GroupsLoaded
		{
			get => groupsLoaded;
			private set => Set(ref groupsLoaded, value);
		}

		/// <summary>
		/// Wraps the items as leaf children of a folder node titled with the group name; each group
		/// gets a new ListId from the shared static counter.
		/// </summary>
		private GroupedList<TreeNodeBase> MakeGroup(IList<SharingHistoryItem> items, string title)
		{
			var folder = new Folder { Title = title };
			var folderNode = new TreeNode { Content = folder };
			var leafNodeLists = new List<LeafNode>();

			foreach (var item in items)
			{
				var leafNode = new LeafNode { Content = item };
				folderNode.Children.Add(leafNode);
				leafNodeLists.Add(leafNode);
			}

			var itemsGroup = new GroupedList<TreeNodeBase>(folderNode, leafNodeLists, () => folder.Title)
			{
				ListId = ++TreeNodeBase.ListIdCounter
			};
			return itemsGroup;
		}

		private bool IsSameDay(DateTime day1, DateTime day2)
		{
			return day1.Year == day2.Year && day1.Month == day2.Month && day1.Day == day2.Day;
		}

		public ObservableCollection<GroupedList<TreeNodeBase>> HistoryGroupedLists
		{
			// Populate clears and refills this same instance rather than assigning a new one.
			get => groups;
			private set => Set(ref groups, value);
		}

		private void OpenLink(string url)
		{
			// Strings that do not parse as absolute URIs are ignored without feedback.
			if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
			{
				return;
			}

			// Asks for the URL to open in a new tab when one is available, then reports a
			// principal action performed by this view model.
			Messenger.PublishAsync(new NavigateCommandArgs(url, TabMode.NewIfAvailable, true));

			Messenger.PublishAsync(new ActionPerformedEvent(this, PerformedActionType.Principle));
		}

		public string FilterText
		{
			get => filterText;
			set => Set(ref filterText, value);
		}

		public void PerformItemDefaultAction(SharingHistoryItem historyItem)
		{
			OpenLink(historyItem.Url);
		}

		async Task IMessageSubscriber<IncrementalLoadingMessage>.ReceiveMessageAsync(IncrementalLoadingMessage message)
		{
			// Loads once, when the message threshold exceeds 24; later messages are ignored after
			// IncrementalLoadReady is set.
			if (!IncrementalLoadReady && message.LoadIfPriorityLessThanValue > 24)
			{
				await Load();
				IncrementalLoadReady = true;
			}
		}

		Task IMessageSubscriber<ClearSharingHistoryEvent>.ReceiveMessageAsync(ClearSharingHistoryEvent message)
		{
			// Uses an empty string rather than null, so the next Load's null filter differs from
			// lastFilterText and bypasses the unchanged-data shortcut.
			FilterText = string.Empty;
			Populate(string.Empty);
			return Task.CompletedTask;
		}

        public void HandleThumbClick(object dataContext)
        {
			// A thumb's data context must be a LeafNode; anything else logs a warning, breaks into
			// an attached debugger and returns.
			if (dataContext is not LeafNode leaf)
			{
				Log.Warn("LeafNode, which should be the datacontext of a thumb, is null.");
                if (Debugger.IsAttached) Debugger.Break();
                return;
			}

            var item = (SharingHistoryItem)leaf.Content;
            var thumbSrc = item.ImageUrl;

			// If null, then this is an empty image proxy response.
			if (string.IsNullOrWhiteSpace(thumbSrc)) 
				return;

            // Only images under the visible storage scheme are shown; the prefix is stripped and
            // the remainder is joined to the app's local folder path.
            if (!thumbSrc.StartsWith(WellKnownUrls.VisibleStorageScheme))
            {
                if (Debugger.IsAttached) Debugger.Break();
                return;
            }

            var relativePath = thumbSrc.Substring(WellKnownUrls.VisibleStorageScheme.Length);
            var absolutePath = Path.Combine(global::Windows.Storage.ApplicationData.Current.LocalFolderPath, relativePath);

            // A missing file is only logged; the dialog is still opened.
            if (!File.Exists(absolutePath))
			{
                Log.Warn($"{absolutePath} does not exist to view image.");
			}

            var dialog = Dependency.Resolve<IWebViewDialog>();

            // The web view dialog receives a file URL built from the absolute path and is titled
            // with the item's title.
            var src = "file://" + absolutePath;
            dialog.Source = src;

            DialogService.ShowDialogAsync(dialog, item.Title);
        }

        /// <summary>
        /// Builds the toolbar for the sharing history view.
        /// </summary>
        public class SharingHistoryViewModelCommands
		{
            internal static class SharingHistoryCommandIds
            {
                internal const string OpenHistoryItemUrl = "Open History Item URL";

                internal const string ViewSharingHistory = "View Sharing History";
            }

            private readonly SharingHistoryViewModel vm;
			private CommandFactory commandFactory;

            [Obfuscation(Exclude = true, Feature = "renaming")]
			public ObservableCollection<ApplicationBarToolbarItem> ToolbarItems { get; } = new ObservableCollection<ApplicationBarToolbarItem>();

			[Obfuscation(Exclude = true, Feature = "renaming")]
			public ObservableCollection<ApplicationBarMenuItem> MenuItems { get; } = new ObservableCollection<ApplicationBarMenuItem>();

            public StyleableCommand OpenLinkCommand { get; }

            public SharingHistoryViewModelCommands(SharingHistoryViewModel vm)
			{
				this.vm = vm;
				commandFactory = new CommandFactory(GlobalResources.FontsInternal.MaterialIconsName);

				var toolbarItems = new List<ApplicationBarToolbarItem>();

                // Takes the clear-sharing-history command from the resolved main view model
                // commands, so this toolbar button and the main view use one command instance.
                var mainVM = Dependency.Resolve<MainViewModel.MainViewModelCommands>();
                ClearHistoryCommand = mainVM.ClearSharingHistoryCommand;
                toolbarItems.Add(new ApplicationBarToolbarItem(ClearHistoryCommand));

                ToolbarItems.AddRange(toolbarItems);
            }

            public StyleableCommand ClearHistoryCommand { get; }
        }

    }
}
