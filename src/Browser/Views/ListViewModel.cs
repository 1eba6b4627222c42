/*
 * Meets the same list contract as ListViewArgs but reports item clicks and finishing as events, so
 * several listeners can subscribe. With no listeners attached, both calls do nothing.
 */
namespace Lanrabex.Browser.Views;

using System;
using System.Collections;
using Calcium;
using Lanrabex.Browser.UI;

[System.Reflection.Obfuscation(Exclude = true, Feature="renaming", ApplyToMembers=true)]
public class ListViewModel : CustomViewModel, IListViewArgs
{
	public ListViewModel(Func<string> titleFunc, IEnumerable items) : base(titleFunc)
	{
		Items = AssertArg.IsNotNull(items, nameof(items));
	}

    public IEnumerable Items { get; }

    string IListViewArgs.Title { get { return Title?.ToString(); } }

    public event EventHandler<EventArgs<object>> ItemClicked;

    public void OnItemClick(object item)
    {
        ItemClicked?.Invoke(this, new EventArgs<object>(item));
    }

    public event EventHandler<EventArgs> Finish;

    public void OnFinish()
    {
        Finish?.Invoke(this, EventArgs.Empty);
    }
}
