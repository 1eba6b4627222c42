/*
 * Hosts a tab pager: once a HubViewModel is assigned, its TabViewModels become fragment pages in
 * viewPager, with tabStrip as the tab header. Page selections, settled scrolls, swipe-outs and
 * flings are forwarded back to the view model. Child views are looked up in OnFinishInflate, so
 * the ViewModel setter, which builds the adapter, depends on inflation having finished first.
 * Every constructor creates the PropertyChangeNotifier that the setter uses to raise
 * PropertyChanged through this view. A whole-view touch handler feeds a gesture detector whose
 * only active callback is fling.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.ComponentModel;
using Calcium.UI.Data;
using Lanrabex.Browser.Controls;
using Resource = global::Lanrabex.Browser.Resource;

namespace Lanrabex.Browser.Views
{
    public class HubView
        : RelativeLayout
        , INotifyPropertyChanged
    {
        /// <summary>
        /// Applies the PageView layout's XML bindings, with this view serving as both the target
        /// and the source.
        /// </summary>
        private readonly XmlBindingApplicator bindingApplicator = new XmlBindingApplicator();

        private ViewPagerEx viewPager;
        private TabStrip tabStrip;
        private TabsAdapter tabsAdapter;

        private GestureDetectorCompat gestureDetector;
        private GestureListener gestureListener;

        /// <summary>
        /// Created in every constructor, before inflation, so the ViewModel setter can always use
        /// it.
        /// </summary>
        private PropertyChangeNotifier notifier;
        private HubViewModel viewModel;

        protected HubView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer) => InitializeMembers();
        public HubView(Context context)
            : base(context) => InitializeMembers();
        public HubView(Context context, IAttributeSet attrs)
            : base(context, attrs) => InitializeMembers();
        public HubView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr) => InitializeMembers();
        public HubView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes) => InitializeMembers();

        /// <summary>
        /// Children exist only once inflation completes, so view lookups and event wiring happen
        /// here rather than in the constructors.
        /// </summary>
        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
            InitializeView();
        }

        private void InitializeMembers()
        {
            notifier = new PropertyChangeNotifier(this);
        }

        private void InitializeView()
        {
            // ViewPager
            viewPager = FindViewById<ViewPagerEx>(Resource.Id.PageViewPager);
            // Keeps up to ten pages on each side of the current one alive, instead of recreating
            // their fragments as the user swipes.
            viewPager.OffscreenPageLimit = 10;
            viewPager.PageSelected += HandlePageSelected;
            viewPager.PageScrolled += HandlePageScrolled;
            viewPager.PageScrollStateChanged += HandlePageScrollStateChanged;
            viewPager.SwipeOut += ViewPagerOnSwipeOut;

            // TabStrip
            tabStrip = FindViewById<TabStrip>(Resource.Id.TabStrip);
            tabStrip.ShouldExpand = true;

            // Touch Gesture
            var context = Dependency.Resolve<Context>();
            gestureListener = new GestureListener(this);
            gestureDetector = new GestureDetectorCompat(context, gestureListener);
            Touch += HandleTouch;

            // Bindings
            bindingApplicator.ApplyBindings(this, this, Resource.Layout.PageView);
        }

        private void ViewPagerOnSwipeOut(object sender, ViewPagerEx.SwipeOutEventArgs e)
        {
            viewModel?.UponSwipeOut(e.SwipeDirection);
        }

        /// <summary>
        /// Reports the tab only once scrolling settles to idle. It reads CurrentItem, so a fling
        /// across pages reports the page it finally landed on.
        /// </summary>
        private void HandlePageScrollStateChanged(object sender, ViewPager.PageScrollStateChangedEventArgs e)
        {
            if (e.State == ViewPager.ScrollStateIdle)
            {
                if (viewModel == null)
                {
                    return;
                }

                var tabIndex = viewPager.CurrentItem;
                viewModel.HandleTabChanged(tabIndex);
            }
        }

        private void HandlePageScrolled(object sender, ViewPager.PageScrolledEventArgs e)
        {
        }

        /// <summary>
        /// Fires as soon as a page is chosen, possibly mid-animation. The position goes through a
        /// separate view-model call from the idle-state report.
        /// </summary>
        private void HandlePageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            if (viewModel == null)
            {
                return;
            }

            var i = e.Position;
            viewModel.HandleCurrentTabChanged(i);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;

            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public HubViewModel ViewModel
        {
            get { return viewModel; }
            set
            {
                // Set returns something other than Success when no assignment took place, so the
                // pager is rebuilt only on a real change.
                if (notifier.Set(ref viewModel, value) != AssignmentResult.Success)
                {
                    return;
                }

                SetupViewPager();
            }
        }

        /// <summary>
        /// Assigning null leaves the existing adapter in place. The cast requires this view to live
        /// in a FragmentActivity, whose support fragment manager hosts the tab fragments.
        /// </summary>
        private void SetupViewPager()
        {
            if (viewModel == null)
            {
                return;
            }

            var sfm = ((FragmentActivity)Context).SupportFragmentManager;
            tabsAdapter = new TabsAdapter(sfm, ViewModel.TabViewModels);

            viewPager.Adapter = tabsAdapter;
            // The strip is linked after the adapter is set, so it can read the pages it shows as
            // tabs.
            tabStrip.SetViewPager(viewPager);

            // HACK: Force the page tile to initialize if it is selected by default.
            HandlePageSelected(this, new ViewPager.PageSelectedEventArgs(0));
        }

        private void HandleTouch(object sender, TouchEventArgs e)
        {
            // Because OnDown returns true, the detector claims the down event, and that lets later
            // move and up events reach it so a fling can be recognised.
            var handled = gestureDetector.OnTouchEvent(e.Event);

            e.Handled = handled;
        }

        /// <summary>
        /// Only OnFling does work; every other callback declines the event.
        /// </summary>
        private class GestureListener : Java.Lang.Object, GestureDetector.IOnGestureListener
        {
            private readonly HubView view;

            public GestureListener(HubView view)
            {
                this.view = view;
            }

            public bool OnDown(MotionEvent e)
            {
                return true;
            }

            public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
            {
                // The fling counts as handled only if a view model exists and accepts it.
                return view.viewModel?.HandleFling(velocityX, velocityY) ?? false;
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
