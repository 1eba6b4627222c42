/*
 * Carries an owner object and the drop-down menu items for a tab; AssertArg checks both
 * constructor arguments for null.
 */
using System.Collections.Generic;
using Calcium;
using Lanrabex.UI.Controls;

namespace Lanrabex.Browser
{
    public class TabDropDownEvent
    {
       public TabDropDownEvent(object owner,IList<DropDownMenuItem> items)
        {
            Owner = AssertArg.IsNotNull(owner, nameof(owner));
             Items = AssertArg.IsNotNull(items, nameof(items));
        }
        public object Owner { get; private set; }
        public IList<DropDownMenuItem> Items { get; private set; }
    }
}
