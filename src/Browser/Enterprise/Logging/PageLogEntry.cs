using Calcium;
using Calcium.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Lanrabex.Data;
using System;
using System.Reflection;
using System.Xml.Linq;
using SQLite;
using Calcium.Logging;
using Calcium.Networking;

namespace Lanrabex.Browser.Enterprise.Logging;
/// <summary>
/// The table name must match TableName, which PageLog uses in raw SQL.
/// </summary>
[Table("PageLogEntry")]
[Serializable]
[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class PageLogEntry : IDatabaseObject, IXmlConvertible
{
    /// <summary>
    /// The table name.
    /// </summary>
    internal const string TableName = "PageLogEntry";

    /// <summary>
    /// The name of the id column.
    /// </summary>
    internal const string IdColumnName = "Id";

    /// <summary>
    /// Written to XML so readers can detect the layout; FromXElement does not check it.
    /// </summary>
    const int formatVersion = 1;

    /// <summary>
    /// The occured time column name.
    /// </summary>
    internal const string OccuredUtcColumnName = "OccuredUtc";

    #region IDatabaseObject properties

    /// <summary>
    /// Excluded from JSON so exports do not expose internal row ids.
    /// </summary>
    [JsonIgnore]
    [PrimaryKey]
    [AutoIncrement]
    [Column(IdColumnName)]
    public int DatabaseId { get; set; }

    [JsonIgnore]
    [Ignore]
    public bool ExistsInDatabase => DatabaseId > 0;

    #endregion IDatabaseObject properties

    /// <summary>
    /// SQLite does not enforce MaxLength; it only affects the declared column type at table
    /// creation.
    /// </summary>
    [MaxLength(1024)]
    public string? Message { get; set; }

    [MaxLength(1024)]
    public string? Exception { get; set; }

    [Column(OccuredUtcColumnName)]
    public DateTime OccuredUtc { get; set; }

    public LogLevel LogLevel { get; set; }

    /// <summary>
    /// Tracks the associated Url
    /// <para>
    /// Note: this column is indexed for fast look up
    /// </para>
    /// </summary>
    [Indexed]
    [MaxLength(260)]
    public string? Url { get; set; }

    /// <summary>
    /// The number of the line at which the log entry was created.
    /// </summary>
    public int LineNumber { get; set; }

    /// <summary>
    /// The name of a function associated with the log entry.
    /// </summary>
    public string? Function { get; set; }

    static class ElementNames
    {
        internal const string Root = "PageLogEntry";
        internal const string FormatVersion = "FormatVersion";
        internal const string OccuredUtc = "OccuredUtc";
        internal const string Message = "Message";
        internal const string LogLevel = "LogLevel";
        internal const string Exception = "Exception";
        internal const string Url = "Url";
        internal const string Function = "Function";
        internal const string LineNumber = "LineNumber";
    }

    /// <summary>
    /// Constructs a new instance.
    /// </summary>
    public PageLogEntry()
    { }

    /// <summary>
    /// Constructs a new instance from the specified XML element.
    /// </summary>
    /// <param name="element">XML serialized from a PageLogEntry object using its <see cref="ToXElement()"/> method.</param>
    public PageLogEntry(XElement element)
    {
        FromXElement(element);
    }

    /// <summary>
    /// This decoding step is not called by FromXElement.
    /// </summary>
    private string Decode(string text) => WebUtilityExtended.HtmlDecode(text);

    public void FromXElement(XElement element)
    {
        if (element == null)
            throw new ArgumentNullException();

        // Accepts either a wrapper element containing PageLogEntry or the PageLogEntry element
        // itself.
        var root = element.Element(TableName);
        if (root == null)
            root = element;

        var occuredTimeString = (string)root.Element(OccuredUtcColumnName)!;
        // Requires the round-trip "o" format written by ToXElement; other formats throw
        // FormatException.
        OccuredUtc = DateTime.ParseExact(occuredTimeString, "o", null, System.Globalization.DateTimeStyles.RoundtripKind);

        Message = (string)root.Element("Message")!;
        // Missing LogLevel or LineNumber elements throw, whereas missing string elements become
        // null.
        LogLevel = (LogLevel)Enum.Parse(typeof(LogLevel), (string)root.Element("LogLevel")!);
        Exception = (string)root.Element("Exception")!;
        Url = (string)root.Element("Url")!;
        Function = (string)root.Element("Function")!;
        LineNumber = (int)root.Element("LineNumber")!;
    }

    public XElement ToXElement()
    {
        // Null strings produce empty elements, which read back as empty strings rather than null.
        var element = new XElement(ElementNames.Root,
            new XElement(ElementNames.FormatVersion, formatVersion),
            new XElement(ElementNames.OccuredUtc, OccuredUtc.ToString("o")),
            new XElement(ElementNames.Message, Message),
            new XElement(ElementNames.LogLevel, LogLevel),
            new XElement(ElementNames.Exception, Exception),
            new XElement(ElementNames.Url, Url),
            new XElement(ElementNames.Function, Function),
            new XElement(ElementNames.LineNumber, LineNumber)
            );

        return element;
    }

    public string ToJson()
    {
        // Property names are camel-cased for JavaScript callers, for example OccuredUtc becomes
        // occuredUtc.
        var json = JsonConvert.SerializeObject(this,
            new JsonSerializerSettings()
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            }
        );
        return json;
    }
}
