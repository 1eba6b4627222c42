/*
 * Holds the icon text view for one toolbar item in a RecyclerView. It reports clicks on the item
 * to the supplied listener as the item's current adapter position.
 */
using System;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;

namespace Lanrabex.Browser.Controls
{
	public class ToolbarItemViewHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
	{
		public TextView Icon_TextView { get; set; }

		public ToolbarItemViewHolder(View itemView, Action<int> listener) : base(itemView)
		{
			this.Icon_TextView = itemView.FindViewById<TextView>(Resource.Id.icon_textview);

			itemView.Click += (sender, e) =>
			{
				var position = AdapterPosition;

				// AdapterPosition is NoPosition when the item has been removed or is awaiting
				// layout, and clicks in that state are dropped.
				if (position != RecyclerView.NoPosition)
				{
					listener(position);
				}
			};
		}
	}
}
