/*
 * Logs each entry twice: it appends the entry to an XML file in the application's isolated storage
 * and forwards it to an AnalyticsLog. Every write reads the whole file, parses it, adds the
 * element and rewrites the file, all under fileLock. ReadLog and Clear take the same lock, so
 * within this class no reader sees a half-written file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Threading.Tasks;
using System.Xml.Linq;
using Calcium.Logging;

namespace Lanrabex.Logging.Loggers
{
	/// <summary>
	/// Keeps entries as Entry elements of a Log document in isolated storage, and passes them on
	/// to analytics.
	/// </summary>
	class LocalStorageAndAnalyticsLog : LogBase
	{
		const string fileName = "Log.xml";
		readonly object fileLock = new object();
		readonly AnalyticsLog analyticsLog = new AnalyticsLog();

		public override Task WriteAsync(LogLevel logLevel, string message, Exception exception, IDictionary<string, object> properties, string memberName = null,
			string filePath = null, int lineNumber = 0)
		{
			var entry = new LogEntry { OccuredUtc = DateTime.UtcNow, ExceptionInfo = exception?.ToString(), FileName = filePath, LineNumber = lineNumber, LogLevel = logLevel, Message = message }.ToXElement();
			// Renamed so every child of the Log root is an Entry element, whatever ToXElement
			// named it.
			entry.Name = "Entry";
			lock (fileLock)
			{
				// ReadLog takes fileLock again; C# locks are re-entrant on the same thread, so
				// this doesn't deadlock.
				var text = ReadLog();
				// A missing or blank file starts a new Log root; text that doesn't parse throws
				// here, before analytics is called.
				var document = string.IsNullOrWhiteSpace(text) ? new XDocument(new XElement("Log")) : XDocument.Parse(text);
				document.Root.Add(entry);
				using (var store = IsolatedStorageFile.GetUserStoreForApplication())
				using (var stream = store.CreateFile(fileName))
					document.Save(stream);
			}

			return analyticsLog.WriteAsync(logLevel, message, exception, properties, memberName, filePath, lineNumber);
		}

		/// <summary>
		/// The stored Log document as text, or null when nothing was written.
		/// </summary>
		public string ReadLog()
		{
			lock (fileLock)
			{
				using (var store = IsolatedStorageFile.GetUserStoreForApplication())
				{
					if (!store.FileExists(fileName))
						return null;
					using (var reader = new StreamReader(store.OpenFile(fileName, FileMode.Open)))
						return reader.ReadToEnd();
				}
			}
		}

		public void Clear()
		{
			lock (fileLock)
			{
				using (var store = IsolatedStorageFile.GetUserStoreForApplication())
				{
					if (store.FileExists(fileName))
						store.DeleteFile(fileName);
				}
			}
		}
	}
}
