/*
 * Holds a data context and a list item template resource id, both set only in the constructor.
 */
namespace Lanrabex.Browser.Views
{
	class ListViewActivityArgs
	{
		public int ListItemTemplateId { get; }

		public object DataContext { get; }

		public ListViewActivityArgs(object dataContext, int listItemTemplateId)
		{
			this.DataContext = dataContext;
			this.ListItemTemplateId = listItemTemplateId;
		}
	}
}
