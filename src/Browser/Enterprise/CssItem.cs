/*
 * A named block of CSS tied to a remote web application, stored in the RemoteWebApplicationCss
 * table and convertible to and from XML. Name, Content and Enabled raise change notifications
 * through the observable base. Rows are removed when their parent application row is deleted.
 * ListId numbers every instance made in the process, while ListIndex and the database key are
 * assigned from outside.
 */
using System;
using System.Xml.Linq;
using Calcium;
using Calcium.UIModel;
using Calcium.IO;
using Calcium.UserOptionsModel;
using Newtonsoft.Json.Linq;
using Obfuscation = System.Reflection.ObfuscationAttribute;
using Lanrabex.Data;
using SQLite;

namespace Lanrabex.Browser.Enterprise
{
    [Serializable, Obfuscation(Feature = "renaming", ApplyToMembers = true, Exclude = true)]
    [Table("RemoteWebApplicationCss")]
    public class CssItem : ObservableSlimBase, IXmlConvertible, IDatabaseObject
    {
        internal const string TableName = "RemoteWebApplicationCss";
        internal const string IdColumnName = "Id";

        const int formatVersion = 1;

        internal static class XmlNames
        {
            internal const string Root = "Css";
            internal const string VersionElement = "ClassVersion";
            internal const string Content = "Content";
            internal const string Name = "Name";
            internal const string Enabled = "Enabled";
        }

        string name;
        string content;
        bool enabled = true;

        /// <summary>
        /// Shared by all instances and bumped once per construction. It starts at 0, so the first
        /// ListId is 1, and it restarts with each process.
        /// </summary>
        static int listIdCounter = 0;
            
        /// <summary>
        /// Defaults to the class format version, 1.
        /// </summary>
        public double Version { get; set; } = formatVersion;

        /// <summary>
        /// Ignored by both the database and the options UI. Values run 1, 2, 3 in creation order
        /// and are not persisted.
        /// </summary>
        [Ignore, OptionIgnore]
        public int ListId { get; } = ++listIdCounter;

        public CssItem(XElement element)
        {
            AssertArg.IsNotNull(element, nameof(element));
            FromXElementCore(element);
        }

        public CssItem()
        {
        }

        public string Name { get { return name; } set { this.Set(name, value, newValue => name = newValue, nameof(Name)); } }

        public string Content { get { return content; } set { this.Set(content, value, newValue => content = newValue, nameof(Content)); } }

        public bool Enabled
        {
            get { return enabled; }
            set { this.Set(enabled, value, newValue => enabled = newValue, nameof(Enabled)); }
        }

        [OptionIgnore]
        public int ListIndex { get; set; }

        /// <summary>
        /// Links the CSS to its RemoteApplicationMemento row, and deleting that row cascades to
        /// these.
        /// </summary>
        [ForeignKey(typeof(RemoteApplicationMemento), OnDeleteAction = ForeignKeyAction.Cascade)]
        public int RemoteApplicationId { get; set; }

        void IXmlConvertible.FromXElement(XElement element)
        {
            AssertArg.IsNotNull(element, nameof(element));
            FromXElementCore(element);
        }

        private void FromXElementCore(XElement element)
        {
            // The element may be the root, or a container
            var rootElement = element.Element(XmlNames.Root);
            if (rootElement == null)
            {
                rootElement = element;
            }
            // Format version could be used for conversion to latest object format in future
            var formatVersion = (int)rootElement.Element(XmlNames.VersionElement);
            // Name and Content become null when their elements are missing. A missing ClassVersion
            // makes the int cast above throw.
            this.Name = (string)rootElement.Element(XmlNames.Name);
            this.Content = (string)rootElement.Element(XmlNames.Content);
            var enabledElement = rootElement.Element(XmlNames.Enabled);
            // Sets the field directly, so no Enabled change notification is raised. A missing
            // element means enabled: XML without it loads as true.
            this.enabled = enabledElement == null || (bool)enabledElement;
        }

        public XElement ToXElement()
        {
            // All four elements are always written. A null Name or Content gives an empty element,
            // which reads back as an empty string rather than null.
            return new XElement(XmlNames.Root,
                new XElement(XmlNames.VersionElement, formatVersion),
                new XElement(XmlNames.Name, this.Name),
                new XElement(XmlNames.Content, this.Content),
                new XElement(XmlNames.Enabled, this.Enabled)
            );
        }

        #region IDatabaseObject

        [PrimaryKey, AutoIncrement, Column(IdColumnName)]
        public int DatabaseId { get; set; }

        /// <summary>
        /// True once the auto-increment key is positive.
        /// </summary>
        [Ignore]
        public bool ExistsInDatabase => DatabaseId > 0;

        #endregion IDatabaseObject
    }
}
