using System.IO;
using SQLite;

namespace Lanrabex.Browser.Data
{
	/// <summary>
	/// Hands out the one connection to the app's SQLite file in the app's data folder. Every
	/// table lives in that file, so the foreign key setting made by BrowserDatabase.Init applies
	/// to all users of the connection.
	/// </summary>
	public class SqlLiteConnectionPool
	{
		internal const string DatabaseFileName = "Browser.sqlite";

		private readonly object connectionLock = new object();
		private SQLiteConnection connection;

		public static SqlLiteConnectionPool Instance { get; } = new SqlLiteConnectionPool();

		public SQLiteConnection GetConnection()
		{
			lock (connectionLock)
				return connection ??= new SQLiteConnection(Path.Combine(global::Windows.Storage.ApplicationData.Current.LocalFolderPath, DatabaseFileName));
		}
	}
}
