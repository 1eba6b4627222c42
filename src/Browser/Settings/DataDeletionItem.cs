using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Calcium.IO;
using Lanrabex.Data;
using Lanrabex.Xml;
using SQLite;

namespace Lanrabex.Browser.Settings
{
    /// <summary>
    /// Defines the specific data to be removed when a deletion is performed.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    [Table("DataDeletionItem")]
    public partial class DataDeletionItem
        : IDatabaseObject, IXmlConvertible
    {
        /// <summary>
        /// Also the XML element name used by GetChildren, FromXElement and ToXElement, so renaming
        /// it changes the exported format as well as the table.
        /// </summary>
        internal const string TableName = "DataDeletionItem";
        internal const string IdColumnName = "Id";

        // Increment by 1 every time a structural change is made to this item
        // that would require prior versions to be migrated in some way.
        private const int formatVersion = 1;

        /// <summary>
        /// The local database object ID. This is unrelated
        /// to the value that is imported, exported or synced.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [Column(IdColumnName)]
        public int DatabaseId { get; set; }

        /// <summary>
        /// Returns <c>true</c> if this object was saved in
        /// the local database; otherwise <c>false</c>.
        /// </summary>
        [Ignore]
        public bool ExistsInDatabase => DatabaseId > 0;

        /// <summary>
        /// Initializes a new, empty instance of <see cref="DataDeletionItem"/>.
        /// </summary>
        public DataDeletionItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DataDeletionItem"/> 
        /// from an existing <c>System.Xml.Linq.XElement</c> instance.
        /// </summary>
        /// <param name="element">
        /// The <c>System.Xml.Linq.XElement</c> that contains the
        /// <see cref="DataDeletionItem"/> data.
        /// </param>
        public DataDeletionItem(XElement element)
        {
            // Starts from default values, so any of Enabled or Target absent from the element
            // keeps its default.
            FromXElement(element);
        }        

        /// <summary>
        /// Initializes a new instance of <see cref="DataDeletionItem"/> 
        /// corresponding to the specified <paramref name="target"/>.
        /// </summary>
        /// <param name="target">the data deletion target value.</param>
        public DataDeletionItem(DataDeletionTarget target)
        {
            // Target has a private setter, so code outside this class sets it only here, from XML
            // or through TargetInt.
            Target = target;
        }

        /// <summary>
        /// Gets the data-deletion target to be cleared.
        /// </summary>
        [Ignore]
        public DataDeletionTarget Target { get; private set; }

        /// <summary>
        /// Gets or sets the underlying <see cref="DataDeletionTarget"/>
        /// value for this item.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Column("DataDeletionTarget")]
        public int TargetInt
        {
            // The enum is stored as its integer value, so reordering or renumbering
            // DataDeletionTarget members changes the meaning of rows already saved and of exported
            // XML.
            get => (int)Target;
            // The cast does not check the value, so an integer with no matching member is kept as
            // an undefined enum value.
            set => Target = (DataDeletionTarget)value;
        }

        /// <summary>
        /// Gets a value indicating whether this data-deletion target is enabled.
        /// </summary>
        public bool Enabled { get; set; }        

        /// <summary>
        /// Copies the imported values from the specified <paramref name="item"/>.
        /// </summary>
        public void CopyImportedValues(DataDeletionItem item)
        {
            // Only Enabled is copied; Target and DatabaseId stay as they are, so an imported item
            // updates the existing row instead of replacing it.
            Enabled = item.Enabled;
        }

        /// <summary>
        /// These names are not referenced by the XML conversion code, which uses TableName and
        /// literal strings.
        /// </summary>
        private static class XmlNames
        {
            internal const string Root = "DataDeletionItem";
            internal const string FormatVersion = "FormatVersion";
            internal const string Enabled = "Enabled";
            internal const string Target = "Target";
        }
    }
}
