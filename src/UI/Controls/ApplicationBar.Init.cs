/*
 * Builds the bar's view tree and wires its behaviour. After inflation, OnFinishInflate runs
 * InitializeView, which reads dimension resources, inflates the layout into this frame, finds the
 * child views, sets up the menu grid and toolbar list, hooks touch and click handlers and leaves
 * the bar Invisible. ApplyBindings runs after that: it applies XML bindings, hooks click handlers
 * onto the adapters the bindings left on the two recycler views, and subscribes to the messenger.
 * RefreshLayoutAsync and PerformDeferredLayout re-size the views, then snap the bar open and
 * closed without animation so translations match the new sizes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Timers;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Lanrabex.Browser;
using Lanrabex.UI.Xaml;
using Lanrabex.UI.Xaml.Data;
using Calcium;
using Calcium.UI;
using Calcium.UI.Data;
using Calcium.UI.Services;
using Calcium.Messaging;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Concurrency;
using Calcium.Services;
using Lanrabex.Browser.Theming;

namespace Lanrabex.UI.Controls
{
    public partial class ApplicationBar : Android.Widget.FrameLayout, IApplicationBar, INotifyPropertyChanged, IMessageSubscriber<GotFocusMessage>, IMessageSubscriber<Lanrabex.UI.ScreenOrientationChangedMessage>, IMessageSubscriber<ThemePropertyChangedMessage>, IMessageSubscriber<Lanrabex.Browser.Views.ScreenDimensionsChangedEvent>
    {
        /// <summary>
        /// The Xamarin.Android runtime calls this to wrap an existing Java instance.
        /// </summary>
        protected ApplicationBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }
        /// <summary>
        /// None of the constructors build views. Inflation from XML reaches OnFinishInflate, which
        /// calls InitializeView.
        /// </summary>
        public ApplicationBar(Context context) : base(context)
        {

        }
        public ApplicationBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }
        public ApplicationBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {

        }
        public ApplicationBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {

        }

        /// <summary>
        /// Runs once the XML children exist. Sizes are read from resources before the layout is
        /// inflated, and the views are looked up after it. The bar ends Invisible until a later
        /// refresh shows it.
        /// </summary>
        private void InitializeView()
        {
            // The metrics are needed below for the landscape toolbar length and for the item
            // decoration's width and height.
            UpdateDisplayMetrics();

            orientation = this.Resources.Configuration.Orientation.ToScreenOrientation();

            portraitNormalHeightPixels = Resources.GetDimension(Resource.Dimension.ApplicationBarHeight);
            minimizedToolbarVisibleContentHeightPixels = Resources.GetDimension(Resource.Dimension.ApplicationBarMinimizedHeight);
            // Gap between the full bar height and the minimized button's visible strip.
            // SetEllipsisButtonState uses it as the button content's TranslationY in every mode
            // except Minimized.
            minimizedToolbarNormalOffsetPixels = portraitNormalHeightPixels - minimizedToolbarVisibleContentHeightPixels;

            toolbarWidthPixelsLandscape = Resources.GetDimension(Resource.Dimension.ApplicationBarHeight);
            toolbarLandscapeTopPadding = Calcium.UI.DipsPixelTranslator.TranslateDipsToPixels(12);

            toolbarMaxHeightPixelsPortrait = Resources.GetDimension(Resource.Dimension.ApplicationBarHeight);
            // Rounded up so the later int cast in LayoutAndSizeViews keeps the larger size: 140.5
            // becomes 141 rather than 140.
            toolbarMaxHeightPixelsPortrait = (float)Math.Ceiling(toolbarMaxHeightPixelsPortrait);

            menuWidthPixelsLandscape = Resources.GetDimension(Resource.Dimension.ApplicationBarLandscapeMenuWidth);

            toolbarItemSize = Resources.GetDimension(Resource.Dimension.ToolbarItemHeight);

            // Short side of the display minus 25 dp: the height in landscape, the width in
            // portrait. Example: a 1080 px short side at density 3 gives 1080 − 75 = 1005 px.
            // LayoutAndSizeViews uses this as the landscape toolbar list height.
            landscapeHeightWithStatusbar = (orientation.IsLandscape() ? displayMetrics.HeightPixels : displayMetrics.WidthPixels) - DipsPixelTranslator.TranslateDipsToPixels(25);

            // menuMinimumHeight is static and shared by all instances, but this flag belongs to
            // the instance, so each new bar assigns the static once.
            if (!staticValuesInitialized)
            {
                menuMinimumHeight = Resources.GetDimension(Resource.Dimension.ToolbarItemHeight);

                staticValuesInitialized = true;
            }

            // Captured before any animation so that UseSoftwareLayer can restore it after
            // UseHardwareLayer.
            defaultLayerType = LayerType;

            // Must exist before PropertyChanged is subscribed below, because the event's accessors
            // forward to the notifier.
            notifier = new PropertyChangeNotifier(this, false);

            // Inflates with this frame as the parent, so the FindViewById calls below search this
            // bar's own children.
            Inflate(Context, layoutResourceId, this);

            toolBarHeight = Context.Resources.GetDimension(Resource.Dimension.ApplicationBarHeight);
            rootFrameLayout = this;
            minimizedToolbar = FindViewById<RelativeLayout>(Resource.Id.ApplicationBar_MinimizedToolbar);
            minimizedToolbar.Click += HandleMinimizedToolbarClick;
            minimizedToolbarVisibleContent = FindViewById<LinearLayout>(Resource.Id.ApplicationBar_MinimizedContent);
            // Looked up by the same id as minimizedToolbarVisibleContent, so both fields hold one
            // view.
            ellipsisView = FindViewById<View>(Resource.Id.ApplicationBar_MinimizedContent);
            expandButtonTextView = ellipsisView.FindViewById<TextView>(Resource.Id.ApplicationBar_ExpandButton);
            
            menuRecyclerView = FindViewById<RecyclerView>(Resource.Id.ApplicationBar_ExpandedView_MenuRecyclerView);

            menuRecyclerView.ChildViewAdded += HandleMenuChildAdded;
            menuRecyclerView.ChildViewRemoved += HandleMenuChildRemoved;

            // The menu grid is built with the 88 dp menuColumnWidth. HandleMenuItemsChanged
            // replaces this manager whenever the items change.
            menuLayoutManager = new GridAutofitLayoutManager(Context, menuColumnWidth);
            menuRecyclerView.SetLayoutManager(menuLayoutManager);

            // Portrait lays toolbar items out in a row and landscape in a column. The orientation
            // message handler rebuilds the manager by the same rule.
            var desiredOrientation = orientation.IsPortrait() ? LinearLayoutManager.Horizontal : LinearLayoutManager.Vertical;

            toolbarRecyclerView = FindViewById<RecyclerView>(Resource.Id.ApplicationBar_ToolbarItemsListView);
            toolbarLayoutManager = new LinearLayoutManagerEx(Context, desiredOrientation, false);

            var itemPaddingSize = Resources.GetDimension(Resource.Dimension.toolbarItemPadding);

            var windowWidth = displayMetrics.WidthPixels;
            var windowHeight = displayMetrics.HeightPixels;

            // The decoration gets the item size and the window's width and height. Only its
            // Orientation changes on rotation.
            toolbarItemDecoration = new DistributedItemDecoration((int)toolbarItemSize)
            {
                HorizontalWidth = windowWidth,
                VerticalHeight = windowHeight,
                Orientation = orientation
            };

            toolbarRecyclerView.AddItemDecoration(toolbarItemDecoration);
            toolbarRecyclerView.SetLayoutManager(toolbarLayoutManager);
            
            toolbarLinearLayout = FindViewById<LinearLayout>(Resource.Id.ApplicationBar_ExpandedView_ToolbarItemsLayout);
            expandedLayout = FindViewById<View>(Resource.Id.ApplicationBar_ExpandedView);
            
            invisibleBackgroundView = FindViewById<View>(Resource.Id.ApplicationBar_InvisibleBackgroundView);
            // The backdrop starts hidden. UponExpanded and EnterTopContentMode show it, so that a
            // touch outside the content closes the bar.
            invisibleBackgroundView.Visibility = ViewStates.Invisible;
            invisibleBackgroundView.Touch += HandleInvisibleBackgroundViewTouch;

            topContentLinearLayout = FindViewById<LinearLayout>(Resource.Id.ApplicationBar_TopContentLayout);

            PropertyChanged += HandlePropertyChanged;

            // The bar stays hidden until a refresh positions it. PerformDeferredLayout sets it
            // Visible after its refresh.
            Visibility = ViewStates.Invisible;

            // GlobalLayout fires on every layout pass, so the handler guards itself to act only
            // once.
            ViewTreeObserver.GlobalLayout += HandleGlobalLayout2;
        }

        /// <summary>
        /// A theme change only recolours the expand button's text.
        /// </summary>
        Task IMessageSubscriber<ThemePropertyChangedMessage>.ReceiveMessageAsync(ThemePropertyChangedMessage message)
        {
            UpdateMinimizedButtonColor();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Uses the accent colour for the expand button text, unless the accent is white, in which
        /// case the app default colour is used.
        /// </summary>
        private void UpdateMinimizedButtonColor()
        {
            var theme = AppSettings.Instance.Theme;

            if (theme.AccentColor == Theme.KnownColors.White)
            {
                expandButtonTextView.SetTextColor(Theme.KnownColors.AppDefaultColor.Color);
            }
            else
            {
                expandButtonTextView.SetTextColor(theme.AccentColor.Color);
            }
        }

        IMessenger Messenger
        {
            // Resolved on first use and then cached, so IMessenger must be resolvable before the
            // first subscribe or publish.
            get { return messenger_UseProperty ?? (messenger_UseProperty = Dependency.Resolve<IMessenger>()); }
        }
        /// <summary>
        /// Must follow InitializeView, because it relies on the recycler views found there.
        /// Bindings decide the adapters, so adapter handlers are attached only after the bindings
        /// are applied, and messenger subscription comes last.
        /// </summary>
        public void ApplyBindings()
        {
            //Probably not needed now that we are initializing on layout, [mostly] in case we are being re-bound outside of all of that:
            ResetCachedDimensions();

            // Binding failures are swallowed so the adapters are still wired. With a debugger
            // attached, execution breaks here for inspection.
            try
            {
                bindingApplicator.ApplyBindings(this, this, layoutResourceId);
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }

            // Adapters are read back from the recycler views after binding, so these calls pick up
            // whatever adapters the bindings set. Null adapters are skipped.
            var toolbarAdapter = this.GetToolbarAdapter();
            this.AttachToolbarAdapter(toolbarAdapter);
            this.AttachMenuItems(this.menuItems);

            var menuAdapter = this.GetMenuAdapter();
            this.AttachMenuAdapter(menuAdapter);
            // Dispose removes this subscription.
            this.Messenger.Subscribe(this);
        }

        /// <summary>
        /// Hides the bar, then posts the refresh from inside two nested BeginInvoke calls, so it
        /// starts only after two rounds of posting to the UI context. The bar becomes visible again
        /// once RefreshLayoutAsync completes. The work runs through SafeExecutor and is not awaited
        /// by the caller.
        /// </summary>
        internal void PerformDeferredLayout()
        {
            this.Visibility = ViewStates.Invisible;

            this.BeginInvoke(() => 
            {
                this.BeginInvoke(() =>
                {
                    SafeExecutor.BeginSafeInvokeAsync(async () =>
                    {
                        await this.RefreshLayoutAsync();
                        this.Visibility = ViewStates.Visible;
                    }).ConfigureAwait(false);
                });
            });
        }

        /// <summary>
        /// Any size change clears the cached toolbar translation, top content height and menu
        /// height.
        /// </summary>
        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            ResetCachedDimensions();
        }

        bool globalLayoutCalled;
        /// <summary>
        /// Acts on the first global layout only. It registers for bootstrapping completion so that
        /// the expand button's colour is refreshed then.
        /// </summary>
        void HandleGlobalLayout2(object sender, EventArgs eventArgs)
        {
            if (globalLayoutCalled)
            {
                return;
            }

            globalLayoutCalled = true;

            BootstrapperCompletionSignaler.Instance.BootstrappingComplete += (a, b) => 
            {
                UpdateMinimizedButtonColor();
            };
        }

        async void HandleGlobalLayout(object sender, EventArgs eventArgs)
        {
            if (globalLayoutCalled)
            {
                return;
            }

            globalLayoutCalled = true;

            rootFrameLayout.Visibility = ViewStates.Invisible;
            
            await RefreshLayoutAsync(hideView: false);

            rootFrameLayout.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Re-measures and re-sizes every part, then on the UI context snaps the bar open and
        /// closed without animation so all translations are recomputed against the new sizes. When
        /// hideView is true the bar is hidden meanwhile and its earlier visibility is restored at
        /// the end. The task completes after the snap, or faults with the exception thrown there.
        /// </summary>
        public Task RefreshLayoutAsync(bool hideView = true)
        {
            ResetCachedDimensions();

            var originalVisibility = rootFrameLayout.Visibility;

            if (hideView)
            {
                rootFrameLayout.Visibility = ViewStates.Invisible;
            }

            // Clears the list height cache used by MeasureHeightOfListView.
            this.heightOfListView = 0;

            UpdateDisplayMetrics();

            //Order-wise:
            OrderViewsAccordingToOrientation();

            // Runs after the relative-layout rules are rewritten, because the sizes it measures
            // and sets depend on that arrangement.
            LayoutAndSizeViews();

            var source = new TaskCompletionSource<object>();

            BeginInvoke(async () =>
            {
                try
                {
                    // A collapsed bar is first expanded without animation and with raiseEvents
                    // off, so neither the State property change nor any state-changing message
                    // goes out for this internal step. raiseEvents stays off through the
                    // contraction below as well.
                    if (state == ApplicationBarState.Minimized || state == ApplicationBarState.MinimizedExpanded)
                    {
                        raiseEvents = false;
                        {
                            await Expand(useAnimation: false);
                        }
                    }

                    // Also runs when the bar was already open, collapsing it to Minimized or
                    // MinimizedExpanded according to mode. If another transition holds the
                    // animating flag, this returns null without moving anything and the task still
                    // completes.
                    await ContractToNormalState(useAnimation: false);
                    raiseEvents = true;

                    if (hideView)
                    {
                        rootFrameLayout.Visibility = originalVisibility;
                    }

                    source.SetResult(null);
                }
                catch (Exception ex)
                {
                    source.SetException(ex);
                }
            });

            return source.Task;
        }

        int normalHeight;
        int normalWidth;

        /// <summary>
        /// Height of the bar at rest. Portrait Maximized reports 0, because the contraction slides
        /// the whole layout away in that mode. Otherwise the toolbar layout's natural height is
        /// measured once and cached until an orientation change sets it back to 0.
        /// </summary>
        public int NormalHeight
        {
            get
            {
                if (orientation.IsPortrait() && mode == ApplicationBarMode.Maximized)
                {
                    return 0;
                }
                if (normalHeight == 0)
                {
                    normalHeight = MeasureHeight(toolbarLinearLayout); ;
                }
                return normalHeight;
            }
        }

        /// <summary>
        /// Width counterpart. Landscape Maximized reports 0. Portrait measures the toolbar layout's
        /// natural width, and landscape uses the ApplicationBarHeight dimension, the same value
        /// InitializeView takes as the landscape toolbar width. The value is cached until rotation.
        /// </summary>
        public int NormalWidth
        {
            get
            {
                var isPortrait = orientation.IsPortrait();

                if (!isPortrait && mode == ApplicationBarMode.Maximized)
                {
                    return 0;
                }
                if (normalWidth == 0)
                {
                    if (isPortrait)
                    {
                        normalWidth = MeasureWidth(toolbarLinearLayout);
                    }
                    else
                    {
                        normalWidth = (int)Resources.GetDimension(Resource.Dimension.ApplicationBarHeight);
                    }
                }
                return normalWidth;
            }
        }

		/// <summary>
		/// Any toolbar tap contracts the bar unless it is already Minimized. The task is not
		/// awaited, and CanTransition turns the call into a no-op during another transition.
		/// </summary>
		void HandleToolbarItemClick(object sender, Lanrabex.UI.Xaml.Data.ItemClickEventArgs e)
		{
			if (state != ApplicationBarState.Minimized)
			{
				ContractToNormalState(true);
			}
		}

		/// <summary>
		/// Menu taps contract the bar after three nested posts to the UI context, so the
		/// contraction starts well after the tap's own handling. Failures are logged, not rethrown.
		/// </summary>
		void HandleMenuItemClick(object sender, Lanrabex.UI.Xaml.Data.ItemClickEventArgs e)
		{
            if (state != ApplicationBarState.Minimized)
			{
                BeginInvoke(() => 
                {
                    BeginInvoke(() => 
                    {
                        BeginInvoke(async () =>
                        {
                            try
                            {
                                await ContractToNormalState(true);
                            }
                            catch (Exception ex)
                            {
                                Dependency.Resolve<Calcium.Logging.ILog>().Error("ContractToNormalState threw exception.", ex);
                            }
                        });
                    });
                });
            }
        }

        /// <summary>
        /// Long presses are not acted on here. They are forwarded through ItemLongPress, tagged
        /// with the region they came from.
        /// </summary>
        void HandleMenuItemLongPress(object sender, ItemClickEventArgs e)
        {
            ItemLongPress?.Invoke(this, new ApplicationBarItemLongPressEventArgs(e, ApplicationBarRegion.Menu));
        }

        void HandleToolbarItemLongPress(object sender, ItemClickEventArgs e)
        {
            ItemLongPress?.Invoke(this, new ApplicationBarItemLongPressEventArgs(e, ApplicationBarRegion.Toolbar));
        }

        public event EventHandler<ApplicationBarItemLongPressEventArgs> ItemLongPress;

        void HandleMenuChildRemoved(object sender, ViewGroup.ChildViewRemovedEventArgs e)
        {
        }

        void HandleMenuChildAdded(object sender, ViewGroup.ChildViewAddedEventArgs childViewAddedEventArgs)
        {
        }

        void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Child views exist only once inflation finishes, so view setup runs here and not in the
        /// constructors.
        /// </summary>
        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();

            InitializeView();
        }

        /// <summary>
        /// Handler for AdapterView clicks. It looks the item up by position in menuItems and clicks
        /// it only when Enabled, then contracts the bar unless it is already fully hidden. A
        /// disabled item neither clicks nor contracts the bar.
        /// </summary>
        void HandleMenuItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            SafeExecutor.ExecuteSafelyAsync(async () =>
            {
                var menuItem = this.menuItems[e.Position];

                if (menuItem.Enabled)
                {
                    menuItem?.PerformClick();
                    if (!allHidden)
                    {
                        await ContractToNormalState(true).ConfigureAwait(false);
                    }
                }
            }).ConfigureAwait(false);
        }
    }
}
