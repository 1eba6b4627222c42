using System;
using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Lanrabex.Browser.Controls
{
	/// <summary>
	/// A row of tabs, one per page of a view pager. A tap on a tab selects its page; a tap on the
	/// selected tab is passed to the context when it is an IOnTabReselectedListener.
	/// </summary>
	public class TabStrip : HorizontalScrollView
	{
		readonly LinearLayout tabsContainer;
		ViewPager pager;

		public TabStrip(Context context) : this(context, null)
		{
		}

		public TabStrip(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			tabsContainer = new LinearLayout(context);
			AddView(tabsContainer);
		}

		/// <summary>
		/// When true the tabs share the strip's width.
		/// </summary>
		public bool ShouldExpand { get; set; }

		public void SetViewPager(ViewPager viewPager)
		{
			pager = viewPager;
			pager.Adapter?.RegisterDataSetObserver(new Observer(this));
			NotifyDataSetChanged();
		}

		public void NotifyDataSetChanged()
		{
			tabsContainer.RemoveAllViews();
			var adapter = pager?.Adapter;
			for (int i = 0; i < (adapter?.Count ?? 0); i++)
			{
				View tab = adapter is ICustomTabProvider provider
					? provider.GetCustomTabView(tabsContainer, i)
					: new TextView(Context) { Text = adapter.GetPageTitle(i) };
				int position = i;
				tab.Click += (sender, e) =>
				{
					if (pager.CurrentItem == position)
					{
						(Context as IOnTabReselectedListener)?.OnTabReselected(position);
					}
					else
					{
						pager.CurrentItem = position;
					}
				};
				tabsContainer.AddView(tab, ShouldExpand ? new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent, 1f)
					: new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent));
			}
		}

		class Observer : Android.Database.DataSetObserver
		{
			readonly TabStrip tabStrip;

			public Observer(TabStrip tabStrip)
			{
				this.tabStrip = tabStrip;
			}

			public override void OnChanged() => tabStrip.NotifyDataSetChanged();
		}
	}
}
