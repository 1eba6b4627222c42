/*
 * A FrameLayout tile that holds an ITile as its data context and reports user input to the nearest
 * TileRegionView ancestor. Clicks, long clicks and touch-downs are forwarded as tap, long-press
 * and mouse-down calls. The region view is looked up on every event, so a tile outside one ignores
 * input. The active tile's buttons view can be moved onto it through TileButtons.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Calcium.UI.Data;
using Lanrabex.Browser.MenuModel;

namespace Lanrabex.UI.Xaml
{
    /// <summary>
    /// Shows one tile of a TileRegionView and passes taps, long presses and presses to it.
    /// </summary>
    public class TileView : FrameLayout, IAttachDataContext
    {
        private View tileButtons;

        /// <summary>
        /// Used by the Android runtime when it creates a managed wrapper for an existing Java
        /// object.
        /// </summary>
        protected TileView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public TileView(Context context) : this(context, null) { }

        public TileView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Click += (sender, e) => RegionView?.HandleTileTap(this);
            LongClick += (sender, e) => RegionView?.HandleTileLongPress(this, e);
        }

        public ITile Tile { get; private set; }

        public bool IsActiveView { get; set; }

        /// <summary>
        /// The buttons of the active tile; setting them moves them onto this view.
        /// </summary>
        public View TileButtons
        {
            get { return tileButtons; }
            set
            {
                if (tileButtons == value)
                    return;
                if (tileButtons?.Parent is ViewGroup oldParent)
                    oldParent.RemoveView(tileButtons);
                tileButtons = value;
                // An Android view can have only one parent, so the new buttons are taken from
                // their old one before AddView, which would throw otherwise.
                if (value != null)
                {
                    (value.Parent as ViewGroup)?.RemoveView(value);
                    AddView(value);
                }
            }
        }

        private TileRegionView RegionView
        {
            get
            {
                var parent = Parent;
                while (parent != null && !(parent is TileRegionView))
                    parent = parent.Parent;
                return (TileRegionView)parent;
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Down is reported before base handling, which goes on to raise Click or LongClick.
            if (e.ActionMasked == MotionEventActions.Down)
                RegionView?.HandleTileMouseDown(this);
            return base.OnTouchEvent(e);
        }

        public void AttachObject(object dataContext)
        {
            // A data context that isn't an ITile leaves Tile null.
            Tile = dataContext as ITile;
        }

        public object DetachObject()
        {
            var tile = Tile;
            Tile = null;
            return tile;
        }

        public object GetObject()
        {
            return Tile;
        }
    }
}
