/*
 * Enterprise-wide settings kept in the EnterpriseConfiguration table and written to XML under a
 * Browser element. Allowed URL patterns live in an observable collection for binding.
 * AllowedUrlRegularExpressions flattens that collection into one encoded, semicolon-separated
 * string that can be stored as a column and parsed back. Reading XML finds the Browser element,
 * either inside a container or as the element itself, and reads its ClassVersion.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using Calcium;
using Calcium.Logging;
using Calcium.IO;
using Calcium.Networking;
using Calcium.UserOptionsModel;
using Calcium.UIModel;
using Lanrabex.Data;
using Lanrabex.Xml;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Settings;
using Calcium.DialogModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obfuscation = System.Reflection.ObfuscationAttribute;
using System.Collections.ObjectModel;
using SQLite;

namespace Lanrabex.Browser.Enterprise
{
    [Serializable, Obfuscation(Feature = "renaming")]
    [Table("EnterpriseConfiguration")]
    public class EnterpriseConfiguration : IXmlConvertible, IDatabaseObject
    {
        internal const string TableName = "EnterpriseConfiguration";
        internal const string IdColumnName = "Id";

        const int classVersion = 1;

        /// <summary>
        /// Readonly, so bindings on AllowedUrlRegexCollection always see the same instance. The
        /// string setter clears and refills it in place.
        /// </summary>
        readonly ObservableCollection<string> allowedUrlRegularExpressions = new ObservableCollection<string>();

        public EnterpriseConfiguration()
        {
        }


        public EnterpriseConfiguration(XElement element)
        {
            AssertArg.IsNotNull(element, nameof(element));
            this.FromXElementCore(element);
        }

        void IXmlConvertible.FromXElement(XElement element)
        {
            AssertArg.IsNotNull(element, nameof(element));
            this.FromXElementCore(element);
        }

        private void FromXElementCore(XElement element)
        {
#pragma warning disable CS0612
            var browserElement = element.Element("Browser");
            if (browserElement == null)
            {
                browserElement = element;
            }
            // The explicit int cast throws if ClassVersion is missing or not an integer.
            int formatVersion = (int)browserElement.Element("ClassVersion");
        }

        /// <summary>
        /// ClientConfigurationPasswordHash is always written, as an empty element when null. The
        /// license server values are added only when not blank, and LogNetworkActivity only when it
        /// has a value.
        /// </summary>
        XElement IXmlConvertible.ToXElement()
        {
            var element = new XElement("Browser",
                new XElement("ClassVersion", classVersion),
                new XElement("ClientConfigurationPasswordHash", this.ClientConfigurationPasswordHash));
            if (!string.IsNullOrWhiteSpace(this.LicenseServerUrl))
                element.Add(new XElement("LicenseServerUrl", this.LicenseServerUrl));
            if (!string.IsNullOrWhiteSpace(this.LicenseServerSiteId))
                element.Add(new XElement("LicenseServerSiteId", this.LicenseServerSiteId));
            // optionally log network activity
            if (this.LogNetworkActivity != null)
                element.Add(new XElement("LogNetworkActivity", this.LogNetworkActivity));
            return element;
        }
        #region IDatabaseObject
        [PrimaryKey, AutoIncrement, Column(IdColumnName)]
        public int DatabaseId { get; set; }

        [Ignore]
        bool IDatabaseObject.ExistsInDatabase
        {
            get
            {
                return this.DatabaseId > 0;
            }
        }
#endregion

        /// <summary>
        /// Not mapped to a column; the string property below is the form kept in the table.
        /// </summary>
        [Ignore]
        public ObservableCollection<string> AllowedUrlRegexCollection
        {
            get
            {
                return this.allowedUrlRegularExpressions;
            }
        }

        /// <summary>
        /// Each pattern is passed through WebUtilityExtended.UrlEncode and joined with semicolons.
        /// The separator is added only before the last index, so two patterns give "enc1;enc2" with
        /// no trailing semicolon, and an empty collection gives an empty string.
        /// </summary>
        public string AllowedUrlRegularExpressions
        {
            get
            {
                var result = new System.Text.StringBuilder();
                for (int i = 0; i < this.allowedUrlRegularExpressions.Count; i++)
                {
                    string aue = WebUtilityExtended.UrlEncode(this.allowedUrlRegularExpressions[i]);
                    result.Append(aue);
                    if (i < this.allowedUrlRegularExpressions.Count - 1)
                    {
                        result.Append(";");
                    }
                }
                return result.ToString();
            }
            set
            {
                // Clearing comes first, so null or whitespace input leaves the collection empty.
                // Blank segments, such as those from "x;;y" or a trailing semicolon, are skipped,
                // and every other segment is decoded before it is added.
                this.allowedUrlRegularExpressions.Clear();
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                var segments = value.Split(';');
                foreach (var segment in segments)
                {
                    if (!string.IsNullOrWhiteSpace(segment))
                    {
                        string regex = WebUtilityExtended.UrlDecode(segment);
                        this.allowedUrlRegularExpressions.Add(regex);
                    }
                }
            }
        }

        public string LicenseServerUrl { get; set; }

        public string LicenseServerSiteId { get; set; }

        public string ClientConfigurationPasswordHash { get; set; }

        public bool? LogNetworkActivity { get; set; }
    }
}
