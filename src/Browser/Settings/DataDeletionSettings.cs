/*
 * Keeps the data deletion items, one per DataDeletionTarget value, loaded lazily from the database
 * and merged with defaults. GetItems builds and caches the list once under a semaphore, and every
 * other member reads through it. SaveToDatabaseAsync writes the cached list back and then
 * publishes a settings change message.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Calcium;
using Calcium.Collections;
using Calcium.Reflection;
using Lanrabex.Browser.Settings;
using Lanrabex.Data;
using Lanrabex.Xml;

namespace Lanrabex.Browser.Settings
{
    /// <summary>
    /// Holds settings used when deleting data.
    /// </summary>
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public partial class DataDeletionSettings
        : SettingsBase
    {
        /// <summary>
        /// Holds the same items as cachedItems, refilled each time the cache is built.
        /// </summary>
        IList<DataDeletionItem> Items { get; } = new List<DataDeletionItem>();

        /// <summary>
        /// Null until the first GetItems call completes; it is never reset, so later calls return
        /// the same list instance.
        /// </summary>
        IList<DataDeletionItem> cachedItems;

        /// <summary>
        /// Every value of DataDeletionTarget, used to create one default item per target.
        /// </summary>
        static readonly IList<DataDeletionTarget> targets = EnumToListConverter.CreateEnumValueList<DataDeletionTarget>();

        /// <summary>
        /// Written to the FormatVersion element on export.
        /// </summary>
        const int formatVersion = 1;

        /// <summary>
        /// Initializes a new instance of <see cref="DataDeletionSettings"/>
        /// with the specified <paramref name="settingsService" />.
        /// </summary>
        public DataDeletionSettings(Calcium.Services.ISettingsService settingsService)
            : base(settingsService)
        { }

        // Used to ensure only one thread can modify cachedItems at a time.
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1);

        /// <summary>
        /// Initializes this instance's asynchronous resources.
        /// </summary>
        public async Task EnsureInitializedAsync()
        {
            await GetItems();
        }

        /// <summary>
        /// Gets the local-data deletion items asynchronously.
        /// </summary>
        /// <exception cref="Exception">A database error occurred.</exception>
        public async Task<IList<DataDeletionItem>> GetItems()
        {
            // Double-checked: the outer test skips the semaphore once loaded, and the inner test
            // stops a caller that waited from rebuilding the list after another caller has
            // finished.
            if (cachedItems is null)
            {
                await semaphore.WaitAsync();
                try
                {
                    if (cachedItems is null) // Extra safeguard.
                    {
                        Dictionary<DataDeletionTarget, DataDeletionItem> defaultItems = GetDefaultItems();

                        List<DataDeletionItem> storedItems = await Database.SelectAsync<DataDeletionItem>();
                        var storedItemDict = new Dictionary<DataDeletionTarget, DataDeletionItem>();

                        // Stored rows whose target is not a current enum value are ignored; if two
                        // rows share a target, the later one replaces the earlier.
                        foreach (DataDeletionItem storedItem in storedItems)
                        {
                            if (defaultItems.ContainsKey(storedItem.Target))
                            {
                                storedItemDict[storedItem.Target] = storedItem;
                            }
                        }

                        // Targets with no stored row get their default, so an empty table yields
                        // only defaults, with BrowsingHistory enabled and every other target
                        // disabled.
                        foreach (DataDeletionItem defaultItem in defaultItems.Values)
                        {
                            if (!storedItemDict.ContainsKey(defaultItem.Target))
                            {
                                storedItemDict.Add(defaultItem.Target, defaultItem);
                            }
                        }

                        cachedItems = new List<DataDeletionItem>(storedItemDict.Values);
                        Items.Clear();
                        Items.AddRange(cachedItems);
                    }
                }
                finally
                {
                    semaphore.Release();
                }
            }

            return cachedItems;
        }

        internal async Task SaveToDatabaseAsync()
        {
            // Nothing has been loaded, so there is nothing to save and the database is not
            // touched.
            if (cachedItems is null)
            {
                return;
            }

            IList<DataDeletionItem> items = await GetItems();

            // The write holds the semaphore so that two saves do not write at the same time.
            await semaphore.WaitAsync();
            try
            {
                await Database.SaveAndDeleteExistingAsync(items);
            }
            finally
            {
                semaphore.Release();
            }

            // Sent after the semaphore is released, naming this settings class and passing this
            // instance.
            await Dependency.Resolve<Calcium.Services.IMessenger>()
                .PublishAsync(new Calcium.SettingsModel.SettingChangeEventArgs(nameof(DataDeletionSettings), this))
                .ConfigureAwait(continueOnCapturedContext: false);
        }


        private Dictionary<DataDeletionTarget, DataDeletionItem> GetDefaultItems()
        {
            var defaultItems = new Dictionary<DataDeletionTarget, DataDeletionItem>();

            foreach (DataDeletionTarget target in targets)
            {
                var item = new DataDeletionItem(target);

                // Only BrowsingHistory starts enabled; every other target keeps the default false.
                switch (target)
                {
                    case DataDeletionTarget.BrowsingHistory:
                        item.Enabled = true;
                        break;
                }

                defaultItems.Add(target, item);
            }

            return defaultItems;
        }
    }
}
