// Stands in for the Calcium Android list adapters: lists whose rows are inflated from a layout and bound to
// their item (through XmlBindingApplicator), following the collection's changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using Android.Views;
using Android.Widget;
using Calcium.Collections;
using Calcium.UI.Data;

namespace Calcium.UI.Adapters
{
	/// <summary>An item shown in a bound list.</summary>
	public interface IBindableListItem
	{
	}

	/// <summary>What an expandable list's screen decides: ids and view types of groups and rows.</summary>
	public interface IExpandableListViewUtility
	{
		bool HasStableIds { get; }
		int GetViewType(object listItemDataContext, int groupPosition, int childPosition);
		long GetGroupId(int groupIndex);
		int GetGroupType(int groupIndex);
		int ChildTypeCount { get; }
		int GroupTypeCount { get; }
	}

	/// <summary>Holds a .NET item where Android expects a Java object.</summary>
	public class DataContextHolder : Java.Lang.Object
	{
		public DataContextHolder(object dataContext) => DataContext = dataContext;
		public object DataContext { get; }
	}

	static class RowBinder
	{
		sealed class Row
		{
			internal readonly XmlBindingApplicator Applicator = new XmlBindingApplicator();
			internal int LayoutId;
		}

		static readonly ConditionalWeakTable<View, Row> rows = new ConditionalWeakTable<View, Row>();

		/// <summary>Reuses the row view when it came from the same layout; binds it to the item.</summary>
		internal static View Bind(View convertView, ViewGroup parent, int layoutId, object dataContext)
		{
			View view = convertView != null && rows.TryGetValue(convertView, out var old) && old.LayoutId == layoutId ? convertView
				: LayoutInflater.From(parent.Context).Inflate(layoutId, parent, false);
			var row = rows.GetValue(view, _ => new Row());
			row.LayoutId = layoutId;
			row.Applicator.RemoveBindings();
			row.Applicator.ApplyBindings(view, dataContext, layoutId);
			return view;
		}
	}

	/// <summary>Groups (with the group layout) and their items (with the layout chosen per item).</summary>
	public class BindableExpandableListAdapter<TItem> : BaseExpandableListAdapter
	{
		readonly IList<GroupedList<TItem>> groups;
		readonly int groupLayoutId;
		readonly Func<TItem, int> itemLayoutFunc;

		public BindableExpandableListAdapter(IList<GroupedList<TItem>> groups, int groupLayoutId, Func<TItem, int> itemLayoutFunc)
		{
			this.groups = groups ?? throw new ArgumentNullException(nameof(groups));
			this.groupLayoutId = groupLayoutId;
			this.itemLayoutFunc = itemLayoutFunc;
			if (groups is INotifyCollectionChanged observable)
				observable.CollectionChanged += HandleGroupsChanged;
			foreach (var group in groups)
				group.CollectionChanged += HandleItemsChanged;
		}

		public IExpandableListViewUtility ViewUtility { get; set; }

		void HandleGroupsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			foreach (var group in (IEnumerable)e.OldItems ?? new object[0])
				((GroupedList<TItem>)group).CollectionChanged -= HandleItemsChanged;
			foreach (var group in (IEnumerable)e.NewItems ?? new object[0])
				((GroupedList<TItem>)group).CollectionChanged += HandleItemsChanged;
			NotifyDataSetChanged();
		}

		void HandleItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged();

		public override int GroupCount => groups.Count;
		public override int GetChildrenCount(int groupPosition) => groups[groupPosition].Count;
		public override Java.Lang.Object GetGroup(int groupPosition) => new DataContextHolder(groups[groupPosition]);
		public override Java.Lang.Object GetChild(int groupPosition, int childPosition) => new DataContextHolder(groups[groupPosition][childPosition]);
		public override long GetGroupId(int groupPosition) => ViewUtility?.GetGroupId(groupPosition) ?? groupPosition;
		public override long GetChildId(int groupPosition, int childPosition) => childPosition;
		public override bool HasStableIds => ViewUtility?.HasStableIds ?? false;
		public override bool IsChildSelectable(int groupPosition, int childPosition) => true;
		public override int ChildTypeCount => ViewUtility?.ChildTypeCount ?? 1;
		public override int GroupTypeCount => ViewUtility?.GroupTypeCount ?? 1;
		public override int GetGroupType(int groupPosition) => ViewUtility?.GetGroupType(groupPosition) ?? 0;

		public override int GetChildType(int groupPosition, int childPosition)
			=> ViewUtility?.GetViewType(groups[groupPosition][childPosition], groupPosition, childPosition) ?? 0;

		public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
			=> RowBinder.Bind(convertView, parent, groupLayoutId, groups[groupPosition]);

		public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
			var item = groups[groupPosition][childPosition];
			return RowBinder.Bind(convertView, parent, itemLayoutFunc(item), item);
		}
	}

	/// <summary>A list whose rows all use one layout.</summary>
	public class BindableListAdapter : BaseAdapter
	{
		readonly IList list;
		readonly int layoutId;

		public BindableListAdapter(IList list, int layoutId)
		{
			this.list = list ?? throw new ArgumentNullException(nameof(list));
			this.layoutId = layoutId;
			if (list is INotifyCollectionChanged observable)
				observable.CollectionChanged += (sender, e) => NotifyDataSetChanged();
		}

		public override int Count => list.Count;
		public override Java.Lang.Object GetItem(int position) => new DataContextHolder(list[position]);
		public override long GetItemId(int position) => position;
		public override View GetView(int position, View convertView, ViewGroup parent) => RowBinder.Bind(convertView, parent, layoutId, list[position]);
	}
}
