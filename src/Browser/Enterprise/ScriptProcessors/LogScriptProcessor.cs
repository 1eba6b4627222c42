/*
 * Maps log method names from page script onto LogScriptHandlers. Level and write calls run
 * synchronously and return at once. Entry queries and deletions go through a PromiseFulfiller
 * keyed by Parameter01 and answer the page later. Time bounds arrive as text and become nullable
 * DateTime values, where null leaves that side of the range open.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Calcium;
using Calcium.Logging;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.BrowserModel.Scripting;
using Lanrabex.Browser.Enterprise.Logging;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
    internal class LogScriptProcessor : IScriptCallProcessor
    {
        public ScriptCallResult ProcessCall(string methodName, ScriptGetResultParameter message, EnterpriseExtension extension)
        {
            var scriptHandlers = new LogScriptHandlers(extension);
            var promiseFulfiller = new PromiseFulfiller(extension.BrowserViewModel.browserProxy.InvokeScriptAsync);

            switch (methodName)
            {
                case "setMinLevel":
                    // The level arrives as a number and is cast straight to LogLevel.
                    scriptHandlers.SetMinLevel((LogLevel)Convert.ToInt32(message.Parameter01));
                    return new ScriptCallResult();

                case "getMinLevel":
                    return new ScriptCallResult((int)scriptHandlers.GetMinLevel());

                case "writeLog":
                    // The parameters are the level (Parameter01), message (Parameter02), error
                    // text (Parameter03), URL (Parameter04), line number (Parameter05) and
                    // function name (Parameter06). A missing line number becomes -1.
                    scriptHandlers.WriteLog((LogLevel)Convert.ToInt32(message.Parameter01), message.Parameter02?.ToString(), message.Parameter03?.ToString(),
                        message.Parameter04?.ToString(), Convert.ToInt32(message.Parameter05 ?? -1), message.Parameter06?.ToString());
                    return new ScriptCallResult();

                case "getEntries":
                    // The third argument turns the returned entry list into JSON through PageLog
                    // before it goes back to the page. The date strings are parsed only when the
                    // factory runs.
                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => scriptHandlers.GetEntriesAsync(ToDateTime(message.Parameter02?.ToString()), ToDateTime(message.Parameter03?.ToString())),
                        entries => scriptHandlers.SerializeToJson((IList<PageLogEntry>)entries)
                    );
                    return new ScriptCallResult();

                case "deleteEntries":
                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => scriptHandlers.DeleteEntriesAsync(ToDateTime(message.Parameter02?.ToString()), ToDateTime(message.Parameter03?.ToString()))
                    );
                    return new ScriptCallResult();

                default:
                    // Not handled
                    return new ScriptCallResult(null, false);
            }
        }

        DateTime? ToDateTime(string dateString)
        {
            // Null or empty text means no bound. Any other text goes through DateTime.Parse with
            // the current culture and throws FormatException if it is not a date.
            if (string.IsNullOrEmpty(dateString))
                return null;

            return DateTime.Parse(dateString);
        }

        public Task HandleBrowserLoadedAsync()
        {
            return Task.CompletedTask; // Nothing to do.
        }
    }
}
