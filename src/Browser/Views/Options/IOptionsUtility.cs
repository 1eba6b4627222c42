/*
 * Options list helper: user options grouped into lists, plus a long id derived from an item's data
 * context, group position and child position.
 */
using Android.Widget;
using System.Collections.Generic;
using Calcium.InversionOfControl;
using Calcium.UserOptionsModel;
using Calcium.Collections;

namespace Lanrabex.Browser.Views.Options
{
    interface IOptionsUtility
    {
        List<GroupedList<IUserOptionReaderWriter>> UserOptionGroups { get; }
        long GetOptionId(object listItemDataContext, int groupPosition, int childPosition);
    }
}
