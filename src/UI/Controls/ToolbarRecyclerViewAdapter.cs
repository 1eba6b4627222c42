/*
 * RecyclerView adapter over an observable collection of toolbar items. Any change to the
 * collection triggers a full NotifyDataSetChanged, and each row shows its item's IconCharacter.
 * Taps are reported through ItemClick with the tapped position.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;


using Android.Content.Res;
using Android.Views;
using Android.Widget;

using Calcium;

using Lanrabex.Browser.Controls;
using Android.Support.V7.Widget;

namespace Lanrabex.UI.Controls
{
	/// <summary>
	/// ViewAdapter that is used to configure an ApplicationBarToolbar.
	/// </summary>
	class ToolbarRecyclerViewAdapter : RecyclerView.Adapter
	{
		readonly ObservableCollection<ApplicationBarToolbarItem> toolbarItems;

		public event EventHandler<int> ItemClick;

		public ToolbarRecyclerViewAdapter(ObservableCollection<ApplicationBarToolbarItem> toolbarItems, Resources resources)
		{
			this.toolbarItems = toolbarItems;
			// Through this event the collection keeps a reference to the adapter until Dispose
			// removes the handler.
			this.toolbarItems.CollectionChanged += HandleToolbarItemsChanged;
		}

		void HandleToolbarItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			NotifyDataSetChanged();
		}
		
		public override int ItemCount { get { return toolbarItems.Count; } }

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var view = LayoutInflater.From(parent.Context).Inflate(Lanrabex.Browser.Resource.Layout.ToolbarRecyclerViewItem, parent, false);
			// The view holder receives OnClick as its callback, and ItemClick carries the position
			// that the callback passes in.
			var viewHolder = new ToolbarItemViewHolder(view, OnClick);
			return viewHolder;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var viewHolder = (ToolbarItemViewHolder)holder;
			// The position comes from RecyclerView and must be within the current count of
			// toolbarItems.
			var item = toolbarItems[position];
			viewHolder.Icon_TextView.Text = item.IconCharacter;
		}

		void OnClick(int position)
		{
			this.ItemClick?.Invoke(this, position);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				toolbarItems.CollectionChanged -= HandleToolbarItemsChanged;
			}
			base.Dispose(disposing);
		}
	}
}
