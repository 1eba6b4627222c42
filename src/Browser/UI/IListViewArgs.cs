/*
 * List view arguments: items, a title, item click and finish callbacks, and a NoHistory flag.
 */
using System.Collections;

namespace Lanrabex.Browser.UI
{
    public interface IListViewArgs {
		IEnumerable Items { get; }
		string Title { get; }
		void OnItemClick(object item);
		void OnFinish();
        bool NoHistory { get; }
	}
}
