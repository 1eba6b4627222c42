/*
 * Forwards log writes to the analytics service resolved from the container. Writes without an
 * exception become a "Log" event whose label combines the app version and the level. Writes with
 * an exception are sent as exception reports, flagged fatal only for LogLevel.Fatal. Message and
 * exception text are trimmed and HTML-encoded first, then bracketed native address tokens are
 * replaced.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;
using Calcium.Networking;
using Lanrabex.Analytics;

namespace Lanrabex.Logging.Loggers
{
    class AnalyticsLog : LogBase
    {
        String appVersion;

        /// <summary>
        /// A failure to read the version is swallowed; appVersion then stays null, and string
        /// concatenation treats it as empty.
        /// </summary>
        public AnalyticsLog()
        {
            try
            {
                appVersion = Browser.ApplicationModel.BuildInfo.ApplicationVersionName;
            }
            catch (Exception)
            {
            }
        }

        public override Task WriteAsync(LogLevel logLevel, string message, Exception exception, IDictionary<string, object> properties, string memberName = null, string filePath = null, int lineNumber = 0)
        {
            var builtMessage = CleanForXml(message);
            var builtException = CleanForXml(exception + " BaseException: " + exception?.GetBaseException());

            if (exception == null)
            {
                AnalyticsService.SendEvent("Log", appVersion + " " + logLevel, memberName + "   " + builtMessage + builtException, 0);
            }
            else
            {
                AnalyticsService.SendException(appVersion + " " + memberName + "   " + builtMessage + "   " + builtException, logLevel == LogLevel.Fatal);
            }

            // Sending is not awaited here, so the returned task is already complete.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Resolved on first use and reused after that.
        /// </summary>
        IAnalyticsService analyticsService_UseProperty;

        IAnalyticsService AnalyticsService
        {
            get
            {
                if (analyticsService_UseProperty == null)
                {
                    analyticsService_UseProperty = Dependency.Resolve<IAnalyticsService>();
                }
                return analyticsService_UseProperty;
            }
        }

        /// <summary>
        /// Null gives an empty string, and text that is only whitespace gives the trimmed empty
        /// string without encoding.
        /// </summary>
        private string CleanForXml(object text)
        {
            if (text == null) return string.Empty;
            var result = text.ToString().Trim();
            if (result.Length < 1) return result;
            var encoded = WebUtilityExtended.HtmlEncode(result);
            encoded = nativeAddressRegex.Replace(encoded, "rem");
            return encoded;
        }

        /// <summary>
        /// Runs on encoded text, so it matches &amp;lt;...&amp;gt; holding letters, digits, x, + or
        /// whitespace, with an optional ":0" after it; "&amp;lt;0x1f&amp;gt;:0" becomes "rem".
        /// </summary>
        static Regex nativeAddressRegex = new Regex("&lt;[0-9x\\s+a-zA-Z]*?&gt;(:0)?", RegexOptions.Multiline | RegexOptions.Compiled);
    }
}
