using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;

namespace Lanrabex.UI.Xaml.Data
{
    /// <summary>
    /// Holds one row of a BindingRecyclerViewAdapter: a placeholder view until the first bind
    /// inflates the row's layout, the row's data context, and the actions that undo its bindings.
    /// </summary>
    public class BindingItemViewHolder : RecyclerView.ViewHolder
    {
        private readonly List<Action> disconnectActions = new List<Action>();

        public BindingItemViewHolder(ViewGroup parent, BindingRecyclerViewAdapter adapter)
            : base(new DummyView(parent.Context))
        {
            Parent = parent;
        }

        public ViewGroup Parent { get; }

        public object DataContext { get; set; }

        public new View ItemView
        {
            get => base.ItemView;
            set => base.ItemView = value;
        }

        public void AddDisconnectAction(Action action)
        {
            disconnectActions.Add(action);
        }

        /// <summary>
        /// Runs and forgets the disconnect actions, so each runs once.
        /// </summary>
        public void DisconnectFromView()
        {
            var actions = disconnectActions.ToArray();
            disconnectActions.Clear();
            foreach (var action in actions)
            {
                action();
            }
        }
    }
}
