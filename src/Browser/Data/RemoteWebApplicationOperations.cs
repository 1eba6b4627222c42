/*
 * Loads and stores remote applications in SQLite: one memento row per application, plus ordered
 * script rows and at most one style row for web applications. Loading creates the object from the
 * memento's stored type name through the dependency container and attaches its rows. Saving writes
 * the memento first so its id can be copied into the child rows, syncs each child table, then
 * commits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calcium;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Data;
using SQLite;

namespace Lanrabex.Browser.Data
{
	/// <summary>
	/// Reads and writes remote applications: the memento row, which names the application's type,
	/// and for web applications their script rows and style sheet row.
	/// </summary>
	class RemoteWebApplicationOperations
	{
		readonly BrowserDatabase database;

		public RemoteWebApplicationOperations(BrowserDatabase database)
		{
			this.database = database;
		}

		public async Task<IRemoteApplication> SelectRemoteApplicationAsync(int id)
		{
			var memento = await database.SelectAsync<RemoteApplicationMemento>(id);
			return memento == null ? null : CreateApplication(SqlLiteConnectionPool.Instance.GetConnection(), memento);
		}

		public async Task<IEnumerable<IRemoteApplication>> SelectRemoteApplicationsAsync()
		{
			await database.EnsureInitializedAsync();
			var connection = SqlLiteConnectionPool.Instance.GetConnection();
			return connection.Table<RemoteApplicationMemento>().ToList().Select(m => CreateApplication(connection, m)).ToList();
		}

		IRemoteApplication CreateApplication(SQLiteConnection connection, RemoteApplicationMemento memento)
		{
			// Type.GetType with true throws when the stored name can't be resolved, rather than
			// returning null.
			var application = (IRemoteApplication)Dependency.ResolveWithType(Type.GetType(memento.OriginatorTypeName, true));
			application.Memento = memento;
			if (application is IRemoteWebApplication webApplication)
			{
				// Scripts come back in their saved ListIndex order.
				webApplication.JavaScriptItems = connection.Query<JavaScriptItem>(
					"SELECT * FROM " + JavaScriptItem.TableName + " WHERE RemoteApplicationId = ? ORDER BY ListIndex", memento.DatabaseId);
				var cssItem = connection.Query<CssItem>("SELECT * FROM " + CssItem.TableName + " WHERE RemoteApplicationId = ?", memento.DatabaseId).FirstOrDefault();
				// A missing style row leaves the application's existing CssItem untouched.
				if (cssItem != null)
					webApplication.CssItem = cssItem;
			}

			return application;
		}

		public async Task<object> SaveRemoteApplicationAsync(IRemoteApplication application)
		{
			await database.EnsureInitializedAsync();
			var connection = SqlLiteConnectionPool.Instance.GetConnection();
			var memento = application.Memento;
			// Insert fills in the new auto-increment id, which the child rows below need.
			if (memento.ExistsInDatabase)
				connection.Update(memento);
			else
				connection.Insert(memento);

			if (application is IRemoteWebApplication webApplication)
			{
				var items = webApplication.JavaScriptItems?.ToList() ?? new List<JavaScriptItem>();
				// Renumbers scripts 0, 1, 2… by their current position, so the next load returns
				// the order held in memory.
				for (int i = 0; i < items.Count; i++)
				{
					items[i].RemoteApplicationId = memento.DatabaseId;
					items[i].ListIndex = i;
				}

				SaveChildren(connection, items, JavaScriptItem.TableName, memento.DatabaseId);
				var cssItems = webApplication.CssItem == null ? new List<CssItem>() : new List<CssItem> { webApplication.CssItem };
				cssItems.ForEach(x => x.RemoteApplicationId = memento.DatabaseId);
				SaveChildren(connection, cssItems, CssItem.TableName, memento.DatabaseId);
			}

			connection.Commit();
			return memento.DatabaseId;
		}

		/// <summary>
		/// Writes the application's rows of a child table and deletes its rows that aren't in items.
		/// </summary>
		static void SaveChildren<T>(SQLiteConnection connection, List<T> items, string tableName, int applicationId) where T : IDatabaseObject
		{
			// The delete runs first, keyed on the ids of rows already saved, and removes rows
			// dropped from the list. New items have no id yet and are inserted afterwards, so the
			// delete doesn't catch them.
			string ids = DatabaseUtility.GetIdInExpression(items.Where(x => x.ExistsInDatabase), x => x.DatabaseId) ?? string.Empty;
			connection.Execute("DELETE FROM " + tableName + " WHERE RemoteApplicationId = ? AND Id NOT IN (" + ids + ")", applicationId);
			foreach (T item in items)
			{
				if (item.ExistsInDatabase)
					connection.Update(item);
				else
					connection.Insert(item);
			}
		}
	}
}
