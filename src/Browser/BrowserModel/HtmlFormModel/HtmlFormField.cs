/*
 * One field of a saved HTML form, stored as an SQLite row; deleting its parent HtmlForm deletes
 * its fields through the cascading foreign key.
 */
using SQLite;

namespace Lanrabex.Browser.BrowserModel.HtmlFormModel
{
	[Table("HtmlFormField")]
	public class HtmlFormField
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		[Indexed]
		[ForeignKey(typeof(HtmlForm), OnDeleteAction = ForeignKeyAction.Cascade)]
		public int HtmlFormId { get; set; }

		public string FieldName { get; set; }

		public string FieldType { get; set; }

		public string FieldValue { get; set; }

		/// <summary>
		/// Id and HtmlFormId stay, so this row keeps its key and its form.
		/// </summary>
		public void CopyNewValuesExcludingIds(HtmlFormField field)
		{
			FieldName = field.FieldName;
			FieldType = field.FieldType;
			FieldValue = field.FieldValue;
		}
	}
}
