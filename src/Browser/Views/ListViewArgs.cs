/*
 * Gives a list view a fixed set of items and a title. It forwards item clicks to a required
 * callback and finishing to an optional one. Items and the click action are checked with AssertArg
 * at construction, and a null Title surfaces as a null interface title.
 */
namespace Lanrabex.Browser.Views;

using System;
using System.Collections;
using Calcium;
using Lanrabex.Browser.UI;

[System.Reflection.Obfuscation(Exclude = true, Feature="renaming", ApplyToMembers=true)]
public sealed class ListViewArgs : CustomViewModel, IListViewArgs
{
    private readonly Action finishAction;
    private readonly Action<object> itemClickAction;

    public ListViewArgs( IEnumerable items, Action<object> itemClickAction, Func<string> titleFunc, Action finishAction = null)
        : base( titleFunc)
    {
        this.finishAction = finishAction;

        Items = AssertArg.IsNotNull(items, nameof(items));
        this.itemClickAction = AssertArg.IsNotNull(itemClickAction, nameof(itemClickAction));
    }

    public IEnumerable Items { get; }

    string IListViewArgs.Title { get { return Title?.ToString(); } }
    public void OnItemClick(object item)
    {
        itemClickAction(item);
    }

    public void OnFinish()
    {
        this.finishAction?.Invoke();
    }
}
