/*
 * Loads browsing history from the database on a background thread and sorts it into date groups:
 * today, yesterday, a weekday name for the last three days, and one older bucket. These groups
 * then replace the contents of the bound grouped-list collection. A load is triggered by UI focus
 * after the hosting tab deactivated, by search text changes, by the first qualifying incremental
 * loading message and by a clear-history event. A shared version counter stops a superseded load
 * from overwriting the groups of a newer one. An unchanged filter whose newest item is already
 * shown skips the rebuild. Choosing an item publishes a navigation request for its URL.
 */
using Calcium;
using Calcium.Collections;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Navigation;
using Lanrabex.Browser.Analytics;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Commanding;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Favourites;
using Lanrabex.Browser.Resources;
using Lanrabex.Browser.Services;
using Lanrabex.UI.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UIModel = Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.Views
{
    public class HistoryViewModel : TabViewModel, ILoadable, IMessageSubscriber<IncrementalLoadingMessage>, IMessageSubscriber<ClearHistoryEvent>
    {
        /// <summary>
        /// Builds the history tab's toolbar from the share-history and clear-history commands
        /// exposed by the resolved main commands object; the menu list is left empty.
        /// </summary>
        public class HistoryViewModelCommands
        {
            private readonly HistoryViewModel vm;

            private CommandFactory commandFactory;

            [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
            public ObservableCollection<ApplicationBarToolbarItem> ToolbarItems { get; } = new ObservableCollection<ApplicationBarToolbarItem>();

            [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
            public ObservableCollection<ApplicationBarMenuItem> MenuItems { get; } = new ObservableCollection<ApplicationBarMenuItem>();

            public HistoryViewModelCommands(HistoryViewModel vm)
            {
                this.vm = vm;
                commandFactory = new CommandFactory(GlobalResources.FontsInternal.MaterialIconsName);

                List<ApplicationBarToolbarItem> toolbarItems = new List<ApplicationBarToolbarItem>();
                List<ApplicationBarMenuItem> menuItems = new List<ApplicationBarMenuItem>();

                // Resolving here requires the main commands to be registered before this view
                // model is constructed.
                var mainCommands = Dependency.Resolve<MainViewModel.MainViewModelCommands>();

                ShowSharingHistoryCommand = mainCommands.ShowSharingHistoryCommand;
                toolbarItems.Add(new ApplicationBarToolbarItem(ShowSharingHistoryCommand));

                ClearHistoryCommand = mainCommands.ClearHistoryCommand;
                toolbarItems.Add(new ApplicationBarToolbarItem(ClearHistoryCommand));

                ToolbarItems.AddRange(toolbarItems);
                MenuItems.AddRange(menuItems);
            }

            public UIModel.StyleableCommand OpenLinkCommand { get; }
            public UIModel.StyleableCommand ClearHistoryCommand { get; }
            public UIModel.StyleableCommand ShowSharingHistoryCommand { get; }

            internal static class HistoryCommandIds
            {
                internal const string OpenHistoryItemUrl = "Open History Item URL";
            }
        }

        /// <summary>
        /// Shared by every construction: the first sets it and any later one throws, since nothing
        /// resets it.
        /// </summary>
        private static bool instanceCreated;
        /// <summary>
        /// Starts true so the first focus loads. It is set again when the hosting tab deactivates
        /// and cleared at the start of each Populate.
        /// </summary>
        private bool needsReloading = true;
        /// <summary>
        /// Filter of the last load whose query finished while it was still the newest. It is
        /// compared against the next filter to decide whether the quick no-change check may apply.
        /// </summary>
        private string lastFilterText;
        /// <summary>
        /// Bumped by each Populate; a run whose captured value no longer equals this field has been
        /// superseded and must not publish.
        /// </summary>
        private int populateVersion;
        private ObservableCollection<GroupedList<TreeNodeBase>> groups = new ObservableCollection<GroupedList<TreeNodeBase>>();

        public HistoryViewModel() : base(() => AppResources.History_Title)
        {
            if (instanceCreated)
            {
                throw new Exception($"Only one instance of {nameof(HistoryViewModel)} is allowed.");
            }

            instanceCreated = true;
            this.ViewType = typeof(IHistoryView);
            IconProvider = new IconProvider
            {
                IconSymbol = MaterialIconCharacters.History
            };

            this.NavigatedTo += HandleNavigatedTo;

            Commands = new HistoryViewModelCommands(this);
        }

        /// <summary>
        /// Deactivating the host marks the list stale, so the next UI focus reloads it.
        /// </summary>
        protected override void HandleTabHostActiveChanged()
        {
            base.HandleTabHostActiveChanged();

            if (!TabHostActive)
            {
                needsReloading = true;
            }
        }

        /// <summary>
        /// Only reloads when marked stale, waiting 300 ms after focus before starting.
        /// </summary>
        protected async override void UponUIFocussed()
        {
            base.UponUIFocussed();

            if (needsReloading)
            {
                await Task.Delay(300);
                await Load();
            }
        }

        public HistoryViewModelCommands Commands { get; }

        private void HandleNavigatedTo(object sender, NavigatedArgs navigationArgs)
        {
        }

        /// <summary>
        /// Passes a null filter, so after a filtered search the quick no-change check fails and the
        /// full unfiltered list is rebuilt.
        /// </summary>
        public async Task Load()
        {
            await Populate();
        }

        public Task Unload()
        {
            var unused = groups;
            return Task.CompletedTask;
        }

        public async Task HandleSearchTextChanged(string text)
        {
            await Populate(text);
        }

        /// <summary>
        /// Groups are built into tempGroups off the UI thread and only copied into the bound
        /// collection on the UI thread. Busy and GroupsLoaded are restored in finally even if the
        /// load throws.
        /// </summary>
        private async Task Populate(string filterText = null)
        {
            try
            {
                Busy = true;
                GroupsLoaded = false;
                // Example: searches "a" then "ab" get versions 1 and 2; if the "a" query finishes
                // last, the check at publish time sees 2 and discards its result.
                int version = Interlocked.Increment(ref populateVersion);
                var tempGroups = new ObservableCollection<GroupedList<TreeNodeBase>>();
                // Cleared before the load starts, so a focus arriving mid-load does not start a
                // second one.
                needsReloading = false;

                bool populateWithNewItems = true;

                await Task.Run(async () =>
                {
                    try
                    {
                        IBrowserDatabase database = Dependency.Resolve<IBrowserDatabase>();

                        // With the same filter as last time, and the first item of the first
                        // visible group having the same Id as the newest stored item, the groups
                        // are assumed current and left untouched.
                        if (lastFilterText == filterText)
                        {
                            var newestHistoryItem = await database.GetNewestHistoryItemAsync();

                            if (newestHistoryItem != null)
                            {
                                if (groups?.FirstOrDefault()?.FirstOrDefault()?.Content is HistoryItem existingHistoryItem && existingHistoryItem.Id == newestHistoryItem.Id)
                                {
                                    populateWithNewItems = false;
                                    // Returns only from the background lambda;
                                    // populateWithNewItems being false then skips the UI update,
                                    // and finally still runs.
                                    return;
                                }
                            }
                        }

                        var historyItems = await database.SelectHistoryItemsAsync(filterText);

                        // Only the newest run records its filter, so a stale run cannot make the
                        // next comparison use the wrong text.
                        if (version == Volatile.Read(ref populateVersion))
                        {
                            lastFilterText = filterText;
                        }

                        var today = DateTime.Today;
                        List<HistoryItem> todayItems = new List<HistoryItem>();

                        var yesterday = DateTime.Today.AddDays(-1);
                        List<HistoryItem> yesterdayItems = new List<HistoryItem>();

                        var olderItems = new Dictionary<string, List<HistoryItem>>();
                        var recentItems = new Dictionary<string, List<HistoryItem>>();
                        // Items not from today or yesterday but later than three days before now
                        // go into weekday buckets; anything earlier falls into the single older
                        // bucket.
                        var recentCutoffTime = DateTime.UtcNow - TimeSpan.FromDays(3);

                        foreach (var historyItem in historyItems)
                        {
                            var itemTime = historyItem.VisitedTime;

                            if (IsSameDay(itemTime, today))
                            {
                                todayItems.Add(historyItem);
                            }
                            else if (IsSameDay(itemTime, yesterday))
                            {
                                yesterdayItems.Add(historyItem);
                            }
                            else if (itemTime > recentCutoffTime)
                            {
                                // Full weekday name from the current culture, so visits on the
                                // same weekday share one group.
                                string dayOfWeek = historyItem.VisitedTime.ToString("dddd");

                                if (!recentItems.TryGetValue(dayOfWeek, out var list))
                                {
                                    list = new List<HistoryItem>();
                                    recentItems.Add(dayOfWeek, list);
                                }

                                list.Add(historyItem);
                            }
                            else
                            {
                                // All older items use one header key, so this dictionary holds at
                                // most one list, which is why only its first value is used below.
                                string header = AppResources.History_Groupings_Older;

                                if (!olderItems.TryGetValue(header, out var list))
                                {
                                    list = new List<HistoryItem>();
                                    olderItems.Add(header, list);
                                }

                                list.Add(historyItem);
                            }
                        }

                        tempGroups.Clear();

                        // Empty buckets produce no group; groups are added in the order today,
                        // yesterday, weekday buckets, older.
                        if (todayItems.Any())
                        {
                            var group = MakeGroup(todayItems, AppResources.History_Groupings_Today);
                            tempGroups.Add(group);
                        }

                        if (yesterdayItems.Any())
                        {
                            var group = MakeGroup(yesterdayItems, AppResources.History_Groupings_Yesterday);
                            tempGroups.Add(group);
                        }

                        foreach (var recent in recentItems)
                        {
                            var group = MakeGroup(recent.Value, recent.Key);
                            tempGroups.Add(group);
                        }

                        if (olderItems.Any())
                        {
                            var group = MakeGroup(olderItems.Values.First(), AppResources.History_Groupings_Older);
                            tempGroups.Add(group);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure is logged and swallowed; populateWithNewItems stays true, so
                        // the visible groups are replaced by whatever tempGroups holds, possibly
                        // nothing.
                        Log.Error($"Exception raised populating history.", ex);
                    }
                }).ConfigureAwait(false);

                if (populateWithNewItems)
                {
                    // ConfigureAwait(false) may leave this code on a pool thread, so the
                    // collection update is marshalled back before touching the bound collection.
                    InvokeIfRequired(() =>
                    {
                        if (version != Volatile.Read(ref populateVersion))
                        {
                            return;
                        }

                        // The existing collection is refilled rather than replaced, so bindings
                        // keep observing the same instance.
                        groups.Clear();
                        groups.AddRange(tempGroups);
                    });
                }
            }
            finally
            {
                Busy = false;
                GroupsLoaded = true;
            }
        }

        /// <summary>
        /// False from the start of a Populate until its finally block runs.
        /// </summary>
        public bool GroupsLoaded
        {
            get => groupsLoaded;
            private set => Set(ref groupsLoaded, value);
        }

        private bool groupsLoaded;

        /// <summary>
        /// Wraps the items in a two-level tree: a TreeNode holding a Folder label is the header,
        /// and each item becomes a LeafNode. Each leaf is added both to the folder's Children and
        /// to the list given to the GroupedList. The title is read through a closure over the
        /// label. Each group gets a fresh id from the shared static counter, pre-incremented, so
        /// ids are never reused.
        /// </summary>
        private GroupedList<TreeNodeBase> MakeGroup(IList<HistoryItem> items, string title)
        {
            var label = new Folder
            {
                Title = title,
            };

            var folder = new TreeNode
            {
                Content = label
            };

            var children = new List<LeafNode>();

            foreach (var item in items)
            {
                var displayItem = new LeafNode
                {
                    Content = item
                };

                folder.Children.Add(displayItem);
                children.Add(displayItem);
            }

            var list = new GroupedList<TreeNodeBase>(folder, children, () =>
            {
                return label.Title;
            })
            {
                ListId = ++TreeNodeBase.ListIdCounter
            };

            return list;
        }

        /// <summary>
        /// Compares calendar fields only, ignoring time of day and DateTime.Kind; 23:59 and 00:01
        /// on the following day differ in Day, so they are not the same day.
        /// </summary>
        private bool IsSameDay(DateTime day1, DateTime day2)
        {
            return day1.Year == day2.Year &&
                day1.Month == day2.Month &&
                day1.Day == day2.Day;
        }

        public ObservableCollection<GroupedList<TreeNodeBase>> HistoryGroupedLists
        {
            get => groups;
            private set => Set(ref groups, value);
        }

        /// <summary>
        /// Strings that are not absolute URIs, such as a relative "page.html", are ignored without
        /// any message.
        /// </summary>
        private void OpenLink(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out _))
            {
                return;
            }

            // Neither publish is awaited; the navigation asks for a new tab where available,
            // focuses it and saves history.
            Messenger.PublishAsync(new NavigateCommandArgs(url, TabMode.NewIfAvailable, focusTab: true, NavigationOptions.SaveHistory, requestOrigin: NavigateRequestOrigin.Internal));
            Messenger.PublishAsync(new ActionPerformedEvent(this, PerformedActionType.Principle));
        }

        private string filterText;

        public string FilterText
        {
            get => filterText;
            set => Set(ref filterText, value);
        }

        public void PerformItemDefaultAction(HistoryItem historyItem)
        {
            OpenLink(historyItem.Url);
        }

        /// <summary>
        /// Loads once, on the first message whose LoadIfPriorityLessThanValue exceeds 15 (20 loads,
        /// 10 is ignored); once IncrementalLoadReady is true, later messages do nothing.
        /// </summary>
        async Task IMessageSubscriber<IncrementalLoadingMessage>.ReceiveMessageAsync(IncrementalLoadingMessage message)
        {
            if (!this.IncrementalLoadReady)
            {
                if (message.LoadIfPriorityLessThanValue > 15)
                {
                    await Load();
                    IncrementalLoadReady = true;
                }
            }
        }

        Task IMessageSubscriber<ClearHistoryEvent>.ReceiveMessageAsync(ClearHistoryEvent message)
        {
            // Resets the filter to an empty string, which differs from the null used by Load. The
            // Populate task is not awaited, so the handler completes before the reload does.
            FilterText = string.Empty;
            Populate(FilterText);

            return Task.CompletedTask;
        }
    }

}
