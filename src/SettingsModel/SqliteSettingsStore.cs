/*
 * Implements the settings store on a pooled SQLite connection, with one StorageSetting row per key
 * and an in-memory dictionary in front of it. Initialize loads every row into the cache. Reads
 * check the cache and, on a miss, look the key up in the database and cache any row they find.
 * Writes update or insert the row, commit it, and then refresh the cache, so SaveAsync has nothing
 * left to do. Assigning null through the indexer removes the key from both places.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium;
using Calcium.IO;
using Calcium.Logging;
using Calcium.SettingsModel;
using SQLite;
using Lanrabex.Browser.Data;

namespace Lanrabex.SettingsModel
{
    class SqliteSettingsStore : ISettingsStore
    {
        /// <summary>
        /// Static and resolved lazily by the BinarySerializer property, so all instances share one
        /// serializer that StorageSetting uses for complex values.
        /// </summary>
        private static IBinarySerializer binarySerializer;

        // Cache key-value pairs:
        private readonly Dictionary<string, StorageSetting> cache = new Dictionary<string, StorageSetting>();

        /// <summary>
        /// Should run before other calls to get the cache warm; the read paths still work without
        /// it but go to the database for each key not yet seen.
        /// </summary>
        public void Initialize()
        {
            // Read all settings into cache:
            var connection = GetConnection();

            var table = connection.Table<StorageSetting>();
            foreach (var setting in table)
            {
                var settingId = setting.Id;
                cache[settingId] = setting;
            }
        }

        public SQLiteConnection GetConnection()
        {
            return SqlLiteConnectionPool.Instance.GetConnection();
        }


        public bool TryGetValue(string key, Type settingType, out object value)
        {
            AssertArg.IsNotNull(key, "key");

            StorageSetting setting;
            // A cached row wins over the database, so rows changed outside this store are not seen
            // once they are cached.
            if (cache.TryGetValue(key, out setting))
            {
                value = setting.GetValue();
                return true;
            }

            var connection = GetConnection();

            try
            {
                setting = connection.Find<StorageSetting>(key);
            }
            catch (Exception ex)
            {
                // Rewraps the error so that the message names the key; the original exception is
                // kept as the inner exception.
                throw new Exception(
                    string.Format("Unable to retrieve storage setting '{0}': {1} {2} ", key, ex.GetType(), ex.Message),
                    ex);
            }

            if (setting != null)
            {
                cache[key] = setting;
            }

            // Missing keys are not cached, so each lookup of an absent key queries the database
            // again.
            if (setting == null)
            {
                value = null;
                return false;
            }

            value = setting.GetValue();
            return true;
        }

        public bool Contains(string key)
        {
            if (cache.ContainsKey(key))
                return true;

            var connection = GetConnection();
            var setting = connection.Find<StorageSetting>(key);
            if (setting != null)
            {
                cache[key] = setting;
            }

            return setting != null;
        }

        /// <summary>
        /// The cache entry is dropped even when no row exists; the result is true only if the
        /// delete affected at least one row.
        /// </summary>
        public bool Remove(string key)
        {
            cache.Remove(key);

            var connection = GetConnection();
            var result = connection.Delete<StorageSetting>(key);
            connection.Commit();

            return result > 0;
        }

        public Task ClearAsync()
        {
            cache.Clear();

            var connection = GetConnection();
            connection.DeleteAll<StorageSetting>();
            connection.Commit();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Nothing is pending, because SetValue and Remove commit as they go.
        /// </summary>
        public Task SaveAsync()
        {
            return Task.CompletedTask;
        }

        public object this[string key]
        {
            get
            {
                object value;
                // A missing key yields null here rather than an exception, since TryGetValue sets
                // value to null before it returns false.
                TryGetValue(key, null, out value);
                return value;
            }
            set
            {
                AssertArg.IsNotNull(key, "key");
                SetValue(key, value);
            }
        }

        /// <summary>
        /// Reuses the cached row object when there is one, otherwise looks for a stored row, and
        /// then chooses Update or Insert accordingly. Values from an earlier type remain in their
        /// columns, and PropertyIndex decides which column GetValue reads.
        /// </summary>
        private void SetValue(string key, object value)
        {

            if (value == null)
            {
                Remove(key);
                return;
            }

            var connection = GetConnection();

            StorageSetting setting;
            if (!cache.TryGetValue(key, out setting))
            {
                setting = connection.Find<StorageSetting>(key);
            }

            bool exists = setting != null;

            if (!exists)
            {
                setting = new StorageSetting
                {
                    Id = key,
                };
            }

            setting.SetProperty(value);

            if (exists)
            {
                connection.Update(setting);
            }
            else
            {
                connection.Insert(setting);
            }

            connection.Commit();
            // The cache is refreshed only after the commit, so an exception from Update, Insert or
            // Commit leaves the previous cache entry in place.
            cache[key] = setting;
        }

        /// <summary>
        /// Always reports Ready, as every operation works synchronously against the connection.
        /// </summary>
        public SettingsStoreStatus Status
        {
            get { return SettingsStoreStatus.Ready; }
        }

        internal static IBinarySerializer BinarySerializer
        {
            get { return binarySerializer ?? (binarySerializer = Dependency.Resolve<IBinarySerializer>()); }
        }
    }
}
