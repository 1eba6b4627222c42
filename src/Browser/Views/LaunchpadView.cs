/*
 * Shows the launchpad's tile board. Depending on the static industrial flag, it builds exactly one
 * tile region, either page tiles or remote application tiles, and keeps it in sync with a
 * LaunchpadViewModel resolved from the dependency container. Setup runs in stages: OnFinishInflate
 * finds views and inflates the region hidden, InitalizeAfterBootstrapper wires taps, bindings,
 * background and the messenger subscription, and the view model's Active change calls
 * EnsurePopulated to give the region its tiles and show it. Reorder mode and frozen state are
 * mirrored between view model and region through their PropertyChanged events. Messages start tile
 * reordering, tear bindings down on unload and switch the background with the theme.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.UI.Data;
using Calcium.UI.Elements;
using Lanrabex.Browser.MenuModel;
using Lanrabex.Browser.Theming;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using Lanrabex.UI.Xaml.Data;
using Lanrabex.UI.Xaml.Controls;
using Resource = global::Lanrabex.Browser.Resource;

namespace Lanrabex.Browser.Views
{
    public class LaunchpadView
        : FrameLayout
        , IMessageSubscriber<ActivateTileRequest>
        , IMessageSubscriber<ApplicationLifeCycleMessage>
        , IMessageSubscriber<ThemePropertyChangedMessage>
    {
        private const int resourceLayoutId = Resource.Layout.LaunchpadView;
        private const int pageTileButtonsLayoutId = Resource.Layout.PageTileButtons;
        private const int remoteApplicationTileButtonsLayoutId = Resource.Layout.RemoteApplicationTileButtons;

        /// <summary>
        /// Read once per process. It chooses which of the two regions this view builds, and every
        /// region-specific branch below tests it.
        /// </summary>
        private static readonly bool industrial = DeploymentConfiguration.Industrial;

        private LinearLayout tileRegionsLayout;

        private TileRegionView pageRegionView;
        private TileRegionView remoteApplicationsRegionView;

        private LaunchpadViewModel viewModel;

        private ImageView backgroundImageView;
        private ApplicationBar applicationBar;

        private GestureDetectorCompat gestureDetector;
        private GestureListener gestureListener;

        private View pageTileButtons;
        private View remoteApplicationTileButtons;

        private readonly XmlBindingApplicator xmlBindingApplicator = new XmlBindingApplicator();
        /// <summary>
        /// Set the first time EnsurePopulated runs, so tiles are attached only once.
        /// </summary>
        private bool populated;

        /// <summary>
        /// Unbind delegates for bindings applied in code; they are run and cleared when the
        /// application is about to unload.
        /// </summary>
        private readonly List<Action> unbindActions = new List<Action>();
        /// <summary>
        /// Holds the single region built in OnFinishInflate, so SetVisibility and the unload
        /// cleanup reach it without testing the industrial flag.
        /// </summary>
        private readonly List<TileRegionView> tileRegionViews = new List<TileRegionView>();

        protected LaunchpadView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public LaunchpadView(Context context)
            : base(context)
        {
        }

        public LaunchpadView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public LaunchpadView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public LaunchpadView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes) { }

        internal ApplicationBar ApplicationBar => applicationBar;

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();

            tileRegionsLayout = FindViewById<LinearLayout>(Resource.Id.TileRegions);

            // The view model comes from the dependency container rather than from a setter. This
            // view hands it the application bar and the region view it works with.
            viewModel = Dependency.Resolve<LaunchpadViewModel>();

            applicationBar = FindViewById<ApplicationBar>(Resource.Id.ApplicationBar);
            viewModel.ApplicationBar = applicationBar;

            backgroundImageView = FindViewById<ImageView>(Resource.Id.BackgroundImage);
            backgroundImageView.SetLayerType(LayerType.Hardware, null);

            viewModel.PropertyChanged += HandleViewModelPropertyChanged;

            // Freeze Tiles
            TileControlService.FreezeGroup(viewModel.PagesTileRegion.RegionId);

            if (!industrial)
            {
                // Page Tiles
                var layout = (ViewGroup)Inflate(Context, Resource.Layout.TileRegion, tileRegionsLayout);
                pageRegionView = (TileRegionView)layout.GetChildAt(0);
                // Stays invisible until EnsurePopulated has attached the tiles.
                pageRegionView.Visibility = ViewStates.Invisible;
                pageRegionView.GroupName = viewModel.PagesTileRegion.RegionId;
                pageRegionView.Frozen = viewModel.PageTilesFrozen;
                // Registers the region view with the view model under its region id.
                viewModel[TileRegionId.Pages] = pageRegionView;

                // Inflated with no parent, then handed to the region as its tile buttons.
                pageTileButtons = Inflate(Context, pageTileButtonsLayoutId, null);
                pageRegionView.TileButtons = pageTileButtons;

                tileRegionViews.Add(pageRegionView);
            }
            else
            {
                // Remote Application Tiles
                var layout = (ViewGroup)Inflate(Context, Resource.Layout.TileRegion, tileRegionsLayout);
                remoteApplicationsRegionView = (TileRegionView)layout.GetChildAt(0);
                remoteApplicationsRegionView.Visibility = ViewStates.Invisible;
                remoteApplicationsRegionView.GroupName = viewModel.RemoteApplicationsRegion.RegionId;
                remoteApplicationsRegionView.Frozen = viewModel.RemoteApplicationTilesFrozen;
                viewModel[TileRegionId.RemoteApplications] = remoteApplicationsRegionView;

                remoteApplicationTileButtons = Inflate(Context, remoteApplicationTileButtonsLayoutId, null);
                remoteApplicationsRegionView.TileButtons = remoteApplicationTileButtons;

                tileRegionViews.Add(remoteApplicationsRegionView);
            }

            Touch += HandleTouch;

            var context = Dependency.Resolve<Context>();
            gestureListener = new GestureListener(this);
            gestureDetector = new GestureDetectorCompat(context, gestureListener);
        }

        /// <summary>
        /// Second setup stage. It needs the region and button views that OnFinishInflate created,
        /// so it must run after inflation. Subscribing to the messenger comes last, so messages are
        /// handled only after taps, bindings and the background are in place.
        /// </summary>
        internal void InitalizeAfterBootstrapper()
        {
            if (!industrial)
            {
                pageRegionView.TitleFunc = () => string.Empty;
                pageRegionView.TileTap += HandlePageRegionViewTileTap;
                // The button layout's XML bindings use the view model as their source, the same as
                // the launchpad's own layout below.
                xmlBindingApplicator.ApplyBindings(pageTileButtons, viewModel, pageTileButtonsLayoutId);
            }
            else
            {
                remoteApplicationsRegionView.TitleFunc = () => string.Empty;
                remoteApplicationsRegionView.TileTap += HandleRemoteApplicationsRegionViewTileTap;
                xmlBindingApplicator.ApplyBindings(remoteApplicationTileButtons, viewModel, remoteApplicationTileButtonsLayoutId);
            }

            xmlBindingApplicator.ApplyBindings(this, viewModel, resourceLayoutId);
            applicationBar.ApplyBindings();

            if (!industrial)
            {
                // A one-time binding copies the view model's ActivePageTile into the region's
                // ActiveTile once. The returned unbinder is kept for unload.
                var activePageTileBinding = new BindingExpression
                {
                    Source = "ActivePageTile",
                    Mode = BindingMode.OneTime,
                    Target = "ActiveTile"
                };
                var activePageTileUnbinder = new BindingApplicator().ApplyBinding(activePageTileBinding, pageRegionView, viewModel);
                unbindActions.Add(activePageTileUnbinder);
            }
            else
            {
                var activeRemoteApplicationTileBinding = new BindingExpression
                {
                    Source = "ActiveRemoteApplicationTile",
                    Mode = BindingMode.OneTime,
                    Target = "ActiveTile"
                };
                var activeRemoteApplicationTileUnbinder = new BindingApplicator().ApplyBinding(activeRemoteApplicationTileBinding, remoteApplicationsRegionView, viewModel);
                unbindActions.Add(activeRemoteApplicationTileUnbinder);
            }

            // Sets the initial background from the current theme; later changes arrive as
            // ThemePropertyChangedMessage.
            RefreshBackground(AppSettings.Instance.Theme);

            var messenger = Dependency.Resolve<IMessenger>();
            messenger.Subscribe(this);
        }

        /// <summary>
        /// The view model gets the first chance to consume a background touch. Only when it
        /// declines does the event reach the gesture detector, whose listener claims downs and
        /// forwards flings. Touches are ignored entirely while no view model is set.
        /// </summary>
        private void HandleTouch(object sender, TouchEventArgs e)
        {
            if (viewModel == null)
            {
                return;
            }

            var handled = viewModel.HandleBackgroundTouch();

            if (!handled && gestureDetector.OnTouchEvent(e.Event))
            {
                handled = true;
            }

            e.Handled = handled;
        }

        /// <summary>
        /// Called on each activation. The flag is set before the first await, so every later call
        /// returns at once and the tiles are attached and the region initialised only once.
        /// </summary>
        private async void EnsurePopulated()
        {
            if (populated)
            {
                return;
            }
            populated = true;

            if (!industrial)
            {
                var tiles = viewModel.PagesTileRegion.Tiles;

                pageRegionView.Tiles = tiles;
                // Removing before adding keeps the handler attached at most once on this
                // collection.
                tiles.CollectionChanged -= TilesOnCollectionChanged;
                tiles.CollectionChanged += TilesOnCollectionChanged;

                pageRegionView.PropertyChanged += HandlePageRegionViewPropertyChanged;

                var utility = new PageRegionUtility(this);
                pageRegionView.InitializeView(utility);

                // Yielding lets the current pass finish before the region, which was inflated
                // invisible, is shown.
                await Task.Yield();
                pageRegionView.Visibility = ViewStates.Visible;
            }
            else
            {
                var tiles = viewModel.RemoteApplicationsRegion.Tiles;

                remoteApplicationsRegionView.Tiles = tiles;
                tiles.CollectionChanged -= TilesOnCollectionChanged;
                tiles.CollectionChanged += TilesOnCollectionChanged;

                remoteApplicationsRegionView.PropertyChanged += HandleRemoteApplicationsViewPropertyChanged;

                var utility = new RemoteApplicationsRegionUtility(this);
                remoteApplicationsRegionView.InitializeView(utility);

                await Task.Yield();
                remoteApplicationsRegionView.Visibility = ViewStates.Visible;
            }
        }

        private void TilesOnCollectionChanged(
            object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// The view model decides what a tap does; a true result is passed back to the region
        /// through Cancel. A tap without a tile view passes null.
        /// </summary>
        private void HandlePageRegionViewTileTap(object sender, TileRegionView.TileTapEventArgs e)
        {
            if (viewModel.OnPageRegionViewTileTap(e.TileView?.Tile))
            {
                e.Cancel = true;
            }
        }

        private void HandleRemoteApplicationsRegionViewTileTap(object sender, TileRegionView.TileTapEventArgs e)
        {
            if (viewModel.OnRemoteApplicationRegionViewTileTap(e.TileView?.Tile))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Copies the region's Mode into the view model as a boolean. Together with the
        /// InReorderMode case in HandleViewModelPropertyChanged, this lets reordering state flow
        /// both ways.
        /// </summary>
        private void HandlePageRegionViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (viewModel == null)
            {
                return;
            }

            if (e.PropertyName == nameof(TileRegionView.Mode))
            {
                viewModel.InReorderMode = pageRegionView.Mode == TileRegionView.TileRegionMode.Reordering;
            }
        }

        private void HandleRemoteApplicationsViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (viewModel == null)
            {
                return;
            }

            if (e.PropertyName == nameof(TileRegionView.Mode))
            {
                viewModel.InReorderMode = remoteApplicationsRegionView.Mode == TileRegionView.TileRegionMode.Reordering;
            }
        }

        /// <summary>
        /// Keeps the region in step with view-model changes: reorder mode, activation and frozen
        /// state. Cases for properties this view does not act on simply break.
        /// </summary>
        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (viewModel == null)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case nameof(LaunchpadViewModel.InReorderMode):
                {
                    // Only the branch for the region that exists in this mode can apply, since the
                    // other region field stays null. When the view model leaves reorder mode while
                    // the region is still reordering, the region is told to stop.
                    if ((!industrial && pageRegionView != null) && (!viewModel.InReorderMode && pageRegionView.Mode == TileRegionView.TileRegionMode.Reordering))
                    {
                        pageRegionView.StopReordering();
                    }
                    else if ((industrial && remoteApplicationsRegionView != null) && (!viewModel.InReorderMode && remoteApplicationsRegionView.Mode == TileRegionView.TileRegionMode.Reordering))
                    {
                        remoteApplicationsRegionView.StopReordering();
                    }
                    break;
                }
                case nameof(LaunchpadViewModel.Active):
                {
                    // Only a change to true acts. On a later activation the already populated
                    // region is made visible again; on the first, EnsurePopulated shows it after
                    // attaching the tiles.
                    if (viewModel.Active)
                    {
                        if (populated)
                        {
                            SetVisibility(ViewStates.Visible);
                        }

                        Invalidate();
                        EnsurePopulated();
                    }
                    break;
                }
                case nameof(LaunchpadViewModel.IncrementalLoadReady):
                {
                    break;
                }
                case nameof(LaunchpadViewModel.PageTilesFrozen):
                {
                    if (pageRegionView != null)
                    {
                        pageRegionView.Frozen = viewModel.PageTilesFrozen;
                    }
                    break;
                }
                case nameof(LaunchpadViewModel.GameTilesFrozen):
                {
                    break;
                }
                case nameof(LaunchpadViewModel.RemoteApplicationTilesFrozen):
                {
                    if (remoteApplicationsRegionView != null)
                    {
                        remoteApplicationsRegionView.Frozen = viewModel.RemoteApplicationTilesFrozen;
                    }
                    break;
                }
                case nameof(LaunchpadViewModel.SponsorTilesFrozen):
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Detaches from the view model so its later property changes no longer reach this view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (viewModel != null)
            {
                viewModel.PropertyChanged -= HandleViewModelPropertyChanged;
            }

            base.Dispose(disposing);
        }

        private void SetVisibility(ViewStates viewStates)
        {
            foreach (var rv in tileRegionViews)
            {
                rv.Visibility = viewStates;
            }
        }

        #region Message Handling

        /// <summary>
        /// Acts only on requests sent by this view's own view model, and routes the tile to the
        /// region named by TileRegionId. The null-conditional calls skip the region not built in
        /// this mode.
        /// </summary>
        Task IMessageSubscriber<ActivateTileRequest>.ReceiveMessageAsync(ActivateTileRequest message)
        {
            if (message.Sender == viewModel)
            {
                if (message.TileRegionId == TileRegionId.Pages)
                {
                    pageRegionView?.EnterReorderMode(message.Tile);
                }
                else if (message.TileRegionId == TileRegionId.RemoteApplications)
                {
                    remoteApplicationsRegionView?.EnterReorderMode(message.Tile);
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// On WillBeUnloaded, undoes what InitalizeAfterBootstrapper and EnsurePopulated set up. It
        /// removes the XML bindings, runs each stored unbinder and empties the list so none runs
        /// twice, then clears each region's tiles.
        /// </summary>
        Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
        {
            if (message.State == ApplicationLifeCycleState.WillBeUnloaded)
            {
                xmlBindingApplicator.RemoveBindings();

                foreach (var unbind in unbindActions)
                {
                    unbind();
                }
                unbindActions.Clear();

                foreach (var rv in tileRegionViews)
                {
                    rv.Tiles = null;
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Only a ThemeType change alters the background.
        /// </summary>
        Task IMessageSubscriber<ThemePropertyChangedMessage>.ReceiveMessageAsync(ThemePropertyChangedMessage message)
        {
            if (message.Payload == nameof(Theme.ThemeType))
            {
                RefreshBackground(message.Theme);
            }

            return Task.CompletedTask;
        }

        private void RefreshBackground(Theme theme)
        {
            // Any theme type other than Light gets black.
            if (theme.ThemeType == ThemeType.Light)
            {
                SetBackgroundColor(Color.White);
            }
            else
            {
                SetBackgroundColor(Color.Black);
            }
        }

        /// <summary>
        /// Supplies the adapter rules for the page region. The adapter shows one item more than
        /// there are tiles: tile positions come first, and the final position is the new-tile
        /// button, whose context is the view model. For example, with 3 tiles GetItemCount(3) gives
        /// 4. Positions 0 to 2 are view type 1 and draggable, and position 3 is view type 2, not
        /// draggable, with the view model as data context.
        /// </summary>
        private class PageRegionUtility : IViewAdapterUtility
        {
            private readonly LaunchpadView launchpadView;

            internal PageRegionUtility(LaunchpadView launchpadView)
            {
                this.launchpadView = launchpadView;
            }

            public int GetViewType(object listItem, int position)
            {
                if (position < GetCount())
                {
                    return 1;
                }

                return 2;
            }

            public bool AllowDrag(object dataContext, int position)
            {
                if (position < GetCount())
                {
                    return true;
                }

                return false;
            }

            private int GetCount()
            {
                // Read live from the view model on each call, so the counts follow tile additions
                // and removals.
                return launchpadView.viewModel.PagesTileRegion.Tiles.Count;
            }

            /// <summary>
            /// Serves only the extra trailing position. Tile positions must take their data from
            /// the tile list, and asking for one throws.
            /// </summary>
            public object GetDataContext(int position)
            {
                if (position < GetCount())
                {
                    throw new InvalidOperationException("Should be using the list of tiles.");
                }

                return launchpadView.viewModel;
            }

            /// <summary>
            /// Anything that is not an ITile, such as the view model at the trailing position, gets
            /// the new-tile layout.
            /// </summary>
            public int GetItemViewLayoutId(object dataContext, int position)
            {
                var tile = dataContext as ITile;
                if (tile != null)
                {
                    return Resource.Layout.TileBoardTile;
                }

                // Assume it is a "Create New Tile"
                return Resource.Layout.TileBoardNewTile;
            }

            public int GetItemCount(int listSize)
            {
                return listSize + 1;
            }

            /// <summary>
            /// Only the new-tile button needs extra bindings. Its Command follows the view model's
            /// NewTileCommand, and its Visibility follows Admin through a
            /// BooleanToVisibilityConverter with the given parameter. The command parameter marks
            /// the new tile as belonging to the pages region.
            /// </summary>
            public void UponBind(View view, object dataContext, int position)
            {
                var newTileButton = view as NewTileButton;
                if (newTileButton == null)
                {
                    return;
                }

                var bindingApplicator = new BindingApplicator();

                var commandBinding = new BindingExpression
                {
                    Target = "Command",
                    Source = "NewTileCommand",
                    Mode = BindingMode.OneWay
                };

                bindingApplicator.ApplyBinding(commandBinding, view, dataContext);

                var visibilityBinding = new BindingExpression
                {
                    Target = "Visibility",
                    Source = "Admin",
                    ConverterParameter = "Visible,Hidden,Hidden",
                    Mode = BindingMode.TwoWay
                };

                bindingApplicator.ApplyBinding(visibilityBinding, view, dataContext, new BooleanToVisibilityConverter());

                newTileButton.CommandParameter = TileRegionId.Pages;
            }

            /// <summary>
            /// A Tile uses its InstanceId as its id. A null context gets long.MaxValue, and
            /// anything else, such as the view model, falls back to its hash code.
            /// </summary>
            public long GetItemId(object dataContext, int position)
            {
                if (dataContext == null)
                {
                    return long.MaxValue;
                }

                var menuItem = dataContext as Tile;
                if (menuItem != null)
                {
                    return menuItem.InstanceId;
                }

                return dataContext.GetHashCode();
            }
        }

        /// <summary>
        /// Same rules as PageRegionUtility, counted over the remote application tiles; its new-tile
        /// button passes RemoteApplications as the command parameter.
        /// </summary>
        private class RemoteApplicationsRegionUtility : IViewAdapterUtility
        {
            private readonly LaunchpadView launchpadView;

            internal RemoteApplicationsRegionUtility(LaunchpadView launchpadView)
            {
                this.launchpadView = launchpadView;
            }

            public int GetViewType(object listItem, int position)
            {
                if (position < GetCount())
                {
                    return 1;
                }

                return 2;
            }

            public bool AllowDrag(object dataContext, int position)
            {
                if (position < GetCount())
                {
                    return true;
                }

                return false;
            }

            private int GetCount()
            {
                return launchpadView.viewModel.RemoteApplicationsRegion.Tiles.Count;
            }

            public object GetDataContext(int position)
            {
                if (position < GetCount())
                {
                    throw new InvalidOperationException("Should be using the list of tiles.");
                }

                return launchpadView.viewModel;
            }

            public int GetItemViewLayoutId(object dataContext, int position)
            {
                var tile = dataContext as ITile;
                if (tile != null)
                {
                    return Resource.Layout.TileBoardTile;
                }

                // Assume it is a "Create New Tile"
                return Resource.Layout.TileBoardNewTile;
            }

            public int GetItemCount(int listSize)
            {
                return listSize + 1;
            }

            public void UponBind(View view, object dataContext, int position)
            {
                var newTileButton = view as NewTileButton;
                if (newTileButton == null)
                {
                    return;
                }

                var bindingApplicator = new BindingApplicator();

                var commandBinding = new BindingExpression
                {
                    Target = "Command",
                    Source = "NewTileCommand",
                    Mode = BindingMode.OneWay
                };

                bindingApplicator.ApplyBinding(commandBinding, view, dataContext);

                var visibilityBinding = new BindingExpression
                {
                    Target = "Visibility",
                    Source = "Admin",
                    ConverterParameter = "Visible,Hidden,Hidden",
                    Mode = BindingMode.TwoWay
                };

                bindingApplicator.ApplyBinding(visibilityBinding, view, dataContext, new BooleanToVisibilityConverter());

                newTileButton.CommandParameter = TileRegionId.RemoteApplications;
            }

            public long GetItemId(object dataContext, int position)
            {
                if (dataContext == null)
                {
                    return long.MaxValue;
                }

                var menuItem = dataContext as Tile;
                if (menuItem != null)
                {
                    return menuItem.InstanceId;
                }

                return dataContext.GetHashCode();
            }
        }

        #endregion

        /// <summary>
        /// Only OnFling does work. OnDown returns true so the detector keeps receiving the gesture,
        /// and the other callbacks decline it.
        /// </summary>
        private class GestureListener : Java.Lang.Object, GestureDetector.IOnGestureListener
        {
            private readonly LaunchpadView launchpadView;

            public GestureListener(LaunchpadView launchpadView)
            {
                this.launchpadView = launchpadView;
            }

            public bool OnDown(MotionEvent e)
            {
                return true;
            }

            public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
            {
                // Reached only through HandleTouch, which returns early while viewModel is null,
                // so no null check is made here.
                return launchpadView.viewModel.HandleFling(velocityX, velocityY);
            }

            public void OnLongPress(MotionEvent e)
            {
            }

            public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
            {
                return false;
            }

            public void OnShowPress(MotionEvent e)
            {
            }

            public bool OnSingleTapUp(MotionEvent e)
            {
                return false;
            }
        }
    }
}
