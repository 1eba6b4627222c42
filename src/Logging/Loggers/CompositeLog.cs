/*
 * Passes each log write on to every logger in a set, so one call reaches all of them.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium.Logging;

namespace Lanrabex.Logging.Loggers
{
    class CompositeLog : LogBase
    {
        readonly HashSet<ILog> logs = new HashSet<ILog>();

        public IEnumerable<ILog> Logs
        {
            get
            {
                return logs;
            }
        }

        /// <summary>
        /// The HashSet's equality decides duplicates, so adding the same logger twice still gives
        /// one write per message.
        /// </summary>
        public void AddLog(ILog log)
        {
            if (logs.Contains(log))
            {
                return;
            }
            logs.Add(log);
        }

        public override async Task WriteAsync(LogLevel logLevel, string message, System.Exception exception, IDictionary<string, object> properties, string memberName = null,
            string filePath = null, int lineNumber = 0)
        {
            // Each logger is awaited before the next one starts, in the set's enumeration order.
            // An exception from one logger skips the rest for that message.
            foreach (var log in logs)
            {
                await log.WriteAsync(logLevel, message, exception, properties, memberName, filePath, lineNumber);
            }
        }
    }
}
