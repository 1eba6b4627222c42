/*
 * Stores each log write as a row through a connection from SqlLiteConnectionPool, and on the first
 * write in the process deletes rows older than the retention period. Each write inserts its row
 * and commits at once.
 */
using System;
using Calcium.Logging;
using Lanrabex.Browser.Data;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanrabex.Logging.Loggers
{
    class DBLog: LogBase
    {
        /// <summary>
        /// This value is read only during the one-time cleanup, so changing it after the first
        /// write has no effect until the process restarts.
        /// </summary>
        public uint RetentionMonths
        {
            get;
            set;
        } = DEFAULT_RETENTION_MONTHS;

        /// <summary>
        /// The flag is static, so the cleanup runs at most once per process, shared by all
        /// instances.
        /// </summary>
        private static bool removedOldEntries;

        public override Task WriteAsync(LogLevel logLevel, string message, Exception exception, IDictionary<string, object> properties, string memberName = null,
            string filePath = null, int lineNumber = 0)
        {
            if (!removedOldEntries)
            {
                // The flag is set before the attempt, so a failed cleanup is not retried on later
                // writes. It also stops the cleanup from running again if the error logged below
                // comes back into this class.
                removedOldEntries = true;
                try
                {
                    RemoveOldEntries();
                }
                catch (Exception ex)
                {
                    Calcium.Dependency.Resolve<ILog>().Error("Unable to delete old DBLogEntry items.", ex);
                }
            }

            // The properties and memberName arguments are not saved.
            var logEntry = new LogEntry
            {
                OccuredUtc = DateTime.UtcNow,
                ExceptionInfo = exception?.ToString(),
                FileName = filePath,
                LineNumber = lineNumber,
                LogLevel = logLevel,
                Message = message
            };
            var connection = SqlLiteConnectionPool.Instance.GetConnection();
            connection.Insert(logEntry);
            connection.Commit();
            return Task.CompletedTask;
        }

        void RemoveOldEntries() {
            var connection = SqlLiteConnectionPool.Instance.GetConnection();
            // With RetentionMonths at 3, the clause becomes OccuredUtc < date('now','-3 month'),
            // which removes rows dated before the day three months ago. RetentionMonths is
            // unsigned, so the minus sign is never doubled.
            var deleteSql = string.Format("DELETE FROM {0} WHERE OccuredUtc < date('now','-{1} month')", "AppLogEntry",
              RetentionMonths);
            connection.Execute(deleteSql);
            connection.Commit();
        }

        const uint DEFAULT_RETENTION_MONTHS = 3;
    }
}
