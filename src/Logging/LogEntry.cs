/*
 * Defines a log record that is stored in the SQLite table AppLogEntry and can be written to and
 * read back from XML. SQLite attributes on the properties set the primary key, length limits and
 * an index on FileName. ToXElement writes a PageLogEntry element, and FromXElement reads either
 * that element or a parent element that contains one. Timestamps use the round-trip "o" format in
 * both directions, so the DateTimeKind is kept.
 */
using System;
using System.Xml.Linq;
using Calcium;
using Calcium.IO;
using Calcium.Logging;
using Calcium.Networking;
using Lanrabex.Data;
using Lanrabex.Device;
using Lanrabex.InAppPurchasing;
using Lanrabex.SettingsModel;
using SQLite;

namespace Lanrabex.Logging
{
    [Table("AppLogEntry")]
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class LogEntry : IDatabaseObject, IXmlConvertible
    {
        internal const string TableName = "AppLogEntry";
        internal const string IdColumnName = "Id";

        [PrimaryKey]
        [AutoIncrement]
        [Column(IdColumnName)]
        public int DatabaseId { get; set; }

        /// <summary>
        /// Relies on the auto-incremented key: an entry not yet inserted still has the default 0.
        /// </summary>
        [Ignore]
        public bool ExistsInDatabase
        {
            get { return DatabaseId > 0; }
        }

        [MaxLength(1024)]
        public string Message { get; set; }

        [MaxLength(1024)]
        public string ExceptionInfo { get; set; }

        public DateTime OccuredUtc { get; set; }

        [Ignore]
        public LogLevel LogLevel { get; set; }

        [Column("LogLevel")]
        public int LogLevelInt
        {
            get { return (int)LogLevel; }
            set { LogLevel = (LogLevel)value; }
        }

        [Indexed]
        [MaxLength(260)]
        public string FileName { get; set; }

        public int LineNumber { get; set; }

        /// <summary>
        /// Written into each element by ToXElement; FromXElement does not read it.
        /// </summary>
        private const int formatVersion = 1;

        public LogEntry()
        {
        }


        public LogEntry(XElement element)
        {
            FromXElement(element);
        }

        private string Decode(string text)
        {
            return WebUtilityExtended.HtmlDecode(text);
        }

        /// <summary>
        /// Missing OccuredUtc, LogLevel or Line elements make the parse or cast throw, while
        /// missing Message, Exception or File elements give Decode a null.
        /// </summary>
        public void FromXElement(XElement element)
        {
            if (element == null)
                throw new ArgumentNullException();

            // Entries might come within another XElement.
            var pageLogEntryElement = element.Element("PageLogEntry") ?? element;

            var occuredUtcText = (string)pageLogEntryElement.Element("OccuredUtc");
            // "o" with RoundtripKind reads back exactly what ToXElement's OccuredUtc.ToString("o")
            // produced, for example "2020-01-02T03:04:05.0000000Z" giving a Utc DateTime.
            OccuredUtc = DateTime.ParseExact(occuredUtcText, "o", null, System.Globalization.DateTimeStyles.RoundtripKind);
            Message = Decode((string)pageLogEntryElement.Element("Message"));
            ExceptionInfo = Decode((string)pageLogEntryElement.Element("Exception"));
            // Enum.Parse expects the member name, which matches ToXElement writing the LogLevel
            // enum, whose text is its name.
            LogLevel = (LogLevel)Enum.Parse(typeof(LogLevel), (string)pageLogEntryElement.Element("LogLevel"));
            FileName = Decode((string)pageLogEntryElement.Element("File"));
            LineNumber = (int)pageLogEntryElement.Element("Line");
        }

        private static class ElementNames
        {
            internal const string Root = "PageLogEntry";
            internal const string FormatVersion = "FormatVersion";
            internal const string OccuredUtc = "OccuredUtc";
            internal const string Message = "Message";
            internal const string LogLevel = "LogLevel";
            internal const string Exception = "Exception";
            internal const string File = "File";
            internal const string Line = "Line";
        }

        /// <summary>
        /// Element names come from ElementNames and must stay in step with the literal names
        /// FromXElement looks up.
        /// </summary>
        public XElement ToXElement()
        {
            return new XElement(
                    ElementNames.Root,
                    new XElement(ElementNames.FormatVersion, formatVersion),
                    new XElement(ElementNames.OccuredUtc, OccuredUtc.ToString("o")),
                    new XElement(ElementNames.Message, Message),
                    new XElement(ElementNames.Exception, ExceptionInfo),
                    new XElement(ElementNames.LogLevel, LogLevel),
                    new XElement(ElementNames.File, FileName),
                    new XElement(ElementNames.Line, LineNumber)
            );
        }


    }
}
