using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;

namespace Lanrabex.UI.Xaml.Data
{
	/// <summary>
	/// A recycler view holder that starts with a placeholder view, which the adapter replaces with
	/// the item's layout on first bind, and that keeps the actions undoing its bindings.
	/// </summary>
	public class BindingItemViewHolder : RecyclerView.ViewHolder
	{
		readonly List<Action> disconnectActions = new List<Action>();

		public BindingItemViewHolder(ViewGroup parent, BindingRecyclerViewAdapter adapter) : base(new DummyView(parent.Context))
		{
			Parent = parent;
			Adapter = adapter;
		}

		public ViewGroup Parent { get; }

		public BindingRecyclerViewAdapter Adapter { get; }

		public new View ItemView
		{
			get => base.ItemView;
			set => base.ItemView = value;
		}

		public object DataContext { get; set; }

		public void AddDisconnectAction(Action action)
		{
			disconnectActions.Add(action);
		}

		/// <summary>
		/// Runs the disconnect actions once, removing the item view's bindings.
		/// </summary>
		public void DisconnectFromView()
		{
			foreach (var action in disconnectActions)
			{
				action();
			}
			disconnectActions.Clear();
		}
	}
}
