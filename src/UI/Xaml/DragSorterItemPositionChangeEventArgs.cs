namespace Lanrabex.UI.Xaml {

    using System;

    /// <summary>
    /// Event data for a drag-sorted item, holding its From and To positions, fixed at construction.
    /// </summary>
    public class DragSorterItemPositionChangeEventArgs : EventArgs {

        public DragSorterItemPositionChangeEventArgs(int from, int to) {
            this.From = from;
            this.To = to;
        }

        public int From { get; private set; }

        public int To { get; private set; }

    }
}
