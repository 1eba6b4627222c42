/*
 * Keeps page log messages as PageLogEntry rows in SQLite and lets callers read, export and delete
 * them by time range. The first write in the process purges rows older than RetentionMonths before
 * it inserts. The flag that controls this is static, so all instances share it. Each method takes
 * a connection from the shared pool and commits after it writes. GetEntries followed by
 * SerializeToJson gives a JSON array of the selected entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Services;
using SQLite;

namespace Lanrabex.Browser.Enterprise.Logging;
class PageLog : Calcium.Logging.LogBase
{
    /// <summary>
    /// Number of months of history to keep. It is interpolated into the SQLite date modifier, so
    /// the default 3 gives date('now','-3 month').
    /// </summary>
    public uint RetentionMonths { get; set; } = 3u;
    /// <summary>
    /// Static, so the purge happens at most once per process no matter how many PageLog instances
    /// write.
    /// </summary>
    private static bool removedOldEntries;

    public override Task WriteAsync(Calcium.Logging.LogLevel logLevel, string message, Exception? exception, IDictionary<string, object?>? properties, string? function = null, string? url = null, int lineNumber = 0)
    {
        if (!removedOldEntries)
        {
            // Set before the attempt, so a failing purge is reported once and not retried on every
            // later write.
            removedOldEntries = true;
            try
            {
                RemoveOldEntries();
            }
            catch (Exception exc)
            {
                // A purge failure is only reported; the current entry is still inserted below.
                Calcium.Dependency.Resolve<Calcium.Logging.ILog>().Error("Unable to delete old PageLogEntry items.", exc);
            }
        }
        // The timestamp is taken here, not from the caller, and the properties argument is not
        // stored.
        var logEntry = new PageLogEntry()
        {
            OccuredUtc = DateTime.UtcNow,
            Message = message,
            LogLevel = logLevel,
            Exception = exception?.ToString(),
            Url = url,
            Function = function,
            LineNumber = lineNumber,
        };

        var connection = SqlLiteConnectionPool.Instance.GetConnection();
        connection.Insert(logEntry);
        connection.Commit();

        // The insert and commit above run synchronously, so an already completed task is returned.
        return Task.CompletedTask;
    }

    private void RemoveOldEntries()
    {
        var connection = SqlLiteConnectionPool.Instance.GetConnection();
        // Deletes rows whose OccuredUtc is earlier than the cutoff SQLite computes from now. For
        // example, with RetentionMonths 3 the cutoff is the date three months before today.
        _ = connection.Execute($"DELETE FROM {PageLogEntry.TableName} WHERE OccuredUtc < date('now','-{RetentionMonths} month')", Array.Empty<object>());
        connection.Commit();
    }

    public IList<PageLogEntry> GetEntries(DateTime? beginTime , DateTime? endTime)
	{
        var connection = SqlLiteConnectionPool.Instance.GetConnection();
        List<PageLogEntry> results;
        // Four cases: with neither bound, all rows are returned; with both, rows in the inclusive
        // range; with one, an open-ended range on that side.
        if (!beginTime.HasValue && !endTime.HasValue)
        {
            results = connection.Query<PageLogEntry>(@"SELECT * FROM PageLogEntry WHERE 1 = 1");
        }
        else if(beginTime.HasValue && endTime.HasValue)
		{
			results = connection.Query<PageLogEntry>(@"SELECT * FROM PageLogEntry 
						WHERE OccuredUtc >= ? 
						AND OccuredUtc <= ?", beginTime.Value, endTime.Value);
        }
        else if(beginTime.HasValue)
		{
            results = connection.Query<PageLogEntry>(@"SELECT * FROM PageLogEntry 
						WHERE OccuredUtc >= ?", beginTime.Value);
        }
        else
        {
            results = connection.Query<PageLogEntry>(@"SELECT * FROM PageLogEntry 
						WHERE OccuredUtc <= ?", endTime!.Value);
        }

        return results;
    }

    /// <summary>
    /// Joins each entry's camel-cased ToJson output into a JSON array. Two entries give "[", "{..},
    /// ", "{..}" and "]" on separate lines. An empty list gives "[", a blank line and "]".
    /// </summary>
    public static string SerializeToJson(IList<PageLogEntry> entries)
    {
        var sb = new StringBuilder();
        sb.AppendLine("[");
        var entryCount = entries.Count;
        for (int i = 0; i < entries.Count; i++)
        {
            var entry = entries[i];
            sb.Append(entry.ToJson());
            // The separator is written only between entries, so there is no trailing comma.
            if(i < entryCount - 1)
            {
                sb.AppendLine(", ");
            }
        }

        sb.AppendLine();
        sb.AppendLine("]");
        return sb.ToString();
    }

    /// <summary>
    /// Uses the same bound rules as GetEntries and returns the row count that Execute reports.
    /// Passing null for both bounds empties the table.
    /// </summary>
    public int DeleteEntries(DateTime? beginTime, DateTime? endTime)
	{
        var connection = SqlLiteConnectionPool.Instance.GetConnection();
        int rowCount;
        if (!beginTime.HasValue && !endTime.HasValue)
        {
            rowCount = connection.Execute(@"DELETE FROM PageLogEntry WHERE 1 = 1");
        }
        else if (beginTime.HasValue && endTime.HasValue)
        {
            rowCount = connection.Execute(@"DELETE FROM PageLogEntry 
						WHERE OccuredUtc >= ? 
						AND OccuredUtc <= ?", beginTime.Value, endTime.Value);
        }
        else if (beginTime.HasValue)
        {
            rowCount = connection.Execute(@"DELETE FROM PageLogEntry 
						WHERE OccuredUtc >= ?", beginTime.Value);
        }
        else
        {
            rowCount = connection.Execute(@"DELETE FROM PageLogEntry 
						WHERE OccuredUtc <= ?", endTime!.Value);
        }

        connection.Commit();
        return rowCount;
    }
}
