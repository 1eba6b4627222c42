/*
 * Holds one script entry for a remote application: a name, the script text, an enabled flag and
 * when it should run. The item is stored as a SQLite row linked to its parent
 * RemoteApplicationMemento, and it can also be read from and written to the older XML form.
 * Property setters go through the base class's Set, but XML loading writes the backing fields
 * directly. Each instance also gets a ListId from a static counter.
 */
using Calcium;
using Calcium.IO;
using Lanrabex.Data;
using SQLite;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Linq;


namespace Lanrabex.Browser.Enterprise
{
    [Serializable]
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    [Table(TableName)]
    public class JavaScriptItem : Calcium.UIModel.ObservableSlimBase, IXmlConvertible, IDatabaseObject
    {
        internal const string TableName = "RemoteWebApplicationJavaScript";
        /// <summary>
        /// Written into ClassVersion by ToXElement; the reader reads this value and discards it.
        /// </summary>
        private const int formatVersion = 1;

        private string name;
        private string content;
        /// <summary>
        /// Starts true so new items are enabled, matching how XML without an Enabled element is
        /// read.
        /// </summary>
        private bool enabled = true;

        internal const string IdColumnName = "Id";


        public double Version { get; set; } = 1;


        /// <summary>
        /// Numbered once per instance from the shared counter (first instance 1, second 2), and
        /// neither stored in the database nor treated as an option.
        /// </summary>
        [Calcium.UserOptionsModel.OptionIgnore]
        [Ignore]
        public int ListId { get; } = ++listIdCounter;


        /// <summary>
        /// Shared by every instance for the life of the process.
        /// </summary>
        private static int listIdCounter = 0;


        public JavaScriptItem(XElement element)
        {
            AssertArg.IsNotNull(element, nameof(element));
            // Fills the fields directly, so no Set calls happen during construction.
            this.FromXElementCore(element);
        }

        public JavaScriptItem() { }


        #region Properties

        public string Name
        {
            get => this.name;
            set => Set(this.name, value, newValue => this.name = newValue);
        }


        public string Content
        {
            get => this.content;
            set => Set(this.content, value, newValue => this.content = newValue);
        }


        public bool Enabled
        {
            get => this.enabled;
            set => Set(this.enabled, value, newValue => this.enabled = newValue);
        }


        /// <summary>
        /// Not mapped itself; this is a typed view over ExecutionEventInt, cast to and from the
        /// enum.
        /// </summary>
        [Ignore]
        public ScriptExecutionEvent ExecutionEvent
        {
            get => (ScriptExecutionEvent)this.ExecutionEventInt;
            set => Set(this.ExecutionEventInt, (int)value, newValue => this.ExecutionEventInt = newValue);
        }


        /// <summary>
        /// Holds the stored enum value in the column named ExecutionEvent.
        /// </summary>
        [Column(nameof(ExecutionEvent)), EditorBrowsable(EditorBrowsableState.Never)]
        public int ExecutionEventInt { get; set; }


        /// <summary>
        /// Unlike ListId, this is still stored in the database, since it has no Ignore attribute.
        /// </summary>
        [Calcium.UserOptionsModel.OptionIgnore]
        public int ListIndex { get; set; }

        #endregion


        #region Foreign Keys

        /// <summary>
        /// Cascade means deleting the parent application row also deletes its scripts.
        /// </summary>
        [ForeignKey(typeof(RemoteApplicationMemento), OnDeleteAction = ForeignKeyAction.Cascade)]
        public int RemoteApplicationId { get; set; }

        #endregion


        #region Early XML implementation

        /// <summary>
        /// Used when the scripts were stored with the browser's own settings. Now stored in database with <see cref="RemoteApplicationMemento"/>.
        /// </summary>
        void IXmlConvertible.FromXElement(XElement element)
        {
            AssertArg.IsNotNull(element, nameof(element));
            this.FromXElementCore(element);
        }

        /// <summary>
        /// ClassVersion must exist and hold an integer, because the int cast throws when the
        /// element is missing.
        /// </summary>
        private void FromXElementCore(XElement element)
        {
            // Accepts either a parent that wraps a JavaScript element or the JavaScript element
            // itself.
            XElement classElement = element.Element(XmlNames.Root);
            if (classElement is null)
            {
                classElement = element; // standalone item; not nested in parent collection
            }

            // Version currently not needed:
            _ = (int)classElement.Element(XmlNames.VersionElement);

            // The string cast gives null when Name or Content is absent.
            this.name = (string)classElement.Element(XmlNames.Name);
            this.content = (string)classElement.Element(XmlNames.Content);
            XElement enabledElement = classElement.Element(XmlNames.Enabled);
            this.enabled = enabledElement is null || (bool)enabledElement; // If the property is missing, this is from the early versions, when there wasn't yet support for disabling scripts.
        }

        /// <summary>
        /// Used when the scripts were stored with the browser's own settings. Now stored in database with <see cref="RemoteApplicationMemento"/>.
        /// </summary>
        public XElement ToXElement()
        {
            // The result is the JavaScript element itself, so reading it back relies on the
            // fallback to the passed element.
            return new XElement(XmlNames.Root,
                new XElement(XmlNames.VersionElement, formatVersion),
                new XElement(XmlNames.Name, this.Name),
                new XElement(XmlNames.Content, this.Content),
                new XElement(XmlNames.Enabled, this.Enabled));
        }


        /// <summary>
        /// Shared by the reader and the writer, so renaming one changes both the reading and the
        /// writing.
        /// </summary>
        internal static class XmlNames
        {
            internal const string Root = "JavaScript";
            internal const string VersionElement = "ClassVersion";

            internal const string Content = "Content";
            internal const string Name = "Name";
            internal const string Enabled = "Enabled";
        }
        #endregion

        #region DB

        /// <summary>
        /// SQLite assigns this on insert; it stays 0 until then.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column(IdColumnName)]
        public int DatabaseId { get; set; }


        /// <summary>
        /// A positive value means the row was inserted, since autoincrement keys start at 1 and a
        /// new item holds 0.
        /// </summary>
        [Ignore]
        public bool ExistsInDatabase => this.DatabaseId > 0;

        #endregion
    }
}
