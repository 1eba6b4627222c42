using System;
using Android.Views;
using Android.Widget;

namespace Lanrabex.Browser.UI
{
	public static class ListViewExtensions
	{
		/// <summary>
		/// Sizes a list that sits in a scroll view to the height of all its rows (each counted at
		/// most itemMaxHeight pixels) plus the dividers between them, so it needs no scrolling of its own.
		/// </summary>
		public static void SetListViewHeightBasedOnChildren(this ListView listView, int itemMaxHeight)
		{
			var adapter = listView.RawAdapter;
			if (adapter == null)
				return;

			int height = 0;
			for (int i = 0; i < adapter.Count; i++)
			{
				var item = adapter.GetView(i, null, listView);
				item.Measure(0, 0);
				height += Math.Min(item.MeasuredHeight, itemMaxHeight);
			}

			var layoutParameters = listView.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0);
			layoutParameters.Height = height + listView.DividerHeight * Math.Max(adapter.Count - 1, 0);
			listView.LayoutParameters = layoutParameters;
			listView.RequestLayout();
		}
	}
}
