/*
 * Supplies the measuring, positioning and plumbing the transitions rely on. Translation helpers
 * compute how far the expanded layout or one of its parts must move to rest at the bottom of its
 * container, at the bottom of the screen or at the parent's left edge. Size caches measure once
 * and keep the value until ResetCachedDimensions or a rotation clears them. Replaced item
 * collections and adapters are re-hooked, with each handler removed before it is added so it never
 * doubles up. Messenger messages drive focus, rotation and screen-size handling, and CanTransition
 * guards transitions with the shared animating flag that the completion methods release.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Timers;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Lanrabex.Browser;
using Lanrabex.Browser.Theming;
using Calcium;
using Calcium.UI;
using Calcium.UI.Data;
using Calcium.UI.Services;
using Calcium.Messaging;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Concurrency;
using Calcium.Services;
using Lanrabex.UI.Xaml;
using Lanrabex.UI.Xaml.Data;
using Android.Support.V7.Widget;

namespace Lanrabex.UI.Controls
{
    public partial class ApplicationBar : Android.Widget.FrameLayout
	{
		/// <summary>
		/// Reads the size of the activity's default display. Context must be an Activity, or the
		/// cast throws.
		/// </summary>
		private Android.Graphics.Point GetScreenDimensions()
		{
			Display display = ((Activity)Context).WindowManager.DefaultDisplay;
			var size = new Point();
			display.GetSize(size);

			return size;
		}

		/// <summary>
		/// Places the minimized button at the bottom right in portrait and the bottom left in
		/// landscape. It shifts the button's visible content down by
		/// minimizedToolbarNormalOffsetPixels in every mode except Minimized, where the offset is
		/// 0.
		/// </summary>
		private void SetEllipsisButtonState(ApplicationBarMode currentMode)
		{
			var ellipsisButtonParams = (FrameLayout.LayoutParams)minimizedToolbar.LayoutParameters;

			var gravityFlags = ellipsisButtonParams.Gravity;

            if (orientation.IsPortrait())
			{
				// Left and Right share a gravity bit, so clearing one and then OR-ing in the other
				// leaves that bit set. Any other flags already in the gravity survive.
				gravityFlags = gravityFlags & ~GravityFlags.Left & ~GravityFlags.Bottom;
				gravityFlags = gravityFlags | GravityFlags.Right | GravityFlags.Bottom;
			}
			else
			{
				gravityFlags = gravityFlags & ~GravityFlags.Right & ~GravityFlags.Bottom;
				gravityFlags = gravityFlags | GravityFlags.Left | GravityFlags.Bottom;
			}

            if (currentMode == ApplicationBarMode.Minimized)
            {
                minimizedToolbarVisibleContent.TranslationY = 0;
            }
            else
            {
                minimizedToolbarVisibleContent.TranslationY = minimizedToolbarNormalOffsetPixels;
            }

			// The layout params are written only when the gravity actually changes.
			if (ellipsisButtonParams.Gravity != gravityFlags)
			{
				ellipsisButtonParams.Gravity = gravityFlags;
			}
		}

		/// <summary>
		/// A null argument leaves that dimension as it is. The params are assigned back so the view
		/// requests a new layout.
		/// </summary>
		private void SetSize(View view, int? width, int? height)
		{
			var layoutParams = view.LayoutParameters;

			if (width != null)
			{
				layoutParams.Width = width.Value;
			}
			if (height != null)
			{
				layoutParams.Height = height.Value;
			}

			view.LayoutParameters = layoutParams;
		}

		/// <summary>
		/// In immersive mode the real metrics, which include the system bars, are used; otherwise
		/// the usable-area metrics. windowHeight and windowWidth mirror the result for the
		/// translation helpers.
		/// </summary>
		private void UpdateDisplayMetrics()
		{
			Display display = ((Activity)Context).WindowManager.DefaultDisplay;
			displayMetrics = new DisplayMetrics();

			if (((Activity)Context).Window.IsImmersiveModeOn())
			{
				display.GetRealMetrics(displayMetrics);
			}
			else
			{
				display.GetMetrics(displayMetrics);
			}

			windowHeight = displayMetrics.HeightPixels;
			windowWidth = displayMetrics.WidthPixels;
		}

		/// <summary>
		/// A touch on the backdrop closes the bar, except mid-animation or when the bar is already
		/// fully hidden. Leaving top content mode in landscape happens without animation; every
		/// other case animates.
		/// </summary>
		private void HandleInvisibleBackgroundViewTouch(object sender, View.TouchEventArgs e)
		{
            if (!allHidden && !animating)
            {
                if (state == ApplicationBarState.TopContentMode)
                {
                    if (orientation.IsLandscape())
                    {
                        ContractToNormalState(false);
                    }
                    else
                    {
                        ContractToNormalState(true);
                    }
                }
                else
                {
                    ContractToNormalState(true);
                }
            }
        }

		/// <summary>
		/// Tapping the minimized button expands the bar only when it is fully hidden. The changing
		/// message is published before the expansion starts.
		/// </summary>
		private async void HandleMinimizedToolbarClick(object sender, System.EventArgs e)
		{
			if (allHidden)
			{
				NotifyExpanding();
                await Expand(useAnimation: true).ConfigureAwait(false);
			}
		}
        /// <summary>
        /// The expanded layout's measured height minus the toolbar's Bottom. Example: 900 − 266 =
        /// 634, the TranslationY that moves the layout down until the toolbar meets its lower edge.
        /// </summary>
        private int GetTranslationForToolbarToSitAtBottom(View toolBar)
		{
            View container = expandedLayout;

			int toolbarBottom = toolBar.Bottom;

			int translationDistance = (container.MeasuredHeight - toolbarBottom);
			return translationDistance;
		}
        /// <summary>
        /// TranslationY that leaves only the top content showing at the window's bottom: window
        /// height minus the content's offset from the root minus its height. Example: 1920 − 0 −
        /// 168 = 1752.
        /// </summary>
        private int GetTranslationForTopContentToSitAtBottom()
		{
            int tcTop = GetRelativeTop(topContentLinearLayout);

            int height = windowHeight - tcTop - GetTopContentHeight();
            return height;
		}
        /// <summary>
        /// point[1] is the toolbar's current top on screen, translation included. The result is how
        /// much further down the toolbar must move for its bottom to touch the display's bottom, so
        /// it is relative to where the toolbar is now.
        /// </summary>
        private int GetTranslationForToolbarToSitAtScreenBottom(View toolBar)
        {
            int[] point = new int[2];
            toolBar.GetLocationOnScreen(point);

            int toolbarBottom = point[1];//measures all the way down to above bevel buttons
            
            int translationDistance = displayMetrics.HeightPixels - toolbarBottom - toolBar.Height;
            return translationDistance;
        }

        /// <summary>
        /// Adds up Top offsets while climbing the parent chain, stopping once the parent is the
        /// root view, so the result is relative to the root. Example: Top 20 inside a layout whose
        /// Top is 100 gives 120. Top ignores translations.
        /// </summary>
        private int GetRelativeTop(View myView)
        {
            int top = myView.Top;
            while (myView.Parent != myView.RootView)
            {
                myView = (View)myView.Parent;
                top += myView.Top;
            }

            return top;
        }
        private int GetRelativeTop2(View myView)
        {
            int top = myView.Top;
            while (myView.Parent != myView.RootView)
            {
                myView = (View)myView.Parent;
                top += myView.Top;
            }

            return top;
        }

        /// <summary>
        /// Horizontal distance from the toolbar's on-screen left to the parent's on-screen left.
        /// Example: parent at 0 and toolbar at 600 give −600, which moves the toolbar onto the
        /// parent's left edge when added to a TranslationX. Returns 0 when the parent is not a
        /// View.
        /// </summary>
        private int GetTranslationForToolbarToSitAtLeft(View toolbar)
		{
			var rootViewGroup = Parent as View;

			if (rootViewGroup == null)
			{
				return 0;
			}

			Rect rect = new Rect();
			rootViewGroup.GetGlobalVisibleRect(rect);

			int[] p = new int[2];
			toolbar.GetLocationOnScreen(p);

			int[] rg = new int[2];
			rootViewGroup.GetLocationOnScreen(rg);

			return rg[0] - p[0];
		}

        ApplicationBarState stateChangingTo;

		/// <summary>
		/// Records the target state even while events are off, then publishes the changing message
		/// without awaiting it.
		/// </summary>
		private void SendStateChangingMessage(ApplicationBarState newState)
		{
            stateChangingTo = newState;

			if (raiseEvents)
			{
				Messenger.PublishAsync(new AppBarStateChangingEvent(this, this.state, newState));
			}
		}
		/// <summary>
		/// Reading this has a side effect: a true result claims the animating flag under the lock.
		/// The transition must then end in UponExpanded, UponEnterTopContentMode or the posted step
		/// of UponCollapsedToNormalState, which release the flag; otherwise every later transition
		/// is refused. The unlocked first check skips the lock when a transition is plainly
		/// running.
		/// </summary>
		bool CanTransition
		{
			get
			{
				if (!this.animating)
				{
					lock (animatingLock)
					{
						if (!this.animating)
						{
							this.animating = true;
							return true;
						}
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Animates one axis plus alpha through the view's property animator, and runs endAction
		/// when the animation finishes. Defaults are linear interpolation over 150 ms.
		/// </summary>
		private void TranslateViewWithAnimation(View view, int translateAmount, float alpha, TranslateMode translateMode, Action endAction = null, IInterpolator interpolator = null, int durationMS = 150)
		{
			if (interpolator == null)
			{
				interpolator = new LinearInterpolator();
			}

			if (translateMode == TranslateMode.Y)
			{
				view.Animate()
					.TranslationY(translateAmount)
					.Alpha(alpha)
					.SetDuration(durationMS)
					.SetInterpolator(interpolator)
					.WithEndAction(new Java.Lang.Runnable(() =>
					{
						endAction?.Invoke();
					}));
			}
			else
			{
				view.Animate()
					.TranslationX(translateAmount)
					.Alpha(alpha)
					.SetDuration(durationMS)
					.SetInterpolator(interpolator)
					.WithEndAction(new Java.Lang.Runnable(() =>
					{
						endAction?.Invoke();
					}));
			}
		}

		/// <summary>
		/// Unspecified specs let the view report its natural size, free of any limit from the bar.
		/// </summary>
		private int MeasureHeight(View view)
		{
			int makeMeasureSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
			view.Measure(makeMeasureSpec, makeMeasureSpec);
			return view.MeasuredHeight;
		}

		/// <summary>
		/// AtMost specs cap the result at the given width and height, so the content is measured as
		/// it wraps within that width.
		/// </summary>
		private int MeasureHeight(View view, int widthMax, int heightMax)
		{
			int widthSpec = View.MeasureSpec.MakeMeasureSpec(widthMax, MeasureSpecMode.AtMost);
			int heightSpec = View.MeasureSpec.MakeMeasureSpec(heightMax, MeasureSpecMode.AtMost);

			view.Measure(widthSpec, heightSpec);
			return view.MeasuredHeight;
		}

		private int MeasureWidth(View view)
		{
			int makeMeasureSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
			view.Measure(makeMeasureSpec, makeMeasureSpec);
			return view.MeasuredWidth;
		}

        int heightOfListView;
        int listViewItemCount;

		/// <summary>
		/// Measures once and caches the first positive height together with the adapter's item
		/// count. RefreshLayoutAsync resets the cache to 0.
		/// </summary>
		private int MeasureHeightOfListView(ListView listView)
		{
			if (this.heightOfListView < 1)
			{
                this.heightOfListView = listView.MeasureHeightInPixels();
                this.listViewItemCount = listView.Adapter.Count;
			}

			return this.heightOfListView;
		}

        [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
        public ObservableCollection<ApplicationBarMenuItem> MenuItems
		{
			get { return this.menuItems; }
			set
			{
                // The old collection and adapter are captured before the assignment so that their
                // handlers can be removed.
                var oldValue = menuItems;
                var oldAdapter = GetMenuAdapter();

                // Re-hooking happens only when the notifier reports a successful assignment.
                if (notifier.Set(ref menuItems, value) == AssignmentResult.Success)
                {
                    this.DetachMenuItems(oldValue);
                    this.AttachMenuItems(menuItems);

                    this.DetachMenuAdapter(oldAdapter);
                    var newAdapter = GetMenuAdapter();
                    this.AttachMenuAdapter(newAdapter);
                }
			}
		}

        void DetachMenuItems(ObservableCollection<ApplicationBarMenuItem> items)
        {
            if (items == null)
            {
                return;
            }

            items.CollectionChanged -= this.HandleMenuItemsChanged;
        }

        /// <summary>
        /// Unsubscribing first keeps the handler from being attached twice when a collection is
        /// attached again. The minimized button is refreshed even for a null collection, which
        /// makes the menu non-expandable.
        /// </summary>
        void AttachMenuItems(ObservableCollection<ApplicationBarMenuItem> items)
        {
            if (items != null)
            {
                items.CollectionChanged -= this.HandleMenuItemsChanged;
                items.CollectionChanged += this.HandleMenuItemsChanged;
            }

            this.RefreshMinimizeButtonState();
        }

        bool menuItemsChanged;

		/// <summary>
		/// Any menu change marks the menu height stale, so the next LayoutAndSizeViews measures it
		/// again, and swaps in a fresh grid layout manager. The minimized button is re-evaluated,
		/// because an emptied menu hides it.
		/// </summary>
		void HandleMenuItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			menuItemsChanged = true;
            menuHeightInvalidated = true;
            menuLayoutManager = new GridAutofitLayoutManager(Context, menuColumnWidth);
            menuRecyclerView.SetLayoutManager(menuLayoutManager);

            RefreshMinimizeButtonState();
		}
		
        [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
        public ObservableCollection<ApplicationBarToolbarItem> ToolbarItems
		{
			get { return this.toolbarItems; }
			set
			{
                if (notifier.Set(ref toolbarItems, value) == AssignmentResult.Success)
                {
                    // The handlers follow whatever adapter the toolbar recycler view holds at this
                    // moment.
                    var oldAdapter = this.GetToolbarAdapter();
                    this.DetachToolbarAdapter(oldAdapter);

                    var newAdapter = this.GetToolbarAdapter();
                    this.AttachToolbarAdapter(newAdapter);
                }
            }
		}

        /// <summary>
        /// Null while the recycler view has not been found yet. The explicit cast throws for any
        /// other adapter type.
        /// </summary>
        BindingRecyclerViewAdapter GetToolbarAdapter()
        {
            return (BindingRecyclerViewAdapter)toolbarRecyclerView?.GetAdapter();
        }
        BindingRecyclerViewAdapter GetMenuAdapter()
        {
            return (BindingRecyclerViewAdapter)menuRecyclerView?.GetAdapter();
        }

        void DetachToolbarAdapter(BindingRecyclerViewAdapter adapter)
        {
            if (adapter == null)
            {
                return;
            }

            adapter.ItemClick -= HandleToolbarItemClick;
        }

        /// <summary>
        /// Drag and swipe are switched off. The -=/+= pairs make repeated attaches harmless.
        /// </summary>
        void AttachToolbarAdapter(BindingRecyclerViewAdapter adapter)
        {
            if (adapter == null)
            {
                return;
            }

            adapter.DragOnLongPress = false;
            adapter.SwipeEnabled = false;

            adapter.ItemClick -= HandleToolbarItemClick;
            adapter.ItemClick += HandleToolbarItemClick;

            adapter.ItemLongPress -= HandleToolbarItemLongPress;
            adapter.ItemLongPress += HandleToolbarItemLongPress;
        }

        void DetachMenuAdapter(BindingRecyclerViewAdapter adapter)
        {
            if (adapter == null)
            {
                return;
            }

            adapter.ItemClick -= HandleMenuItemClick;
        }

        void AttachMenuAdapter(BindingRecyclerViewAdapter adapter)
        {
            if (adapter == null)
            {
                return;
            }

            adapter.DragOnLongPress = false;
            adapter.SwipeEnabled = false;

            adapter.ItemClick -= HandleMenuItemClick;
            adapter.ItemClick += HandleMenuItemClick;

            adapter.ItemLongPress -= HandleMenuItemLongPress;
            adapter.ItemLongPress += HandleMenuItemLongPress;
        }

        #region INotifyPropertyChanged
        /// <summary>
        /// Subscriptions live in the notifier, so it must already exist when anyone subscribes;
        /// InitializeView creates it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { notifier.PropertyChanged += value; }
            remove { notifier.PropertyChanged -= value; }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this with no
        /// argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            this.notifier.NotifyChanged(propertyName);
        }
        #endregion

        /// <summary>
        /// When focus lands on the top content layout itself while the menu is showing, the bar
        /// switches to top content mode without animation. The transition task is not awaited.
        /// </summary>
        Task IMessageSubscriber<GotFocusMessage>.ReceiveMessageAsync(GotFocusMessage message)
        {
            if (!disposed && message.Payload == topContentLinearLayout && !menuHidden)
            {
                EnterTopContentMode(false);
            }

            return Task.CompletedTask;
        }

        bool buttonsVisible;
        [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
        public bool ButtonsVisible
        {
            get { return buttonsVisible; }
            set
            {
                if (buttonsVisible != value)
                {
                    buttonsVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Current state, read by every transition to choose its path and written through the State
        /// setter.
        /// </summary>
        ApplicationBarState state;

        void CancelAllAnimations()
        {
        }

        /// <summary>
        /// Extra views go into the top content layout, so they count toward GetTopContentHeight and
        /// every translation derived from it.
        /// </summary>
        public void AddAuxiliaryView(Android.Views.View view)
        {
            topContentLinearLayout.AddView(view);
        }
        /// <summary>
        /// Defers the action onto the UI context, passing pushCount through.
        /// </summary>
        private void BeginInvoke(Action action, uint pushCount = 0)
        {
            UIContext.Instance.PostWithDeferralAsync(action, pushCount);
        }

        [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
        public ApplicationBarState State
        {
            get { return state; }
            // Writes come from UponCollapsedToNormalState, UponExpanded and
            // UponEnterTopContentMode. The value is always stored, but the change is raised only
            // while raiseEvents is true, which keeps the internal steps of RefreshLayoutAsync
            // silent.
            private set
            {
                if (state != value)
                {
                    state = value;

                    if (raiseEvents)
                    {
                        OnPropertyChanged();
                    }
                }
            }
        }

        void StopAnimations()
        {
            // Cancels the portrait expansion and contraction animators and all four mode animators
            // when they are running. Their cancel handlers run the usual completion steps.
            CancelAnimation(expansionPortraitAnimator, contractionPortraitAnimator, modeContractionAnimator1, modeContractionAnimator2, modeContractionAnimator3, modeContractionAnimator4);
        }
        void CancelAnimation(params ValueAnimator[] animators)
        {
            foreach (var animator in animators)
            {
                if (animator != null && animator.IsRunning)
                {
                    animator.Cancel();
                }
            }
        }

        /// <summary>
        /// Rebuilds the bar for a rotation. It does nothing once disposed or when the orientation
        /// is unchanged. Otherwise it swaps the toolbar list's direction, cancels animations,
        /// clears every size cache, rearranges and re-sizes the views, and then lets
        /// PerformDeferredLayout snap the bar into place and show it.
        /// </summary>
        public Task ReceiveMessageAsync(Lanrabex.UI.ScreenOrientationChangedMessage message)
        {
            if (disposed)
            {
                return Task.CompletedTask;
            }

            var orientation = this.Resources.Configuration.Orientation.ToScreenOrientation();

            if (this.orientation == orientation)
            {
                return Task.CompletedTask;
            }

            var desiredOrientation = orientation.IsPortrait() ? LinearLayoutManager.Horizontal : LinearLayoutManager.Vertical;

            toolbarLayoutManager = new LinearLayoutManagerEx(Context, desiredOrientation, false);

            toolbarRecyclerView.SetLayoutManager(toolbarLayoutManager);

            toolbarItemDecoration.Orientation = orientation;

            // Running animations are cancelled before the sizes change under them.
            StopAnimations();

            // Zero makes NormalHeight and NormalWidth measure again for the new orientation.
            normalHeight = 0;
            normalWidth = 0;

            this.orientation = orientation;

            ResetCachedDimensions();

            UpdateDisplayMetrics();

            OrderViewsAccordingToOrientation();

            LayoutAndSizeViews();

            desiredOrientation = orientation.IsPortrait() ? LinearLayoutManager.Horizontal : LinearLayoutManager.Vertical;
            toolbarLayoutManager = new LinearLayoutManagerEx(Context, desiredOrientation, false);
            toolbarRecyclerView.SetLayoutManager(toolbarLayoutManager);

            // The bar stays hidden until PerformDeferredLayout finishes its refresh and shows it.
            Visibility = ViewStates.Invisible;

            PerformDeferredLayout();

            return Task.CompletedTask;
        }

        bool expanded;
        [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
        public bool Expanded
        {
            get { return expanded; }
            // Setting this from outside starts the animated transition without awaiting it. It is
            // ignored once disposed.
            set 
            {
                if (disposed)
                {
                    return;
                }

                if (expanded != value)
                {
                    expanded = value;

                    if (expanded)
                    {
                        NotifyExpanding();
                        Expand(true);
                    }
                    else
                    {
                        ContractToNormalState(true);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the field and raises the change without starting a transition. The completion
        /// methods use it so that the bound value follows the bar.
        /// </summary>
        void SetExpanded(bool newValue)
        {
            if (expanded != newValue)
            {
                expanded = newValue;
                OnPropertyChanged("Expanded");
            }
        }

        int toolbarYContractionTranslation;
        /// <summary>
        /// Values below 1 count as not cached, so a zero or negative translation is recomputed on
        /// every call.
        /// </summary>
        int GetToolbarYContraction()
        {
            if (toolbarYContractionTranslation < 1)
            {
                toolbarYContractionTranslation = GetTranslationForToolbarToSitAtBottom(toolbarLinearLayout);
            }

            return toolbarYContractionTranslation;
        }

        int topContentHeight;
        /// <summary>
        /// Same caching rule as GetToolbarYContraction; ResetCachedDimensions sets it back to 0.
        /// </summary>
        int GetTopContentHeight()
        {
            if (topContentHeight < 1)
            {
                topContentHeight = MeasureHeight(topContentLinearLayout);
            }

            return topContentHeight;
        }

        /// <summary>
        /// Clears the size caches. Setting menuListPreferedHeight to −1 makes the next
        /// LayoutAndSizeViews measure the menu again.
        /// </summary>
        void ResetCachedDimensions()
        {
            toolbarYContractionTranslation = 0;
            topContentHeight = 0;
            menuListPreferedHeight = -1;
        }

        /// <summary>
        /// Only refreshes the display metrics; it does not rerun the layout.
        /// </summary>
        public Task ReceiveMessageAsync(Lanrabex.Browser.Views.ScreenDimensionsChangedEvent message)
        {
            UpdateDisplayMetrics();
            return Task.CompletedTask;
        }
    }
}
