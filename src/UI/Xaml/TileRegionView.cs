/*
 * Shows a collection of tiles in a RecyclerView grid and switches between a default mode, where
 * tapping a tile runs its command, and a reorder mode, where tiles are dragged. InitializeView
 * sets up the layout manager, item decoration, binding adapter and a one-shot entrance animation,
 * applies XML bindings and subscribes to the messenger. The adapter is built from whatever
 * collection Tiles holds at that moment. Long-press, touch-down and tap callbacks from each
 * TileView go through SetActiveView and RefreshTileStates. Those rewrite every tile's
 * DisplayModes, move the single shared tile-buttons overlay onto the active view and toggle
 * dragging on the adapter; StopReordering undoes all of it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Calcium;
using Calcium.Concurrency;
using Calcium.Logging;
using Calcium.Services;
using Calcium.UI;
using Calcium.UI.Data;
using Calcium.Messaging;
using Lanrabex.Browser;
using Lanrabex.Browser.Launcher.UI.Controls;
using Lanrabex.Browser.MenuModel;
using Lanrabex.UI.Xaml.Data;

namespace Lanrabex.UI.Xaml
{
    public class TileRegionView : LinearLayout, INotifyPropertyChanged, ITileRegionView, IMessageSubscriber<UICultureChangeMessage>, IMessageSubscriber<ScreenOrientationChangedMessage>
    {
        #region Private Fields
        private RecyclerView recyclerView;
        private LinearLayoutManager tilesLayoutManager;
        /// <summary>
        /// True while tiles can be dragged. It is set by HandleTileLongPress and EnterReorderMode
        /// and cleared only by StopReordering; Mode mirrors it for bindings.
        /// </summary>
        private bool inReorderMode;
        private BindingRecyclerViewAdapter adapter;
        /// <summary>
        /// Backing value for Frozen; the freezing itself happens through TileControlService for
        /// GroupName.
        /// </summary>
        private bool frozen = false;
        private ObservableCollection<ITile> tiles;
        private Func<string> titleFunc;
        private TileRegionMode mode;
        /// <summary>
        /// One overlay view shared by all tiles; it is handed to whichever TileView is active and
        /// resized to fit it.
        /// </summary>
        private View tileButtons;
        private ITile activeTile;
        private TileView activeTileView;
        private readonly XmlBindingApplicator bindingApplicator = new XmlBindingApplicator(); 
        /// <summary>
        /// Layout whose binding declarations ApplyBindings reads for this view.
        /// </summary>
        private static readonly int layoutResourceId = Resource.Layout.view_tileControl;
        #endregion

        #region Constructors
        /// <summary>
        /// Used by the Xamarin.Android runtime to wrap an existing Java instance; it does no setup,
        /// so InitializeView is still required.
        /// </summary>
        protected TileRegionView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        { }

        public TileRegionView(Context context) : base(context)
        {
        }

        public TileRegionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TileRegionView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public TileRegionView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {

        }
        #endregion

        #region Protected Methods
        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Must run once the layout is inflated (the RecyclerView is looked up by id) and after
        /// Tiles is assigned.
        /// </summary>
        public void InitializeView(IViewAdapterUtility utility)
        {
            AssertArg.IsNotNull(utility, nameof(utility));

            recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            var itemPadding = Resources.GetDimension(Resource.Dimension.tileControlSmallTileWidth);

            // The layout manager is set before the adapter so the grid can lay out the first batch
            // of items.
            SetRecyclerLayoutManager();

            var itemDecoration = new Lanrabex.UI.Xaml.Controls.TileViewItemDecoration();

            recyclerView.AddItemDecoration(itemDecoration);

            recyclerView.RecyclerEvent += TilesRecyclerViewOnRecyclerEvent;

            adapter = new BindingRecyclerViewAdapter(tiles, utility);
            // Long-press dragging is left off because HandleTileLongPress starts the drag itself
            // after switching to reorder mode.
            adapter.DragOnLongPress = false;

            recyclerView.SetAdapter(adapter);

            // Shared by the pre-draw closure below to scatter each tile's starting offset.
            var random = new Random();

            // hook preDraw to animate list
            EventHandler<ViewTreeObserver.PreDrawEventArgs> preDrawHandler = null;
            preDrawHandler = delegate (object sender, ViewTreeObserver.PreDrawEventArgs args)
            {
                // The handler removes itself first, so the entrance animation plays only on the
                // first pre-draw, not on every frame.
                recyclerView.ViewTreeObserver.PreDraw -= preDrawHandler;

                var offsetX = DipsPixelTranslator.TranslateDipsToPixels(20);
                var offsetY = DipsPixelTranslator.TranslateDipsToPixels(20);

                // Each visible child starts transparent and offset by a random amount within ±20
                // dp on each axis, then springs back. The start delay is i × 50 ms, so the fifth
                // child (i = 4) begins 200 ms after the first.
                for (int i = 0; i < recyclerView.ChildCount; i++)
                {
                    var view = recyclerView.GetChildAt(i);
                    view.Alpha = 0;
                    view.TranslationY = offsetY;
                    view.TranslationX = random.Next(-offsetX, offsetX);
                    view.TranslationY = random.Next(-offsetY, offsetY);
                    view.Animate()
                        .Alpha(1)
                        .TranslationX(0)
                        .TranslationY(0)
                        .SetDuration(300)
                        .SetStartDelay(i * 50)
                        .SetInterpolator(new OvershootInterpolator(4))
                        .Start();
                }
            };
            recyclerView.ViewTreeObserver.PreDraw += preDrawHandler;

            this.bindingApplicator.ApplyBindings(this, this, layoutResourceId);

            // Registers both ReceiveMessageAsync overloads for culture and orientation messages.
            Dependency.Resolve<IMessenger>().Subscribe(this);
        }

        /// <summary>
        /// Creates a fresh manager each time instead of reusing the old one. Called from
        /// InitializeView and, on the UI thread, after an orientation change.
        /// </summary>
        private void SetRecyclerLayoutManager()
        {
            tilesLayoutManager = CreateManager();

            recyclerView.SetLayoutManager(tilesLayoutManager);
        }

        public string GroupName { get; set; }

        /// <summary>
        /// Throws when GroupName is null or whitespace; the Frozen setter passes GroupName through
        /// without this check.
        /// </summary>
        public void HaltTileAnimations()
        {
            if (string.IsNullOrWhiteSpace(GroupName))
                throw new InvalidOperationException("GroupName must be set on TileRegionView to halt tile animations.");

            Lanrabex.UI.Xaml.Controls.TileControlService.FreezeGroup(this.GroupName);
        }

        /// <summary>
        /// Stores the flag, then freezes or unfreezes the tile group named by GroupName.
        /// </summary>
        public bool Frozen
        {
            get { return frozen; }
            set
            {
                frozen = value;
                if (frozen)
                    Lanrabex.UI.Xaml.Controls.TileControlService.FreezeGroup(this.GroupName);
                else
                    Lanrabex.UI.Xaml.Controls.TileControlService.UnfreezeGroup(this.GroupName);
            }
        }

        /// <summary>
        /// Raises PropertyChanged only when a different collection reference is assigned.
        /// </summary>
        public ObservableCollection<ITile> Tiles
        {
            get { return tiles; }
            set
            {
                if (tiles != value)
                {
                    tiles = value;
                    OnPropertyChanged();
                }
            }
        }

        private GridAutofitLayoutManager CreateManager()
        {
            var manager = new GridAutofitLayoutManager(Context,
                TileWidthCalculator.WidthPlusPaddingInPixels);

            // Span adjustment is switched off; the column width comes from TileWidthCalculator.
            manager.AjustSpanEnabled = false;

            return manager;
        }

        /// <summary>
        /// Only matters in reorder mode. When the active tile's holder reports a position different
        /// from its old one, the overlay is resized to that view again.
        /// </summary>
        private void TilesRecyclerViewOnRecyclerEvent(object sender, RecyclerView.RecyclerEventArgs e)
        {
            if (!inReorderMode)
                return;

            var tileView = e?.Holder?.ItemView as TileView;

            if (tileView != null && tileView.IsActiveView && e.Holder.OldPosition != e.Holder.AdapterPosition)
            {
                OverlayTileButtons(tileView);
            }
        }

        /// <summary>
        /// Raises a change for Title too, because Title is computed from this delegate.
        /// </summary>
        public Func<string> TitleFunc
        {
            get { return titleFunc; }
            set
            {
                if (titleFunc != value)
                {
                    titleFunc = value;
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(Title));
                }
            }
        }

        public string Title
        {
            // Evaluated on every read, so a culture change only needs a PropertyChanged for Title;
            // it is empty when the delegate or its result is null.
            get { return titleFunc?.Invoke() ?? string.Empty; }
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #endregion

        #region ITileView Implementation
        /// <summary>
        /// Ignored while already reordering. The flag and Mode are set before RefreshTileStates so
        /// that it takes the reorder branch.
        /// </summary>
        public void HandleTileLongPress(TileView tileView, View.LongClickEventArgs e)
        {
            if (inReorderMode)
                return;

            inReorderMode = true;
            Mode = TileRegionMode.Reordering;
            ActiveTileView = tileView;
            ActiveTile = tileView.Tile;
            adapter.StartDrag(tileView);
            RefreshTileStates(tileView);
        }

        public void HandleTileMouseDown(TileView tileView)
        {
            SetActiveView(tileView);
        }

        /// <summary>
        /// RefreshTileStates runs first. In reorder mode it marks this tile active and sizes the
        /// overlay; outside reorder mode it only resets the tiles.
        /// </summary>
        void SetActiveView(TileView tileView)
        {
            RefreshTileStates(tileView);

            if (inReorderMode)
            {
                ActiveTileView = tileView;
                ActiveTile = tileView.Tile;

                (((BindingRecyclerViewAdapter)recyclerView.GetAdapter())).StartDrag(tileView);
                // Scrolls so the active tile stays visible; IndexOf returns -1 for a tile not in
                // the collection, and that case is skipped.
                var i = tiles.IndexOf(tileView.Tile);
                if (i > -1)
                {
                    tilesLayoutManager.ScrollToPosition(i);
                }

                tileView.RequestFocus();
                tileView.RequestFocusFromTouch();
            }
        }

        /// <summary>
        /// With a null tile only the mode changes; tile display states are not refreshed until some
        /// tile is activated.
        /// </summary>
        public void EnterReorderMode(ITile tile)
        {
            inReorderMode = true;
            Mode = TileRegionMode.Reordering;

            if (tile != null)
            {
                // Prefers the adapter currently attached to the RecyclerView and falls back to the
                // one created in InitializeView.
                var regionAdapter = recyclerView.GetAdapter() as BindingRecyclerViewAdapter;

                if (regionAdapter == null)
                    regionAdapter = this.adapter;

                if (regionAdapter != null)
                {
                    TileView view = null;
                    // The lookup can throw ArgumentOutOfRangeException when the tile's view is
                    // gone. That is logged and breaks into an attached debugger, and the view
                    // stays null, so nothing is activated.
                    try
                    {
                        view = regionAdapter.GetViewWithDataContext(tile) as TileView;
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        Dependency.Resolve<ILog>().Debug("Unable to retrieve TileView for existing tile. Perhaps the view has already been removed.", ex);
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }

                    if (view != null)
                        SetActiveView(view);
                }
            }
        }

        /// <summary>
        /// In reorder mode, every tile except the active one becomes Reorder | Inactive; with a
        /// null activeView, all of them become inactive and drag-on-touch is left as it was.
        /// Outside reorder mode, every tile returns to Default, drag-on-touch is disabled, the
        /// overlay is hidden and the active tile and view are cleared.
        /// </summary>
        private void RefreshTileStates(TileView activeView)
        {
            if (tiles == null)
                return;

            if (inReorderMode)
            {
                var activeTile = activeView?.Tile;

                foreach (var t in tiles)
                {
                    if (t != activeTile)
                        t.DisplayModes = TileDisplayModes.Reorder | TileDisplayModes.Inactive;
                }

                if (activeTile != null)
                {
                    activeTile.DisplayModes = TileDisplayModes.Reorder | TileDisplayModes.Active;
                    OverlayTileButtons(activeView);

                    if (adapter != null)
                        adapter.DragOnMouseDown = true;

                }
            }
            else
            {
                if (adapter != null)
                    adapter.DragOnMouseDown = false;

                foreach (var t in tiles)
                {
                    t.DisplayModes = TileDisplayModes.Default;
                }

                HideTileButtons();

                if (activeTileView != null)
                    activeTileView.IsActiveView = false;

                ActiveTile = null;
                ActiveTileView = null;
            }
        }

        private void HideTileButtons()
        {
            if (tileButtons == null)
                return;

            tileButtons.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Sizes the overlay to the view's current width and height; does nothing if no overlay has
        /// been assigned.
        /// </summary>
        private void OverlayTileButtons(TileView view)
        {
            if (tileButtons == null)
                return;

            var layoutParams = tileButtons.LayoutParameters;
            layoutParams.Width = view.Width;
            layoutParams.Height = view.Height;
            tileButtons.LayoutParameters = layoutParams;
            tileButtons.Visibility = ViewStates.Visible;
        }

        public TileRegionMode Mode
        {
            get { return mode; }
            private set
            {
                if (mode != value)
                {
                    mode = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The flag is cleared before RefreshTileStates so that it takes the reset branch; Mode
        /// changes last.
        /// </summary>
        public void StopReordering()
        {
            inReorderMode = false;
            RefreshTileStates(null);
            Mode = TileRegionMode.Default;
        }

        /// <summary>
        /// The old overlay is removed from this layout and the new one is given square layout
        /// parameters, then hidden until a tile becomes active.
        /// </summary>
        public View TileButtons
        {
            get { return tileButtons; }
            set
            {
                var oldButtons = tileButtons;

                if (tileButtons != value)
                {
                    tileButtons = value;

                    if (oldButtons != null)
                        this.DetachTileButtons(oldButtons);

                    if (tileButtons != null)
                        this.AttachTileButtons(tileButtons);

                    HideTileButtons();

                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Sets square RelativeLayout parameters of the small tile width. It does not add the view
        /// as a child; the active TileView receives it through ActiveTileView.
        /// </summary>
        private void AttachTileButtons(View tileButtonsView)
        {
            var tileWidth = Resources.GetDimensionPixelSize(Resource.Dimension.tileControlSmallTileWidth);
            var layoutParams = new RelativeLayout.LayoutParams(tileWidth, tileWidth);
            tileButtonsView.LayoutParameters = layoutParams;
        }

        private void DetachTileButtons(View buttons)
        {
            RemoveView(buttons);
        }

        public ITile ActiveTile
        {
            get { return activeTile; }
            set
            {
                if (activeTile != value)
                {
                    activeTile = value;
                    OnPropertyChanged();
                }
            }
        }

        public void EnterNormalState()
        {
            StopReordering();
        }

        /// <summary>
        /// Moves the shared overlay by clearing TileButtons on the previous view and assigning it
        /// to the new view, if an overlay exists.
        /// </summary>
        public TileView ActiveTileView
        {
            get { return activeTileView; }
            set
            {
                var oldView = activeTileView;

                if (activeTileView != value)
                {
                    activeTileView = value;

                    if (oldView != null)
                        oldView.TileButtons = null;

                    if (activeTileView != null && tileButtons != null)
                        activeTileView.TileButtons = tileButtons;

                    OnPropertyChanged();
                }
            }
        }
        #endregion ITileView Implementation

        #region Touch and Drag Handlers
        private void HandleTileTouch(object sender, View.TouchEventArgs e)
        {
        }

        private void HandleTileDrag(object sender, View.DragEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Outside reorder mode, TileTap is raised first and any handler can set Cancel to stop the
        /// command. Otherwise the tile's command runs with a null parameter if CanExecute allows
        /// it. In reorder mode a tap only makes the tile active.
        /// </summary>
        public void HandleTileTap(TileView tileView)
        {
            if (!inReorderMode)
            {
                var e = new TileTapEventArgs(tileView);
                OnTileTap(e);
                if (e.Cancel)
                    return;

                var command = tileView?.Tile?.Command;

                if (command != null && command.CanExecute(null))
                {
                    command.Execute(null);
                }
            }
            else
            {
                SetActiveView(tileView);
            }
        }

        public event EventHandler<TileTapEventArgs> TileTap;

        /// <summary>
        /// Cancelable arguments for TileTap that carry the tapped view.
        /// </summary>
        public class TileTapEventArgs : CancelEventArgs
        {
            public TileView TileView { get; private set; }

            public TileTapEventArgs(TileView tileView)
            {
                this.TileView = tileView;
            }
        }

        protected virtual void OnTileTap(TileTapEventArgs e)
        {
            TileTap?.Invoke(this, e);
        }

        public Task ReceiveMessageAsync(UICultureChangeMessage message)
        {
            OnPropertyChanged(nameof(Title));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns at once. The rebuild waits 10 ms on a background task and is then posted to the
        /// synchronization context, so the layout manager is replaced on the UI thread.
        /// </summary>
        public Task ReceiveMessageAsync(ScreenOrientationChangedMessage message)
        {
            Task.Run(async () =>
            {
                await Task.Delay(10);
                BeginInvoke(() =>
                {
                    SetRecyclerLayoutManager();
                });
            });

            return Task.CompletedTask;
        }

        /// <summary>
        /// Posts the action to the synchronization context resolved from Dependency without waiting
        /// for it to run.
        /// </summary>
        private void BeginInvoke(System.Action action)
        {
            Dependency.Resolve<ISynchronizationContext>().Post(action);
        }

        /// <summary>
        /// Values exposed through Mode: Reordering while inReorderMode is true, Default otherwise.
        /// </summary>
        [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
        public enum TileRegionMode
        {
            Default,
            Reordering
        }
    }
}
