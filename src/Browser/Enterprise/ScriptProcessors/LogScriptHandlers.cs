/*
 * Serves log calls from page script on top of PageLog: it reads and sets the minimum level, writes
 * entries, and queries, serializes and deletes entries within an optional time range. PageLog is
 * resolved lazily on first use and then cached in the field. The query and delete methods run the
 * synchronous PageLog work on the thread pool through Task.Run.
 */
using Calcium;
using Calcium.Logging;
using Newtonsoft.Json;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Enterprise.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
    internal class LogScriptHandlers
    {
        private readonly EnterpriseExtension extension;
        /// <summary>
        /// Read only through the PageLog property, which fills this field on first access.
        /// </summary>
        private PageLog pageLog_UseProperty;

        public LogScriptHandlers(EnterpriseExtension extension)
        {
            this.extension = AssertArg.IsNotNull(extension, nameof(extension));
        }

        private PageLog PageLog => pageLog_UseProperty 
            ?? (pageLog_UseProperty = Dependency.Resolve<PageLog, PageLog>(true));

        public LogLevel GetMinLevel()
        {
            return PageLog.MinimumLogLevel;
        }

        public void SetMinLevel(LogLevel logLevel)
        {
            PageLog.MinimumLogLevel = logLevel;
        }

        public void WriteLog(LogLevel logLevel, string message, string error, string url, int lineNumber, string functionName)
        {
            Exception exception = null;
            // Non-empty error text is wrapped in a plain Exception so PageLog receives it as an
            // exception. An empty or null error leaves the exception null.
            if (!string.IsNullOrEmpty(error))
                exception = new Exception(error);

            PageLog.WriteAsync(logLevel, message, exception,null,functionName, url, lineNumber);
        }

        public Task<IList<PageLogEntry>> GetEntriesAsync(DateTime? beginTime, DateTime? endTime)
        {
            return Task.Run(() => PageLog.GetEntries(beginTime, endTime));
        }

        public string SerializeToJson(IList<PageLogEntry> entries)
        {
            return PageLog.SerializeToJson(entries);
        }

        public Task<int> DeleteEntriesAsync(DateTime? beginTime, DateTime? endTime)
        {
            return Task.Run(() => PageLog.DeleteEntries(beginTime, endTime));
        }
    }
}
