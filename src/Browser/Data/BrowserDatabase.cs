/*
 * Stores and loads browser data in SQLite: browsing and sharing history, HTML forms with their
 * fields, search suggestions, customized menus and any other mapped object type. Most operations
 * first await EnsureInitializedAsync, which runs Init once to turn on foreign keys and create
 * every table. They then take a connection from SqlLiteConnectionPool.Instance, run their query or
 * write, and call Commit after writes. PopulateWithChildrenAsync loads object graphs by
 * reflection. Properties marked with ChildrenAttribute are cached per parent type, each child
 * table's foreign key to the parent table selects the rows, and a set of visited (type, id) pairs
 * stops cycles. Remote application and device configuration work is handed to two helper objects
 * that the constructor builds with this instance.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Calcium;
using Calcium.Collections;
using Calcium.Reflection;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.MenuCustomization;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.BrowserModel.HtmlFormModel;
using Lanrabex.Browser.Search;
using Lanrabex.Data;
using Lanrabex.Browser.Settings;
using Lanrabex.SettingsModel;
using Lanrabex.DeviceSupport;

namespace Lanrabex.Browser.Data
{
    /// <summary>
    /// The normal implementation of IBrowserDatabase.
    /// </summary>
    internal class BrowserDatabase : IBrowserDatabase
    {
        /// <summary>
        /// Retrieves the object with the specified ID (which is the primary key field in the SQLite table),
        /// along with the object's children, as specified by ChildrenAttribute on the object's properties.
        /// </summary>
        /// <typeparam name="T">The parent object's type.</typeparam>
        /// <param name="id">The parent object's primary key.</param>
        public async Task<T> SelectSelfAndDescendantsAsync<T>(long id) where T : new()
        {
            // SelectAsync returns null when no row has this key. That case becomes a
            // RecordNotFoundException, so callers of this method never receive null.
            T parentObject = await SelectAsync<T>(id);
            if (parentObject == null)
                throw new RecordNotFoundException(typeof(T), id);

            // The child-loading chain takes an int key, so the long id is cast down here. Passing
            // true makes every level of descendants load, with cycle detection.
            await PopulateWithChildrenAsync(parentObject, (int)id, true);

            return parentObject;
        }

        /// <summary>
        /// Takes an existing item of the type (we assume) retrieved via SelectAsync,
        /// and populates it with its children, as specified by ChildrenAttribute on the object's properties.
        /// </summary>
        /// <typeparam name="T">The type (we assume) returned by SelectAsync.</typeparam>
        /// <param name="parentObject">The object to populate.</param>
        /// <param name="parentId">The value of the parent object's primary key.</param>
        /// <param name="alsoPopulateChildren">Specifies whether to also populate children's children.
        /// Circular references will be detected and not followed if this parameter is true.</param>
        public async Task PopulateWithChildrenAsync<T>(T parentObject, int parentId, bool alsoPopulateChildren = true)
        {
            // The parent is not reloaded. Only its child collections are filled, and rows are
            // appended to whatever those collections already hold.
            await EnsureInitializedAsync();

            var db = SqlLiteConnectionPool.Instance.GetConnection();

            // A null set tells the recursive overload to load one level only: children are
            // attached, but their own children are not queried. With a set, each (type, id) pair
            // is visited once.
            HashSet<Tuple<Type, int>> seenItems = null;
            if (alsoPopulateChildren)
                seenItems = new HashSet<Tuple<Type, int>>();

            await PopulateWithChildrenAsync(db, parentObject, parentId, seenItems);
        }

        /// <summary>
        /// Always passes a fresh visited set, so this overload loads the whole descendant tree.
        /// </summary>
        private async Task PopulateWithChildrenAsync<T>(SQLiteConnection db, T parentObject, int parentId)
        {
            await PopulateWithChildrenAsync(db, parentObject, parentId, new HashSet<Tuple<Type, int>>());
        }

        /// <summary>
        /// Maps a parent type to its child descriptors. An entry is built by reflection the first
        /// time a type is seen and reused by every later call; entries are never removed.
        /// </summary>
        private readonly Dictionary<Type, List<ForeignChild>> childrenDictionary = new Dictionary<Type, List<ForeignChild>>();

        /// <summary>
        /// Backing field for ReflectionCache. It is filled on first access by resolving
        /// IReflectionCache from Dependency and reused afterwards.
        /// </summary>
        private IReflectionCache reflectionCache_UseProperty;

        private IReflectionCache ReflectionCache => reflectionCache_UseProperty ??= Dependency.Resolve<IReflectionCache>();

        /// <summary>
        /// The static type T, not the runtime type of parentObject, becomes the key for the cached
        /// child descriptors.
        /// </summary>
        private async Task PopulateWithChildrenAsync<T>(SQLiteConnection db, T parentObject, int parentId, HashSet<Tuple<Type, int>> seenItems)
        {
            await PopulateWithChildrenAsync(db, typeof(T), parentObject, parentId, seenItems);
        }

        private async Task PopulateWithChildrenAsync(SQLiteConnection db, Type parentType, object parentObject, int parentId, HashSet<Tuple<Type, int>> seenItems)
        {
            bool alsoPopulateChildren;
            // The visited key pairs type with id, so HistoryItem 5 and HtmlForm 5 are distinct
            // entries. A pair already present returns before any query runs, which is what ends
            // cycles.
            if (seenItems != null)
            {
                var item = new Tuple<Type, int>(parentType, parentId);
                if (seenItems.Contains(item))
                    return;
                seenItems.Add(item);
                alsoPopulateChildren = true;
            }
            else
                alsoPopulateChildren = false;

            // Check to see if we've already examined (via reflection) the type of object we've been handed.
            if (!childrenDictionary.TryGetValue(parentType, out List<ForeignChild> foreignChildren))
            {
                foreignChildren = new List<ForeignChild>();
                // The list is cached before it is filled. If the scan below throws, the type stays
                // cached with only the children found so far and is not scanned again.
                childrenDictionary[parentType] = foreignChildren;

                IEnumerable<PropertyWithAttribute> children = ReflectionCache.GetPropertyAttributesForClass(parentType, typeof(ChildrenAttribute), true);

                foreach (PropertyWithAttribute propertyWithAttribute in children)
                {
                    var childrenAttribute = (ChildrenAttribute)propertyWithAttribute.Attribute;
                    Type childType;
                    // The child type comes from ChildType on the attribute when that is set.
                    // Otherwise it is the first generic argument of the property type, so a
                    // List<HtmlFormField> property gives HtmlFormField. A non-generic property
                    // type with no ChildType throws.
                    if (childrenAttribute.ChildType != null)
                        childType = childrenAttribute.ChildType;
                    else
                    {
                        Type[] types = propertyWithAttribute.PropertyInfo.PropertyType.GetGenericArguments();
                        if (types.Length < 1)
                            throw new Exception($"Unable to determine child type from ChildrenAttribute on property {propertyWithAttribute.PropertyInfo.Name} of class {parentType}");
                        childType = types[0];
                    }

                    // The getter is looked up again on every call. GetGetMethod() with no argument
                    // returns only a public getter, so a property whose getter is not public
                    // yields null here, and the Invoke throws when the first child is added.
                    Func<object, object> func = o => propertyWithAttribute.PropertyInfo.GetGetMethod().Invoke(o, null);
                    // The getter must return an existing IList. A null or non-list value fails
                    // when a child is added, because this cast does not create a collection.
                    // The parent is passed with each child, so each parent gets its own rows.
                    Action<object, object> addItemAction = (parent, a) => { ((System.Collections.IList)func(parent)).Add(a); };

                    // One descriptor per ChildrenAttribute property. The same descriptor serves
                    // every parent of this type, because the parent is passed in at each add.
                    var foreignChild = new ForeignChild(childType, addItemAction);
                    foreignChildren.Add(foreignChild);
                }
            }

            // The parent table name is taken from the runtime type of parentObject. It is matched
            // against the foreign key targets of each child table below.
            var parentTableMapping = db.GetMapping(parentObject.GetType());
            var parentTable = parentTableMapping.TableName;

            foreach (var child in foreignChildren)
            {
                // We need to discover the name of the property or field on the child that is set
                // when it was declared to track back to its parent.
                TableMapping childMapping = db.GetMapping(child.ChildType);

                // Only the first column whose foreign key points at the parent table is used. A
                // child type with no such column is skipped, and its collection is left unchanged.
                string childParentIdPropertyName = null;
                foreach (var column in childMapping.Columns)
                {
                    var fkRef = column.ForeignKeyReference;
                    if (fkRef != null && fkRef.TableName == parentTable)
                    {
                        childParentIdPropertyName = column.Name;
                        break;
                    }
                }

                if (childParentIdPropertyName != null)
                {
                    // The table and column names come from the mappings and are written into the
                    // SQL text; only parentId is bound as a parameter. For a child table X whose
                    // column Y references the parent, the query is SELECT * FROM X WHERE Y = ?
                    // with parentId bound.
                    List<object> children = db.Query(childMapping, $"SELECT * FROM {childMapping.TableName} WHERE {childParentIdPropertyName} = ?", parentId);

                    Action<object, object> addToItemAction = child.AddItemAction;

                    foreach (object childItem in children)
                    {
                        // Every returned child is attached, including one already visited through
                        // another path; for a visited pair only the descent is skipped. Recursion
                        // happens only when a visited set exists and only for IDatabaseObject
                        // children, keyed by their DatabaseId.
                        addToItemAction(parentObject, childItem);
                        if (alsoPopulateChildren)
                            if (childItem is IDatabaseObject childItemDatabaseObject)
                                await PopulateWithChildrenAsync(db, child.ChildType, childItem, childItemDatabaseObject.DatabaseId, seenItems);
                    }
                }
            }
        }

        /// <summary>
        /// Implements IBrowserDatabase.SelectSharingHistoryItemsAsync.
        /// </summary>
        async Task<List<SharingHistoryItem>> IBrowserDatabase.SelectSharingHistoryItemsAsync(string filterText)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            List<SharingHistoryItem> items;
            // A null or empty filter returns the whole table, newest SharedTime first.
            if (string.IsNullOrEmpty(filterText))
                items = connection.Query<SharingHistoryItem>("SELECT * FROM SharingHistoryItem ORDER BY SharedTime DESC");
            else
            {
                // Percent signs are removed from the user text before it is wrapped, so the text
                // cannot add its own % wildcards. The result matches the text anywhere in Title or
                // Url; for example, ne%ws becomes %news%.
                string textWithWildcards = "%" + filterText.Replace("%", string.Empty) + "%";

                items = connection.Query<SharingHistoryItem>("SELECT * FROM SharingHistoryItem WHERE Title LIKE ? OR Url LIKE ? ORDER BY SharedTime DESC", textWithWildcards, textWithWildcards);
            }

            return items;                       
        }

        /// <summary>
        /// Implements IBrowserDatabase.SelectSharingHistoryItemsAsync.
        /// </summary>
        async Task<List<SharingHistoryItem>> IBrowserDatabase.SelectSharingHistoryItemsAsync(string url, DateTime dateTime)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            // Percent signs are stripped even though the comparison uses = rather than LIKE, so
            // a%20b is looked up as a20b.
            string cleanUrl = url.Replace("%", string.Empty);
            // SharedTime is compared against dateTime.Ticks written as a decimal string. Only rows
            // strictly later than that value are returned.
            string dateTimeString = dateTime.Ticks.ToString();

            List<SharingHistoryItem> items = connection.Query<SharingHistoryItem>("SELECT * FROM SharingHistoryItem WHERE Url = ? AND SharedTime > ? ORDER BY SharedTime DESC", cleanUrl, dateTimeString);

            return items;
        }

        /// <summary>
        /// Implements IBrowserDatabase.DeleteAllSharingHistoryItemsAsync.
        /// </summary>
        public async Task<int> DeleteAllSharingHistoryItemsAsync()
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();
            
            // Returns the number of rows removed, which is 0 for an empty table.
            int recordsDeleted = connection.DeleteAll<SharingHistoryItem>();

            connection.Commit();

            return recordsDeleted;
        }

        /// <summary>
        /// Implements IBrowserDatabase.DeleteSharingHistoryItemsOlderThanAsync.
        /// </summary>
        public async Task<int> DeleteSharingHistoryItemsOlderThanAsync(TimeSpan timeSpan)
        {
            await EnsureInitializedAsync();

            // The cutoff is UtcNow minus the span. With a 30-day span, rows whose SharedTime is
            // earlier than 30 days ago are deleted, and a zero span removes everything older than
            // the current instant. The cutoff is bound as a DateTime value, not as a tick string.
            DateTime date = DateTime.UtcNow - timeSpan;

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            var command = connection.CreateCommand("DELETE FROM SharingHistoryItem WHERE SharedTime < ?", date);
            var result = command.ExecuteNonQuery();

            connection.Commit();

            return result;
        }

        /// <summary>
        /// Implements IBrowserDatabase.SelectSuggestedSharingHistoryItemsAsync.
        /// </summary>
        async Task<List<SharingHistoryItem>> IBrowserDatabase.SelectSuggestedSharingHistoryItemsAsync(string searchText, int maxResults)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            List<SharingHistoryItem> items;
            // Uses the same filtering as SelectSharingHistoryItemsAsync, with the row count
            // capped. maxResults is an int, so it is appended to the SQL text directly; 10 appends
            // LIMIT 10, and in SQLite a negative LIMIT means no limit.
            if (string.IsNullOrEmpty(searchText))
                items = connection.Query<SharingHistoryItem>("SELECT * FROM SharingHistoryItem ORDER BY SharedTime DESC LIMIT " + maxResults);
            else
            {
                string textWithWildcards = "%" + searchText.Replace("%", string.Empty) + "%";

                items = connection.Query<SharingHistoryItem>("SELECT * FROM SharingHistoryItem WHERE Title LIKE ? OR Url LIKE ? ORDER BY SharedTime DESC LIMIT " + maxResults,
                                                             textWithWildcards, textWithWildcards);
            }
        
            return items;
        }

        /// <summary>
        /// Implements IBrowserDatabase.GetNewestSharingHistoryItemAsync.
        /// </summary>
        async Task<SharingHistoryItem> IBrowserDatabase.GetNewestSharingHistoryItemAsync()
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            // FirstOrDefault yields null when the table is empty.
            SharingHistoryItem item = connection.Query<SharingHistoryItem>("SELECT * FROM SharingHistoryItem ORDER BY SharedTime DESC LIMIT 1").FirstOrDefault();
            return item;
        }

        /// <summary>
        /// Adds the specifed SharingHistoryItem to the database.
        /// </summary>
        public async Task InsertAsync(Services.SharingHistoryItem historyItem)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            // Always inserts, unlike SaveAsync, which chooses between Update and Insert by
            // ExistsInDatabase.
            connection.Insert(historyItem);

            connection.Commit();            
        }

        /// <summary>
        /// Adds the specifed HistoryItem to the database.
        /// </summary>
        public async Task InsertAsync(HistoryItem historyItem)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            // Always inserts, like the SharingHistoryItem overload above.
            connection.Insert(historyItem);

            connection.Commit();
        }

        /// <summary>
        /// Implements IBrowserDatabase.InsertAsync.
        /// </summary>
        Task IBrowserDatabase.InsertAsync(Cloud.Storage.CloudHistoryItem historyItem)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Implements IBrowserDatabase.InsertAsync
        /// </summary>
        Task IBrowserDatabase.InsertAsync(Cloud.Storage.LocationReading locationReading)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Implements IBrowserDatabase.SelectCustomizedMenusAsync
        /// </summary>
        async Task<IEnumerable<CustomizedMenu>> IBrowserDatabase.SelectCustomizedMenusAsync()
        {
            // There is no EnsureInitializedAsync call here, so the menu tables must already exist
            // from an earlier Init. Each menu costs one extra query for its items, matched on
            // MenuId against the menu's DatabaseId. The items are appended to whatever Items
            // already holds.
            var connection = SqlLiteConnectionPool.Instance.GetConnection();
            List<CustomizedMenu> menus = connection.Table<CustomizedMenu>().ToList();
            foreach (CustomizedMenu menu in menus)
            {
                List<CustomizedMenuItem> items = connection.Query<CustomizedMenuItem>("SELECT * FROM MenuItem WHERE MenuId = ?", menu.DatabaseId);
                menu.Items.AddRange(items);
            }
   
            return menus;
        }

        /// <summary>
        /// Implements IBrowserDatabase.SelectHistoryItemsAsync.
        /// </summary>
        async Task<List<HistoryItem>> IBrowserDatabase.SelectHistoryItemsAsync(string filterText)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            List<HistoryItem> historyItems;
            // A null or empty filter returns all history, newest VistedTime first. Otherwise Title
            // and Url get the same percent-stripped substring match used for sharing history.
            if (string.IsNullOrEmpty(filterText))
                historyItems = connection.Query<HistoryItem>("SELECT * FROM HistoryItem ORDER BY VistedTime DESC");
            else
            {
                string textWithWildcards = "%" + filterText.Replace("%", string.Empty) + "%";

                historyItems = connection.Query<HistoryItem>("SELECT * FROM HistoryItem WHERE Title LIKE ? OR Url LIKE ? ORDER BY VistedTime DESC",
                                                                textWithWildcards, textWithWildcards);
            }

            return historyItems;
        }

        /// <summary>
        /// Implements IBrowserDatabase.GetNewestHistoryItemAsync.
        /// </summary>
        async Task<HistoryItem> IBrowserDatabase.GetNewestHistoryItemAsync()
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            HistoryItem item = connection.Query<HistoryItem>("SELECT * FROM HistoryItem ORDER BY VistedTime DESC LIMIT 1").FirstOrDefault();
            return item;
        }

        /// <summary>
        /// Implements IBrowserDatabase.SelectSuggestedHistoryItemsAsync.
        /// </summary>
        async Task<List<HistoryItem>> IBrowserDatabase.SelectSuggestedHistoryItemsAsync(string searchText, int maxResults)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            List<HistoryItem> historyItems;
            if (string.IsNullOrEmpty(searchText))
                historyItems = connection.Query<HistoryItem>("SELECT * FROM HistoryItem ORDER BY VistedTime DESC LIMIT " + maxResults);
            else
            {
                string textWithWildcards = "%" + searchText.Replace("%", string.Empty) + "%";

                historyItems = connection.Query<HistoryItem>("SELECT * FROM HistoryItem WHERE Title LIKE ? OR Url LIKE ? ORDER BY VistedTime DESC LIMIT " + maxResults,
                                                             textWithWildcards, textWithWildcards);
            }

            return historyItems;
        }

        /// <summary>
        /// Implements IBrowserDatabase.SelectSearchSuggestionsAsync
        /// </summary>
        async Task<List<SearchSuggestion>> IBrowserDatabase.SelectSearchSuggestionsAsync(string userSearchText, string field, string orderBy, int limitCount)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            List <SearchSuggestion> items;
            // A negative limitCount drops the LIMIT clause entirely. Zero or more is appended, so
            // 20 gives LIMIT 20 and 0 returns no rows.
            string limitString = limitCount < 0 ? string.Empty : " LIMIT " + limitCount;
            if (string.IsNullOrEmpty(userSearchText))
                items = connection.Query<SearchSuggestion>("SELECT * FROM SearchSuggestion ORDER BY " + QuoteIdentifier(orderBy) + " DESC" + limitString);
            else
            {
                // The search is an equality test under COLLATE NOCASE, so Foo matches foo, but
                // there is no substring matching.
                items = connection.Query<SearchSuggestion>("SELECT * FROM SearchSuggestion WHERE " + QuoteIdentifier(field) + " = ? COLLATE NOCASE ORDER BY " + QuoteIdentifier(orderBy) + " DESC" + limitString, userSearchText);
            }

            return items;
        }

        /// <summary>
        /// Builds an SQLite quoted identifier by doubling embedded double quotes and wrapping the
        /// result in double quotes, so the whole name reads as one identifier. For example,
        /// Creation"Time becomes "Creation""Time".
        /// </summary>
        private static string QuoteIdentifier(string identifier)
        {
            return "\"" + identifier?.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Deletes any search suggestion with a CreationTime older than the specified time.
        /// </summary>
        /// <param name="newerThan">The maximum age, from DateTime.UtcNow, of search suggestions to delete.</param>
        /// <returns>The number of suggestions deleted.</returns>
        public async Task<int> DeleteSearchSuggestionsAsync(TimeSpan? newerThan = null)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            // Without a span, every suggestion is deleted and that count is returned.
            if (!newerThan.HasValue)
            {
                int deleteAllResult = connection.DeleteAll<SearchSuggestion>();
                connection.Commit();
                return deleteAllResult;
            }

            // With a span, only rows whose CreationTime is before UtcNow minus the span are
            // removed. A one-hour span keeps the suggestions created in the last hour.
            DateTime date = DateTime.UtcNow - newerThan.Value;

            var command = connection.CreateCommand("DELETE FROM SearchSuggestion WHERE CreationTime < ?", date);
            var result = command.ExecuteNonQuery();

            connection.Commit();

            return result;
        }

        /// <summary>
        /// Implements IBrowserDatabase.SelectHistoryItemsAsync.
        /// </summary>
        async Task<List<HistoryItem>> IBrowserDatabase.SelectHistoryItemsAsync(string url, DateTime dateTime)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            // As in the sharing history lookup, % is removed from a URL that is then compared with
            // =. The tick string from dateTime bounds VistedTime from below.
            string cleanUrl = url.Replace("%", string.Empty);
            string dateTimeString = dateTime.Ticks.ToString();
                
            var historyItems = connection.Query<HistoryItem>("SELECT * FROM HistoryItem WHERE Url = ? AND VistedTime > ? ORDER BY VistedTime DESC", cleanUrl, dateTimeString);

            return historyItems;
        }

        /// <summary>
        /// Implements IBrowserDatabase.DeleteAllHistoryItemsAsync.
        /// </summary>
        public async Task<int> DeleteAllHistoryItemsAsync()
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();
            
            // Returns the number of history rows removed.
            int recordsDeleted = connection.DeleteAll<HistoryItem>();

            connection.Commit();

            return recordsDeleted;
        }

        /// <summary>
        /// Implements IBrowserDatabase.DeleteHistoryItemsOlderThan.
        /// </summary>
        public async Task<int> DeleteHistoryItemsOlderThanAsync(TimeSpan timeSpan)
        {
            await EnsureInitializedAsync();

            // The cutoff is UtcNow minus the span. A 7-day span deletes visits older than a week.
            DateTime date = DateTime.UtcNow - timeSpan;

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            var command = connection.CreateCommand("DELETE FROM HistoryItem WHERE VistedTime < ?", date);
            var result = command.ExecuteNonQuery();

            connection.Commit();

            return result;
        }

        /// <summary>
        /// Implements IBrowserDatabase.GetHtmlForms.
        /// </summary>
        public async Task<IEnumerable<HtmlForm>> GetHtmlForms(string url)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            // Finds forms for the exact page URL. Each form then needs one more query for its
            // fields, matched on HtmlFormId. When nothing matches, a new empty list is returned.
            var htmlForms = connection.Query<HtmlForm>("SELECT * FROM HtmlForm WHERE PageWithFormUrl = ?", url);
            if (htmlForms.Count < 1)
                return new List<HtmlForm>();

            foreach (HtmlForm htmlForm in htmlForms)
            {
                var fields = connection.Query<HtmlFormField>("SELECT * FROM HtmlFormField WHERE HtmlFormId = ?", htmlForm.Id);
                htmlForm.Fields.AddRange(fields);
            }

            return htmlForms;                       
        }

        /// <summary>
        /// Implements IBrowserDatabase.GetHtmlFormsWithHost.
        /// </summary>
        public async Task<IEnumerable<HtmlForm>> GetHtmlFormsWithHost(string host)
        {
            await EnsureInitializedAsync();
            // The null check on host runs after initialization, so Init may run even when the
            // argument is rejected. The host is lower-cased with invariant rules before the
            // equality comparison.
            AssertArg.IsNotNull(host, nameof(host));

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            var htmlForms = connection.Query<HtmlForm>("SELECT * FROM HtmlForm WHERE PageWithFormHost = ?", host.ToLowerInvariant());
            if (htmlForms.Count < 1)
                return new List<HtmlForm>();

            foreach (HtmlForm htmlForm in htmlForms)
            {
                var fields = connection.Query<HtmlFormField>("SELECT * FROM HtmlFormField WHERE HtmlFormId = ?", htmlForm.Id);
                htmlForm.Fields.AddRange(fields);
            }

            return htmlForms;
        }

        /// <summary>
        /// Implements IBrowserDatabase.SaveHtmlForm.
        /// </summary>
        public async Task<object> SaveHtmlForm(HtmlForm form)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            // Id > 0 means an existing form to update. An Id of 0 or less means a new form to
            // insert.
            if (form.Id > 0)
                connection.Update(form);
            else
                connection.Insert(form);

            // Each field's HtmlFormId is overwritten with this Id before the field is written,
            // whatever value it held before. The read happens after the insert so that it sees any
            // key the insert assigned to the form.
            var htmlFormId = form.Id;

            foreach (HtmlFormField htmlFormField in form.Fields)
            {
                htmlFormField.HtmlFormId = htmlFormId;
                // Fields use the same Id > 0 rule as forms. A field that is no longer in
                // form.Fields is not deleted here, so its row stays.
                if (htmlFormField.Id > 0)
                    connection.Update(htmlFormField);
                else
                    connection.Insert(htmlFormField);
            }

            connection.Commit();

            // Always returns null.
            return null;
        }

        /// <summary>
        /// Implements IBrowserDatabase.DeleteHtmlForm.
        /// </summary>
        public async Task<int> DeleteHtmlForm(string pageWithFormUrl, string formOnPageId)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            // Fields are deleted before their form, as in DeleteHtmlForms.
            connection.CreateCommand("DELETE FROM HtmlFormField WHERE HtmlFormId IN (SELECT Id FROM HtmlForm WHERE PageWithFormUrl = ? AND FormOnPageId = ?)", pageWithFormUrl, formOnPageId).ExecuteNonQuery();
            // The returned count covers deleted HtmlForm rows only; deleted field rows are not
            // counted.
            var command = connection.CreateCommand("DELETE FROM HtmlForm WHERE PageWithFormUrl = ? AND FormOnPageId = ?", pageWithFormUrl, formOnPageId);
            var result = command.ExecuteNonQuery();

            connection.Commit();

            return result;            
        }

        /// <summary>
        /// Implements IBrowserDatabase.DeleteHtmlForms.
        /// </summary>
        public async Task<int> DeleteHtmlForms()
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            // Every field row is removed before any form row. The returned count is of forms only.
            connection.CreateCommand("DELETE FROM HtmlFormField").ExecuteNonQuery();
            int result = connection.CreateCommand("DELETE FROM HtmlForm").ExecuteNonQuery();

            connection.Commit();

            return result;
        }

        /// <summary>
        /// Implements IBrowserDatabase.SelectRemoteApplicationAsync.
        /// </summary>
        public async Task<IRemoteApplication> SelectRemoteApplicationAsync(int id)
        {
            // These delegating methods do not call EnsureInitializedAsync themselves.
            return await remoteWebApplicationOperations.SelectRemoteApplicationAsync(id);
        }

        /// <summary>
        /// Implements IBrowserDatabase.SelectRemoteApplicationsAsync.
        /// </summary>
        public async Task<IEnumerable<IRemoteApplication>> SelectRemoteApplicationsAsync()
        {
            return await remoteWebApplicationOperations.SelectRemoteApplicationsAsync();
        }

        /// <summary>
        /// Implements IBrowserDatabase.SaveRemoteApplicationAsync.
        /// </summary>
        public async Task<object> SaveRemoteApplicationAsync(IRemoteApplication application)
        {
            return await remoteWebApplicationOperations.SaveRemoteApplicationAsync(application);
        }

        /// <summary>
        /// Implements IBrowserDatabase.SelectDeviceConfigurationsAsync.
        /// </summary>
        public async Task<IEnumerable<IDeviceConfiguration>> SelectDeviceConfigurationsAsync()
        {
            return await deviceConfigurationOperations.SelectDeviceConfigurationsAsync();
        }

        /// <summary>
        /// Implements IBrowserDatabase.SaveDeviceConfigurationsAsync.
        /// </summary>
        public async Task SaveDeviceConfigurationsAsync(IEnumerable<IDeviceConfiguration> deviceConfigurations)
        {
            await deviceConfigurationOperations.SaveDeviceConfigurationsAsync(deviceConfigurations);
        }

        private RemoteWebApplicationOperations remoteWebApplicationOperations; // Note uses BrowserDatabase during construction.
        private DeviceConfigurationOperations deviceConfigurationOperations;

        /// <summary>
        /// Constructs the SQLite database
        /// </summary>
        public BrowserDatabase()
        {
            // Both helpers receive this instance while the constructor is still running. Field
            // initializers such as childrenDictionary have already run, but Init has not, so
            // tables are created on the first later call that reaches Init.
            remoteWebApplicationOperations = new RemoteWebApplicationOperations(this);
            deviceConfigurationOperations = new DeviceConfigurationOperations(this);
        }

        /// <summary>
        /// Marks that the one-time table setup has started. It is read at both checks in Init, and
        /// no lock is taken.
        /// </summary>
        private volatile bool initialized;

        /// <summary>
        /// Creates any necessary SQLite tables.
        /// </summary>
        public void Init()
        {
            // Fast path: after the first call, Init returns without timing or touching the
            // connection.
            if (initialized)
                return;

            using (new TimerTool("DB_CreateTables"))
            {
                try
                {
                    if (!initialized)
                    {
                        // The flag is set before any table work. If a later step throws, the flag
                        // stays true, and later calls return at the first check without retrying.
                        initialized = true;

                        var connection = SqlLiteConnectionPool.Instance.GetConnection();

                        var command = new SQLiteCommand(connection) { CommandText = "PRAGMA foreign_keys=ON" };
                        using (new TimerTool("TurnForeignKeysOn"))
                            command.ExecuteNonQuery();

                        using (new TimerTool("CreateTables"))
                        {
                            // The tables are created in this order, which puts HtmlForm before
                            // HtmlFormField and CustomizedMenu before CustomizedMenuItem.
                            connection.CreateTable<StorageSetting>(true);
                            connection.CreateTable<HistoryItem>(true);
                            connection.CreateTable<SharingHistoryItem>(true);
                            connection.CreateTable<HtmlForm>(true);
                            connection.CreateTable<HtmlFormField>(true);
                            connection.CreateTable<SearchSuggestion>(true);
                            connection.CreateTable<CustomizedMenu>(true);
                            connection.CreateTable<CustomizedMenuItem>(true);
                            connection.CreateTable<DataDeletionItem>(true);
                            connection.CreateTable<Logging.LogEntry>(true);
                            connection.CreateTable<UrlRule>(true);
                            connection.CreateTable<Enterprise.Logging.PageLogEntry>(true);
                            connection.CreateTable<RemoteApplicationMemento>(true);
                            connection.CreateTable<JavaScriptItem>(true);
                            connection.CreateTable<CssItem>(true);
                            connection.CreateTable<DeviceSupport.DeviceModel.DeviceConfigurationMemento>(true);
                            connection.CreateTable<DeviceSupport.BarcodeModel.BarcodeDecoderMemento>(true);
                        }

                        connection.Commit();
                    }
                }
                catch (Exception)
                {
                    // With a debugger attached, execution stops here before the exception is
                    // rethrown; throw; keeps the original stack trace.
                    if (Debugger.IsAttached)
                        Debugger.Break();
                    throw;
                }
            }
        }

        /// <summary>
        /// Ensures that the SQLite database has been initialized.  
        /// NOTE:  You do NOT need to call EnsureInitializedAsync in order to use any of the methods on BrowserDatabase.
        /// </summary>
        public async Task EnsureInitializedAsync()
        {
            // Init runs synchronously on the caller's thread. Because this async method has no
            // await, the returned task is already complete when it comes back, or faulted if Init
            // threw, so the exception appears when the task is awaited.
            Init();
        }

        /// <summary>
        /// Saves the specified Lanrabex.Data.IDatabaseObject to the database.
        /// </summary>
        public async Task SaveAsync(IDatabaseObject databaseObject)
        {
            // Null is rejected before any database work. ExistsInDatabase alone decides between
            // Update and Insert.
            AssertArg.IsNotNull(databaseObject, nameof(databaseObject));
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            if (databaseObject.ExistsInDatabase)
                connection.Update(databaseObject);
            else
                connection.Insert(databaseObject);

            connection.Commit();
        }

        /// <summary>
        /// Implements IBrowserDatabase.DeleteAllAsync.
        /// </summary>
        public async Task DeleteAllAsync<T>()
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            // The count of deleted rows is discarded.
            connection.DeleteAll<T>();
            connection.Commit();
        }

        /// <summary>
        /// Implements IBrowserDatabase.DeleteAsync.
        /// </summary>
        public async Task DeleteAsync(object databaseObject)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            // The row removed is the one that matches the object's primary key under its type's
            // mapping.
            connection.Delete(databaseObject);
            connection.Commit();
        }

        private async Task<bool> DoesFileExistAsync(string fileName)
        {
            // Only the files directly in the app's local folder are listed. Names are compared
            // with case-sensitive ordinal equality, so Data.db does not match data.db.
            var folder = global::Windows.Storage.ApplicationData.Current.LocalFolder;
            var files = await folder.GetFilesAsync();

            foreach (var file in files)
                if (file.Name == fileName)
                    return true;

            return false;
        }

        /// <summary>
        /// Returns all items of the specified type (T) that are stored in the database.  Queries the associated SQLite database.
        /// </summary>
        /// <param name="filterFunc">If filterFunc is specified, only items where filterFunc returns true will be returned.</param>
        async Task<List<T>> IBrowserDatabase.SelectAsync<T>(Func<T, bool> filterFunc = null)
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();
            // With a filter, the delegate cannot be translated to SQL. It loads every row and
            // filters in memory.
            return filterFunc == null ? connection.Table<T>().ToList() : connection.Table<T>().AsEnumerable().Where(filterFunc).ToList();
        }

        /// <summary>
        /// Returns the T with the specified primary key, or null, from the database.  Queries the associated SQLite database.
        /// </summary>
        public async Task<T> SelectAsync<T>(object id) where T : new()
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();
            T itemExists = connection.Find<T>(id);

            return itemExists;
        }

        /// <summary>
        /// Queries the database for the specified SQL query.
        /// </summary>
        /// <typeparam name="T">The kind of object to return in the results.</typeparam>
        /// <param name="query">The SQL query with ? for each value that is to be added.</param>
        /// <param name="args">The parameters for each ?.</param>
        public async Task<List<T>> QueryAsync<T>(string query, params object[] args) where T : new()
        {
            AssertArg.IsNotNull(query, nameof(query));
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();
            // The args are bound to the ? placeholders in order, and each result row becomes a new
            // T.
            return connection.Query<T>(query, args);
        }

        /// <summary>
        /// Writes the specified items to the database, replacing any existing items there.
        /// Existing items are determined by comparing identities (i.e., what's returned by each item's Id property).
        /// </summary>
        public async Task SaveAndDeleteExistingAsync<TItem>(IEnumerable<TItem> items) where TItem : IDatabaseObject
        {
            await EnsureInitializedAsync();

            var connection = SqlLiteConnectionPool.Instance.GetConnection();

            TableMapping mapping = connection.GetMapping<TItem>();
            string pkName = mapping.PK.Name;
            // The expression built from each item's DatabaseId goes inside NOT IN. Every row whose
            // key is not among the items is deleted first, and then the items are updated or
            // inserted. If the helper returns null, the clause becomes NOT IN (), which SQLite
            // treats as true for every row, so the table is emptied. The items are enumerated
            // twice, here and in the loop.
            string inExpression = DatabaseUtility.GetIdInExpression(items, x => x.DatabaseId) ?? string.Empty;
            connection.CreateCommand("DELETE FROM " + mapping.TableName + " WHERE " + pkName + " NOT IN (" + inExpression + ")").ExecuteNonQuery();

            foreach (var item in items)
            {
                // As in SaveAsync, ExistsInDatabase decides between Update and Insert for each
                // item.
                if (item.ExistsInDatabase)
                    connection.Update(item);
                else
                    connection.Insert(item);
            }

            connection.Commit();
        }

        /// <summary>
        /// Pairs a child type with the delegate that appends one child to a given parent's
        /// collection. Instances are cached in childrenDictionary and shared by all parents of the
        /// same type, and neither value changes after construction.
        /// </summary>
        private class ForeignChild
        {
            public ForeignChild(Type childType, Action<object, object> addItemAction)
            {
                ChildType = childType;
                AddItemAction = addItemAction;
            }

            public Type ChildType { get; }
            public Action<object, object> AddItemAction { get; }
        }
    }
}
