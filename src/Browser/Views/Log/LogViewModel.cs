/*
 * Each time the view is navigated to, it loads every LogEntry row from the pooled SQLite
 * connection into an observable list and keeps an XML snapshot of the same rows in logText.
 * Sharing reads that snapshot rather than the list and keeps only Error, Warn and Fatal entries.
 * Clearing deletes the rows and reloads, which keeps the list and the snapshot in step. The class
 * also exposes demographic and memory-diagnostics settings held in AppSettings.
 */
namespace Lanrabex.Browser.Views.Log
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Input;
    using System.Xml.Linq;

    using Calcium;
    using Calcium.Navigation;
    using Lanrabex.Browser.UserModel;
    using Calcium.LauncherModel.Launchers;
    using Calcium.Logging;
    using Calcium.Reflection;
    using Lanrabex.Logging.Loggers;
    using Calcium.UIModel;
    using Calcium.UIModel.Input;
    using Lanrabex.Browser.Commanding;

    using System.Xml.XPath;
    using Lanrabex.UI.Xaml;

    using Calcium.ComponentModel;
    using Lanrabex.Logging;

    /// <summary>
    /// Shows the log entries stored in the database (those DBLog writes), newest entry first, and lets the user email its warnings,
    /// errors and fatal entries, or clear the log.
    /// </summary>
    public class LogViewModel : CustomViewModel
    {
        private LogLevel filterByLevel = LogLevel.Info;

        /// <summary>
        /// Holds the XML snapshot built by LoadLogEntries, or null when the table was empty; Share
        /// tests it before GetLogText parses it.
        /// </summary>
        private string logText;

        private readonly ObservableCollection<LogEntry> logEntryCollection = new ObservableCollection<LogEntry>();

        private readonly IEnumerable<LogLevel> filters = EnumToListConverter.CreateEnumValueList<LogLevel>();

        private readonly ActionCommand<object> shareCommand;

        private readonly ActionCommand<object> clearLogCommand;

        public LogViewModel()
            : base(() => AppResources.LogView_Title)
        {
            // Reloading on every navigation means entries written while the view was away appear
            // when the user returns.
            NavigatedTo += HandleNavigated;

            this.shareCommand = new ErrorHandlingCommand("Share Log", _ => this.Share());
            this.clearLogCommand = new ErrorHandlingCommand("Clear Log", _ => this.ClearLog());
        }

        public int RetrievalCount => AppSettings.DemographicsRetrievalAttemptCount;

        /// <summary>
        /// Joins gender then age range, reverses the characters and lowercases them; a missing key
        /// counts as empty, and an all-blank result becomes "unknown". For example, gender "M" and
        /// age range "25" give "M25", which reverses to "52M" and is returned as "52m".
        /// </summary>
        public string Frames
        {
            get
            {
                var demographics = AppSettings.DemographicsDictionary;
                if (!demographics.TryGetValue(DemographicKeys.AgeRange, out var ageRange))
                {
                    ageRange = string.Empty;
                }

                if (!demographics.TryGetValue(DemographicKeys.Gender, out var gender))
                {
                    gender = string.Empty;
                }

                var frames = $"{gender}{ageRange}";

                frames = new string(frames.Reverse().ToArray());
                if (string.IsNullOrWhiteSpace(frames))
                {
                    frames = "Unknown";
                }

                return frames.ToLowerInvariant();
            }
        }

        private void HandleNavigated(object sender, NavigatedArgs navigationArgs)
        {
            LoadLogEntries();
        }

        public void LoadLogEntries()
        {
            logEntryCollection.Clear();

            var entries = Lanrabex.Browser.Data.SqlLiteConnectionPool.Instance.GetConnection().Table<LogEntry>().ToList();
            // Each row becomes an Entry element holding the child elements of its ToXElement
            // output, so GetLogText can match on a LogLevel child by XPath.
            this.logText = entries.Count == 0 ? null : new XElement("Log", entries.Select(e => new XElement("Entry", e.ToXElement().Elements()))).ToString();

            // Rows are added in the reverse of the order the table returned them, which puts the
            // last stored row at the top of the list.
            foreach (var logEntry in Enumerable.Reverse(entries))
            {
                this.logEntryCollection.Add(logEntry);
            }
        }

        public ObservableCollection<LogEntry> LogEntries => this.logEntryCollection;

        public LogLevel FilterByLevel
        {
            get
            {
                return this.filterByLevel;
            }

            set
            {
                var result = this.Set(ref this.filterByLevel, value);
                if (result == AssignmentResult.Success)
                {
                    throw new NotImplementedException();
                }
            }
        }

        public IEnumerable<LogLevel> Filters => this.filters;

        public ICommand ShareCommand => this.shareCommand as ICommand;

        public ICommand ClearLogCommand => this.clearLogCommand as ICommand;

        /// <summary>
        /// The reload after the delete empties the list and, with no rows left, sets logText to
        /// null, so a later Share reports an empty log.
        /// </summary>
        private void ClearLog()
        {
            SafeExecutor.ExecuteSafely(
                () =>
                {
                    Lanrabex.Browser.Data.SqlLiteConnectionPool.Instance.GetConnection().DeleteAll<LogEntry>();
                    this.LoadLogEntries();
                });
        }

        private string GetLogText()
        {
            var xml = XDocument.Parse(this.logText);
            // Matches only Entry elements whose LogLevel child text is exactly Error, Warn or
            // Fatal, and entries of any other level are left out. If none match, the result is an
            // empty Log element.
            var errorAndWarnOrFatalEntries = xml.XPathSelectElements("/Log/Entry[LogLevel = 'Error' or LogLevel = 'Warn' or LogLevel = 'Fatal']").ToList();
            var filteredXml = new XDocument();
            var logNode = new XElement("Log");
            filteredXml.Add(logNode);
            foreach (var e in errorAndWarnOrFatalEntries)
            {
                logNode.Add(e);
            }

            return filteredXml.ToString();
        }

        private void Share()
        {
            // The check uses the snapshot, not the visible list, so GetLogText is never asked to
            // parse null.
            if (string.IsNullOrWhiteSpace(this.logText))
            {
                DialogService.ShowMessageAsync("Log is empty.");
                return;
            }

            var logText = GetLogText();
            // The limit counts characters of the XML text and may cut through an element; a
            // 2500-character result keeps only its first 2000.
            var maxCount = 2000;
            if (logText.Length > maxCount)
            {
                logText = logText.Substring(0, maxCount);
            }

            var messageComposer = Dependency.Resolve<IEmailComposeLauncher>();
            messageComposer.Subject = $"Surfy Browser log for {DateTime.UtcNow.ToString(CultureInfo.InvariantCulture)}";
            messageComposer.ToList.Add("browser-support@mail.example");
            messageComposer.Body = $"\r\n\r\n\r\nLog text:{logText}";
            messageComposer.Show();
        }

        internal void Unload()
        {
        }

        public bool MemoryDiagnosticsEnabled
        {
            get => AppSettings.MemoryDiagnosticsVisible;
            // Setting true also starts the memory diagnostics utility if it is not already
            // running; setting false only stores the flag and leaves a running utility alone.
            set
            {
                AppSettings.MemoryDiagnosticsVisible = value;
                OnPropertyChanged(nameof(MemoryDiagnosticsEnabled));
                if(value && !Diagnostics.MemoryDiagnosticsUtility.Running) {
                    Diagnostics.MemoryDiagnosticsUtility.Start();
                }
            }
        }
    }
}
