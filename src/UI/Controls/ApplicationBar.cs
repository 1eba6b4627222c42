/*
 * Runs the bar's animated transitions between its states: collapsed (Minimized, or
 * MinimizedExpanded in Maximized mode), TopContentExpanded with everything open, and
 * TopContentMode with only the top content shown. Each transition claims the animating flag
 * through CanTransition. It then moves the expanded layout along Y in portrait or X in landscape,
 * with a property animation or a reused ValueAnimator, and finishes in a completion method that
 * sets State, Expanded and the flags and releases the flag. TaskCompletionSource objects completed
 * by the animator callbacks back the returned tasks. ContractToNewMode applies mode changes, and
 * LayoutAndSizeViews sizes the parts.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Timers;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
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

namespace Lanrabex.UI.Controls
{
    [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public partial class ApplicationBar : Android.Widget.FrameLayout, IApplicationBar, INotifyPropertyChanged, IMessageSubscriber<GotFocusMessage>, IMessageSubscriber<Lanrabex.UI.ScreenOrientationChangedMessage>, IMessageSubscriber<ThemePropertyChangedMessage>, IMessageSubscriber<Lanrabex.Browser.Views.ScreenDimensionsChangedEvent>
	{
        /// <summary>
        /// Axis used by TranslateViewWithAnimation.
        /// </summary>
        enum TranslateMode
        {
            X,
            Y
        }

        ValueAnimator contractionPortraitAnimator;
        ValueAnimator contractionLandscapeAnimator;
        /// <summary>
        /// Completed by the contraction callbacks. The reused animators read this field when they
        /// fire, so they complete the source created by the latest call.
        /// </summary>
        TaskCompletionSource<object> contractCompletionSource;

        ValueAnimator modeContractionAnimator1;
        ValueAnimator modeContractionAnimator2;

        ValueAnimator modeContractionAnimator3;
        ValueAnimator modeContractionAnimator4;

        bool beganTopContentExpansionAnimation;

        ValueAnimator expansionPortraitAnimator;
        ValueAnimator expansionLandscapeAnimator;
        /// <summary>
        /// Same role for expansion. The reused expansion animators complete whatever source this
        /// field holds when they fire.
        /// </summary>
        TaskCompletionSource<object> expansionCompletionSource;
        /// <summary>
        /// Passed to DecelerateInterpolator. A factor above 1 makes the slowdown toward the end
        /// stronger than the default.
        /// </summary>
        const float expansionDecelerateFactor = 1.5f;
        BaseInterpolator expansionInterpolator;

		static readonly int menuHeightAdjustmentHackPixels;
		static float menuMinimumHeight;
		/// <summary>
		/// Set by HandleMenuItemsChanged and cleared once LayoutAndSizeViews has re-measured the
		/// menu.
		/// </summary>
		bool menuHeightInvalidated;

		bool enteringTopContentMode;
		/// <summary>
		/// Landscape widths saved by UponEnterTopContentMode before it stretches the views.
		/// ContractToNormalState restores the first two.
		/// </summary>
		int expandedWidthUponTopContentMode, topContentWidthUponTopContentMode, menuWidthUponTopContentMode;

		public const int PortraitContractionMs = 150;
		public const int PortraitExpansionMs = 225;
        const int landscapeExpansionMs = 202;//Landscape animation is just a slide right.
        const int landscapeContractionMs = 135;

        /// <summary>
        /// While false, State changes and state-changing messages are not announced.
        /// RefreshLayoutAsync turns it off for its internal expand and contraction.
        /// </summary>
        private bool raiseEvents = true;
		int addressBarModeAnimationMS = 150;
        /// <summary>
        /// Guards the animating flag in CanTransition and in the completion methods.
        /// </summary>
        readonly object animatingLock = new object();
        readonly ISynchronizationContext synchronizationContext = Dependency.Resolve<ISynchronizationContext>();
        readonly XmlBindingApplicator bindingApplicator = new XmlBindingApplicator();

        const int layoutResourceId = Resource.Layout.ApplicationBar;
        /// <summary>
        /// True from a successful CanTransition read until a completion method clears it.
        /// </summary>
        bool animating;

        readonly int toolbarLeftPaddingPortrait = Calcium.UI.DipsPixelTranslator.TranslateDipsToPixels(6);
        readonly int menuColumnWidth = Calcium.UI.DipsPixelTranslator.TranslateDipsToPixels(88);
        ObservableCollection<ApplicationBarMenuItem> menuItems = new ObservableCollection<ApplicationBarMenuItem>();
        bool menuExpandable = true;//whether BUTTON should show
        ObservableCollection<ApplicationBarToolbarItem> toolbarItems = new ObservableCollection<ApplicationBarToolbarItem>();

        DisplayMetrics displayMetrics;
        int windowHeight;
        int windowWidth;

        float toolBarHeight;
        [NonSerialized] PropertyChangeNotifier notifier;
        IMessenger messenger_UseProperty;
        ScreenOrientation orientation;

		bool expandButtonVisible = true;
        bool topContentVisible = true;

        RecyclerView menuRecyclerView;
        
        FrameLayout rootFrameLayout;
        RecyclerView toolbarRecyclerView;
        LinearLayout toolbarLinearLayout;
		LinearLayoutManagerEx toolbarLayoutManager;
        RecyclerView.LayoutManager menuLayoutManager;
        View expandedLayout;
        RelativeLayout minimizedToolbar;
        LinearLayout minimizedToolbarVisibleContent;
        View ellipsisView;
        LinearLayout topContentLinearLayout;
        View invisibleBackgroundView;
        TextView expandButtonTextView;

        /// <summary>
        /// True when the menu is not showing, both when collapsed and in top content mode. The
        /// focus handler enters top content mode only while this is false.
        /// </summary>
        bool menuHidden;
        /// <summary>
        /// True only while collapsed. It gates minimized button clicks, backdrop touches and the
        /// contraction after an AdapterView menu click.
        /// </summary>
        bool allHidden;
        bool toolbarVisible;

        LayerType defaultLayerType;

        bool layedOut;

        /// <summary>
        /// Translation that rests the toolbar at the bottom. It is saved on portrait contractions
        /// that do not start in top content mode and reused, when positive, by those that do.
        /// </summary>
        int toolbarBottomTranslationPortrait;//cache

        float portraitNormalHeightPixels;
        float minimizedToolbarVisibleContentHeightPixels;
        float minimizedToolbarNormalOffsetPixels;
        float menuWidthPixelsLandscape;
        float toolbarWidthPixelsLandscape;
        int toolbarLandscapeTopPadding;

        /// <summary>
        /// −1 means not measured; LayoutAndSizeViews measures and caches it.
        /// </summary>
        int menuListPreferedHeight;

        /// <summary>
        /// Same values as Android's MATCH_PARENT and WRAP_CONTENT layout constants.
        /// </summary>
        const int matchParent = -1;
        const int wrapContent = -2;

        float toolbarMaxHeightPixelsPortrait;
        bool staticValuesInitialized;

        DistributedItemDecoration toolbarItemDecoration;

        float toolbarItemSize;
        float landscapeHeightWithStatusbar;
        bool disposed;
        bool needsRefresh;
        int lastHeight;

        static int layoutCount;

        int lastKnownHeight;

        /// <summary>
        /// The flag is set first so that message handlers and setters that check it stop acting.
        /// The messenger subscription is dropped only when disposing is true, not from the
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            disposed = true;
            if (disposing)
            {
                Messenger.Unsubscribe(this);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Collapses the bar to its resting state for the current mode. In portrait it slides the
        /// expanded layout down; in landscape it slides it left. Maximized mode moves it fully away
        /// and fades it, while other modes stop when the toolbar rests at the bottom or at the left
        /// edge. UponCollapsedToNormalState finishes every path.
        /// </summary>
        private async Task<object> ContractToNormalState(bool useAnimation)
        {
            // Returns null at once when another transition holds the flag.
            if (!CanTransition)
            {
                return null;
            }

            modeBeforeAnimation = mode;
            
            // Maximized mode collapses to MinimizedExpanded and the other modes to Minimized.
            // Nothing is announced when the bar is already in that state.
            var newState = mode == ApplicationBarMode.Maximized ? ApplicationBarState.MinimizedExpanded : ApplicationBarState.Minimized;

            if (newState != state)
            {
                SendStateChangingMessage(newState);
            }

            int animationMS = PortraitContractionMs;

            // Top content is hidden first, as Invisible or as Gone when TopContentVisible is
            // false, with alpha 0.
            topContentLinearLayout.Visibility = GetTopContentVisibility(false);
            topContentLinearLayout.Alpha = 0;

            // Leaving top content mode in landscape restores the widths saved on entry and a
            // vertical toolbar list, and zeroes the top content's translations.
            if (state == ApplicationBarState.TopContentMode)
            {
                if (orientation.IsLandscape())
                {
                    SetSize(expandedLayout, expandedWidthUponTopContentMode, null);
                    SetSize(topContentLinearLayout, topContentWidthUponTopContentMode, null);
                    toolbarLayoutManager = new LinearLayoutManagerEx(Context, LinearLayoutManager.Vertical, false);
                    toolbarRecyclerView.SetLayoutManager(toolbarLayoutManager);
                    topContentLinearLayout.TranslationX = 0;
                    topContentLinearLayout.TranslationY = 0;
                }
                // The rest of the method resumes asynchronously after this point.
                await Task.Yield();
            }

            menuHidden = true;
            allHidden = true;
            // The toolbar stays on screen when collapsed, except in Maximized mode, where the
            // whole layout slides away.
            toolbarVisible = mode != ApplicationBarMode.Maximized;

            int menuHeight = menuRecyclerView.Height;
            int toolbarHeight = toolbarLinearLayout.Height;
            int topContentHeight = GetTopContentHeight();
            // Total height of the three parts. Translating the expanded layout by this much moves
            // all of it below its rest position. Example: 168 + 140 + 400 = 708.
            int minimizedToolbarHeight = topContentHeight + toolbarHeight + menuHeight;

            // The backdrop is hidden, so it no longer catches touches once the bar collapses.
            invisibleBackgroundView.Visibility = ViewStates.Invisible;

            contractCompletionSource = new TaskCompletionSource<object>();

            float oldTranslation = expandedLayout.TranslationY;

            // From top content mode the toolbar is made visible and the duration drops to 30 ms.
            // The portrait non-Maximized animated path below sets it back to
            // PortraitContractionMs.
            if (state == ApplicationBarState.TopContentMode)
            {
                toolbarLinearLayout.Visibility = ViewStates.Visible;
                toolbarLinearLayout.Alpha = 1;

                animationMS = 30;
            }

            if (orientation.IsPortrait())
            {
                int toolbarTranslation = GetTranslationForToolbarToSitAtBottom(toolbarLinearLayout);

                // Cached only when the contraction does not start in top content mode, so the
                // cache holds a value measured in the normal layout.
                if (state != ApplicationBarState.TopContentMode)
                {
                    toolbarBottomTranslationPortrait = toolbarTranslation;
                }

                if (useAnimation)
                {
                    if (mode == ApplicationBarMode.Maximized)
                    {
                        // Maximized: the whole layout slides down by the total height and fades
                        // out.
                        expandedLayout.Animate()
                            .TranslationY(minimizedToolbarHeight)
                            .Alpha(0)
                            .SetDuration(animationMS)
                            .SetInterpolator(new AccelerateInterpolator())
                            .WithEndAction(new Java.Lang.Runnable(() => {
                                UponCollapsedToNormalState();
                                contractCompletionSource.SetResult(new object());
                            }))
                            .WithLayer();
                    }
                    else
                    {
                        // The minimized button's visibility is decided up front but at alpha 0;
                        // UponCollapsedToNormalState sets the alpha back to 1.
                        minimizedToolbar.Visibility = menuExpandable ?
                            (expandButtonVisible ? ViewStates.Visible : ViewStates.Invisible)
                            : ViewStates.Invisible;
                        minimizedToolbar.Alpha = 0;

                        // From top content mode the animation starts from the summed height
                        // instead of the current translation, and uses the cached bottom
                        // translation when it is positive.
                        if (state == ApplicationBarState.TopContentMode)
                        {
                            oldTranslation = topContentHeight + toolbarHeight + menuHeight;

                            if (toolbarBottomTranslationPortrait > 0)
                            {
                                toolbarTranslation = toolbarBottomTranslationPortrait;
                            }
                            else
                            {
                                toolbarTranslation = GetTranslationForToolbarToSitAtBottom(toolbarLinearLayout);
                            }
                            animationMS = PortraitContractionMs;
                        }

                        // The animator and its handlers are created once and reused. Later calls
                        // only change the start and end values.
                        if (contractionPortraitAnimator == null)
                        {
                            contractionPortraitAnimator = ValueAnimator.OfFloat(oldTranslation, toolbarTranslation);
                            contractionPortraitAnimator.SetInterpolator(new DecelerateInterpolator());

                            contractionPortraitAnimator.AnimationEnd += (object sender, EventArgs args) =>
                            {
                                UseSoftwareLayer();
                                UponCollapsedToNormalState();
                                contractCompletionSource.TrySetResult(new object());
                            };
                            // Cancel() raises AnimationCancel and then AnimationEnd, so both
                            // handlers run. TrySetResult in the end handler tolerates the result
                            // already set here.
                            contractionPortraitAnimator.AnimationCancel += (object sender, EventArgs args) =>
                            {
                                UponCollapsedToNormalState();
                                contractCompletionSource.SetResult(new object());
                            };
                            contractionPortraitAnimator.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                            {
                                float animatedValue = (float)args.Animation.AnimatedValue;
                                expandedLayout.TranslationY = animatedValue;
                            };
                        }
                        else
                        {
                            contractionPortraitAnimator.SetFloatValues(oldTranslation, toolbarTranslation);
                        }

                        contractionPortraitAnimator.SetDuration(animationMS);

                        // Hardware layers are used while animating and are reset by
                        // UseSoftwareLayer in the end handler.
                        UseHardwareLayer();

                        contractionPortraitAnimator.Start();
                    }
                }
                else
                {
                    // Without animation the translations are set directly. From top content mode
                    // the layout moves by the menu height.
                    if (mode == ApplicationBarMode.Maximized)
                    {
                        expandedLayout.TranslationY = minimizedToolbarHeight;
                    }
                    else
                    {
                        if (state == ApplicationBarState.TopContentMode)
                        {
                            expandedLayout.TranslationY = menuHeight;
                        }
                        else
                        {
                            expandedLayout.TranslationY = toolbarTranslation;
                        }

                        topContentLinearLayout.Alpha = 0;
                        toolbarLinearLayout.Alpha = 1;
                    }

                    // Returns immediately after the completion method; contractCompletionSource is
                    // left unset on this path.
                    UponCollapsedToNormalState();
                    return Task.CompletedTask;
                }
            }
            else
            {
                // menuWidth is the expanded layout's natural width. toolbarTranslation is the
                // offset to the parent's left edge plus the toolbar's own TranslationX. Example:
                // toolbar on screen at 500 with the parent at 0 and no toolbar translation gives
                // −500.
                int menuWidth = MeasureWidth(expandedLayout);
                int toolbarTranslation = GetTranslationForToolbarToSitAtLeft(toolbarLinearLayout);
                toolbarTranslation += (int)toolbarLinearLayout.TranslationX;

                expandedLayout.TranslationY = 0;
                toolbarLinearLayout.TranslationY = 0;

                toolbarLinearLayout.Visibility = ViewStates.Visible;

                if (useAnimation)
                {
                    if (mode == ApplicationBarMode.Maximized)
                    {
                        // Maximized: the minimized button is parked one width off the left edge.
                        // The layout slides left by its own width and fades, then the button
                        // slides back to 0.
                        minimizedToolbar.TranslationX = -minimizedToolbar.Width;

                        expandedLayout.Animate()
                            .TranslationX(-menuWidth)
                            .Alpha(0)
                            .SetDuration(landscapeContractionMs)
                            .SetInterpolator(new DecelerateInterpolator())
                            .WithEndAction(new Java.Lang.Runnable(() =>
                            {
                                minimizedToolbar.Animate().TranslationX(0);
                                UponCollapsedToNormalState();
                                contractCompletionSource.SetResult(new object());
                            }))
                            .WithLayer();
                    }
                    else
                    {
                        // Other modes slide the layout until the toolbar reaches the parent's left
                        // edge.
                        float oldTranslationX = expandedLayout.TranslationX;

                        if (contractionLandscapeAnimator == null)
                        {
                            contractionLandscapeAnimator = ValueAnimator.OfFloat(oldTranslationX, toolbarTranslation);
                            contractionLandscapeAnimator.SetInterpolator(new DecelerateInterpolator());
                            contractionLandscapeAnimator.SetDuration(landscapeContractionMs);

                            contractionLandscapeAnimator.AnimationEnd += (object sender, EventArgs args) =>
                            {
                                UseSoftwareLayer();
                                UponCollapsedToNormalState();
                                contractCompletionSource.SetResult(new object());
                            };
                            contractionLandscapeAnimator.AnimationCancel += (object sender, EventArgs args) =>
                            {
                                UponCollapsedToNormalState();
                                contractCompletionSource.SetResult(new object());
                            };
                            contractionLandscapeAnimator.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                            {
                                float animatedValue = (float)args.Animation.AnimatedValue;
                                expandedLayout.TranslationX = animatedValue;
                            };
                        }
                        else
                        {
                            contractionLandscapeAnimator.SetFloatValues(oldTranslationX, toolbarTranslation);
                        }

                        UseHardwareLayer();
                        contractionLandscapeAnimator.Start();
                    }
                }
                else
                {
                    // Without animation the final X translation is set directly and the task
                    // completes at once.
                    if (mode == ApplicationBarMode.Maximized)
                    {
                        expandedLayout.TranslationX = -menuWidth;
                    }
                    else
                    {
                        expandedLayout.TranslationX = toolbarTranslation;
                    }

                    UponCollapsedToNormalState();
                    contractCompletionSource.SetResult(new object());
                }
            }

            // Completes when an animation callback, or the direct landscape path above, sets the
            // result.
            return await contractCompletionSource.Task;
        }
        /// <summary>
        /// Final step of every contraction. It resets the minimized button and top content, sets
        /// State, publishes the changed event (not gated by raiseEvents) and marks Expanded false.
        /// A posted step then recomputes the button's visibility with the new state, releases the
        /// animating flag and applies any mode change made meanwhile.
        /// </summary>
        private void UponCollapsedToNormalState()
        {
            minimizedToolbar.Alpha = 1;
            minimizedToolbar.TranslationY = 0;

            topContentLinearLayout.Visibility = GetTopContentVisibility(false);
            topContentLinearLayout.Alpha = 1;

            if (mode == ApplicationBarMode.Maximized)
            {
                minimizedToolbar.Visibility = ViewStates.Visible;
                expandedLayout.Visibility = ViewStates.Invisible;

                State = ApplicationBarState.MinimizedExpanded;

                Messenger.PublishAsync(new AppBarStateChangedEvent(this, ApplicationBarState.MinimizedExpanded));
            }
            else
            {
                // Evaluated before State is updated, so the MinimizedExpanded test sees the
                // previous state. The posted step repeats it with the new state.
                minimizedToolbar.Visibility = menuExpandable ?
                    (
                        (expandButtonVisible || state == ApplicationBarState.MinimizedExpanded) ? 
                            ViewStates.Visible 
                            : ViewStates.Invisible
                    )
                    : ViewStates.Invisible;

                State = ApplicationBarState.Minimized;

                Messenger.PublishAsync(new AppBarStateChangedEvent(this, ApplicationBarState.Minimized));
            }

            SetExpanded(false);

            BeginInvoke(new Action(() =>
            {
                if (mode == ApplicationBarMode.Maximized)
                {
                    minimizedToolbar.Visibility = ViewStates.Visible;
                }
                else
                {
                    minimizedToolbar.Visibility = menuExpandable ?
                        (((expandButtonVisible || state == ApplicationBarState.MinimizedExpanded)) ? ViewStates.Visible : ViewStates.Invisible)
                        : ViewStates.Invisible;
                }

                lock (animatingLock)
                {
                    animating = false;
                }

                // A mode change made while the bar was fully expanded is applied without
                // animation, and the step ends there.
                if (modeWasChangedWhileExpanded)
                {
                    modeWasChangedWhileExpanded = false;

                    ContractToNewMode(mode, false);
                    return;
                }

                // A mode that differs from the one recorded when this contraction started is
                // applied with animation.
                if (mode != modeBeforeAnimation)
                {
                    ContractToNewMode(mode, true);
                }
            }));
        }

        /// <summary>
        /// Mode recorded when a transition starts. The contraction's posted step compares it with
        /// the current mode.
        /// </summary>
        ApplicationBarMode modeBeforeAnimation;

        /// <summary>
        /// Animates a collapsed bar from one mode's resting layout to another's. Four reused
        /// animators cover portrait and landscape, each to and from Maximized, and each ends in
        /// UponContractToNewMode. Only the first two are cancelled up front. It is async void and
        /// awaits nothing, so callers cannot wait for it, and it neither reads CanTransition nor
        /// touches the animating flag.
        /// </summary>
        private async void ContractToNewMode(ApplicationBarMode newMode, bool useAnimation)
        {

            if (modeContractionAnimator1?.IsRunning ?? false)
            {
                modeContractionAnimator1.Cancel();
            }
            if (modeContractionAnimator2?.IsRunning ?? false)
            {
                modeContractionAnimator2.Cancel();
            }

            int toolbarHeight = toolbarLinearLayout.Height;

            SetEllipsisButtonState(newMode);

            if (orientation.IsPortrait())
            {
                int toolbarListViewHeight = toolbarHeight;
                int topContentHeight = GetTopContentHeight();

                // Total height of the menu, top content and toolbar: the TranslationY that hides
                // the whole layout below its position.
                int minimizedToolbarHeight = menuRecyclerView.Height + topContentHeight + toolbarListViewHeight;

                float from = expandedLayout.TranslationY;

                // To Maximized: the minimized button starts below its rest position and rises as
                // the expanded layout slides down by the total height.
                if (newMode == ApplicationBarMode.Maximized)
                {
                    int minimizedToolbarActualHeight = minimizedToolbar.Height;
                    minimizedToolbar.TranslationY = minimizedToolbarActualHeight;
                    minimizedToolbar.Visibility = ViewStates.Visible;

                    if (modeContractionAnimator1 == null)
                    {
                        modeContractionAnimator1 = ValueAnimator.OfFloat(from, minimizedToolbarHeight);
                        modeContractionAnimator1.SetDuration(150);
                        modeContractionAnimator1.SetInterpolator(new DecelerateInterpolator());

                        modeContractionAnimator1.AnimationEnd += (object sender, EventArgs args) => 
                        {
                            UseSoftwareLayer();
                            UponContractToNewMode();
                        };
                        modeContractionAnimator1.AnimationCancel += (object sender, EventArgs args) => 
                        {
                            UseSoftwareLayer();
                            UponContractToNewMode();
                        };
                        modeContractionAnimator1.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                        {
                            var animator = args.Animation;
                            var fraction = animator.AnimatedFraction;

                            float animatedValue = (float)animator.AnimatedValue;
                            expandedLayout.TranslationY = animatedValue;

                            minimizedToolbar.TranslationY = (1 - fraction) * minimizedToolbarActualHeight;
                        };
                    }
                    else
                    {
                        modeContractionAnimator1.SetFloatValues(from, minimizedToolbarHeight);
                    }

                    UseHardwareLayer();
                    modeContractionAnimator1.Start();
                }
                else
                {
                    // From Maximized: the button is pushed down and made transparent, and the
                    // layout is shown so that its toolbar can slide up.
                    minimizedToolbar.TranslationY = minimizedToolbarHeight;
                    minimizedToolbar.Visibility = menuExpandable ?
                        (
                        (expandButtonVisible || newMode == ApplicationBarMode.Maximized) ?
                            ViewStates.Visible : ViewStates.Invisible)
                        : ViewStates.Invisible;
                    minimizedToolbar.Alpha = 0;

                    expandedLayout.Visibility = ViewStates.Visible;
                    expandedLayout.Alpha = 1;

                    // The screen-bottom distance is relative to the current position, so adding
                    // the current TranslationY gives an absolute target. Example: toolbar top at
                    // 2600 with height 140 on a 1920 screen gives −820, and from2 = 900 makes the
                    // target 80.
                    int translation = GetTranslationForToolbarToSitAtScreenBottom(toolbarLinearLayout);

                    int from2 = (int)expandedLayout.TranslationY;

                    translation += from2;

                    if (modeContractionAnimator2 == null)
                    {
                        modeContractionAnimator2 = ValueAnimator.OfFloat(from2, translation);
                        modeContractionAnimator2.SetDuration(150);
                        modeContractionAnimator2.SetInterpolator(new DecelerateInterpolator());

                        modeContractionAnimator2.AnimationEnd += (object sender, EventArgs args) => 
                        {
                            UseSoftwareLayer();
                            UponContractToNewMode();
                        };
                        modeContractionAnimator2.AnimationCancel += (object sender, EventArgs args) =>
                        {
                            UseSoftwareLayer();
                            UponContractToNewMode();
                        };
                        // The button follows the layout's translation and fades in, its alpha
                        // equal to the animation's current fraction from 0 to 1.
                        modeContractionAnimator2.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                        {
                            var animator = args.Animation;
                            var fraction = animator.AnimatedFraction;
                            float animatedValue = (float)args.Animation.AnimatedValue;
                            minimizedToolbar.Alpha = fraction;
                            minimizedToolbar.TranslationY = animatedValue;
                            expandedLayout.TranslationY = animatedValue;
                        };
                    }
                    else
                    {
                        modeContractionAnimator2.SetFloatValues(from2, translation);
                    }

                    UseHardwareLayer();
                    modeContractionAnimator2.Start();
                }
            }
            else//Landscape
            {
                // Landscape works on TranslationX; actualMenuWidth is the layout's natural width.
                float from = expandedLayout.TranslationX;
                int actualMenuWidth = MeasureWidth(expandedLayout);

                // To Maximized: the layout slides left by its full width while the minimized
                // button slides in from one width left of its rest position.
                if (newMode == ApplicationBarMode.Maximized)
                {
                    int minimizedToolbarWidth = minimizedToolbar.Width;
                    minimizedToolbar.TranslationY = 0;
                    minimizedToolbar.TranslationX = -minimizedToolbarWidth;
                    minimizedToolbar.Visibility = ViewStates.Visible;

                    if (modeContractionAnimator3 == null)
                    {
                        modeContractionAnimator3 = ValueAnimator.OfFloat(from, -actualMenuWidth);
                        modeContractionAnimator3.SetDuration(150);
                        modeContractionAnimator3.SetInterpolator(new DecelerateInterpolator());

                        modeContractionAnimator3.AnimationEnd += (object sender, EventArgs args) =>
                        {
                            UseSoftwareLayer();
                            UponContractToNewMode();
                        };
                        modeContractionAnimator3.AnimationCancel += (object sender, EventArgs args) =>
                        {
                            UseSoftwareLayer();
                            UponContractToNewMode();
                        };
                        modeContractionAnimator3.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                        {
                            var animator = args.Animation;
                            var fraction = animator.AnimatedFraction;

                            float animatedValue = (float)animator.AnimatedValue;

                            expandedLayout.TranslationX = animatedValue;
                            minimizedToolbar.TranslationX = (1 - fraction) * -minimizedToolbarWidth;
                        };
                    }
                    else
                    {
                        modeContractionAnimator3.SetFloatValues(from, -actualMenuWidth);
                    }

                    UseHardwareLayer();
                    modeContractionAnimator3.Start();
                }
                else
                {
                    // From Maximized: the button starts off the left edge and transparent, then
                    // slides in and fades in with the fraction while the layout slides until its
                    // toolbar reaches the parent's left edge.
                    expandedLayout.TranslationY = 0;
                    int minimizedToolbarWidth = minimizedToolbar.Width;
                    minimizedToolbar.TranslationX = -minimizedToolbarWidth;
                    minimizedToolbar.Visibility = menuExpandable ?
                        (
                        (expandButtonVisible || state == ApplicationBarState.MinimizedExpanded) ?
                            ViewStates.Visible : ViewStates.Invisible
                        )
                        : ViewStates.Invisible;
                    minimizedToolbar.Alpha = 0;

                    //fix all sub views of the expanded layout in case translation y got messed up:
                    toolbarLinearLayout.TranslationY = 0;
                    menuRecyclerView.TranslationY = 0;
                    topContentLinearLayout.TranslationY = 0;

                    // The offset to the left edge plus the current translation gives an absolute
                    // target.
                    float translation = GetTranslationForToolbarToSitAtLeft(toolbarLinearLayout) + from;

                    if (modeContractionAnimator4 == null)
                    {
                        modeContractionAnimator4 = ValueAnimator.OfFloat(from, translation);
                        modeContractionAnimator4.SetDuration(150);
                        modeContractionAnimator4.SetInterpolator(new DecelerateInterpolator());

                        modeContractionAnimator4.AnimationEnd += (object sender, EventArgs args) =>
                        {
                            UseSoftwareLayer();
                            UponContractToNewMode();
                        };
                        modeContractionAnimator4.AnimationCancel += (object sender, EventArgs args) =>
                        {
                            UseSoftwareLayer();
                            UponContractToNewMode();
                        };
                        modeContractionAnimator4.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                        {
                            var ev = args.Animation;
                            var dx = ev.AnimatedFraction;
                            float dy = (float)args.Animation.AnimatedValue;
                            minimizedToolbar.Alpha = dx;
                            minimizedToolbar.TranslationX = (1 - dx) * -minimizedToolbarWidth;
                            expandedLayout.TranslationX = dy;
                        };
                    }
                    else
                    {
                        modeContractionAnimator4.SetFloatValues(from, translation);
                    }

                    UseHardwareLayer();
                    modeContractionAnimator4.Start();
                }
            }
        }

        /// <summary>
        /// Settles the minimized button once a mode animation ends, based on the mode field.
        /// Outside Maximized the button needs both menu items and expandButtonVisible.
        /// </summary>
        private void UponContractToNewMode()
        {
            if (mode == ApplicationBarMode.Maximized)
            {
                minimizedToolbar.Visibility = ViewStates.Visible;
            }
            else
            {
                minimizedToolbar.Visibility = menuExpandable && expandButtonVisible ? ViewStates.Visible : ViewStates.Invisible;
            }

            minimizedToolbar.Alpha = 1;
            minimizedToolbar.TranslationY = 0;

            topContentLinearLayout.Visibility = GetTopContentVisibility(false);
        }
        /// <summary>
        /// Announces the move to TopContentExpanded. Callers call this before Expand, which sends
        /// no changing message of its own.
        /// </summary>
        private void NotifyExpanding()
        {
            SendStateChangingMessage(ApplicationBarState.TopContentExpanded);
        }
        /// <summary>
        /// Opens the full bar with top content, toolbar and menu. Returns null if another
        /// transition holds the animating flag. Otherwise it completes once the expansion has
        /// finished.
        /// </summary>
        private async Task<object> Expand(bool useAnimation)
        {
            // A true read claims the animating flag; UponExpanded releases it.
            if (!CanTransition)
            {
                return null;
            }
            
            modeBeforeAnimation = mode;

            // The flags switch at the start, so backdrop touches and button clicks already treat
            // the bar as open.
            menuHidden = false;
            allHidden = false;
            toolbarVisible = true;

            minimizedToolbar.Visibility = ViewStates.Invisible;

            expandedLayout.Visibility = ViewStates.Visible;

            toolbarLinearLayout.Visibility = ViewStates.Visible;
            topContentLinearLayout.Visibility = GetTopContentVisibility(true);
            menuRecyclerView.Visibility = ViewStates.Visible;

            // With no toolbar items laid out, the toolbar area stays Invisible, overriding the
            // Visible set just above.
            if (toolbarRecyclerView.ChildCount == 0)
            {
                toolbarLinearLayout.Visibility = ViewStates.Invisible;
            }
            else
            {
                toolbarLinearLayout.Visibility = ViewStates.Visible;
            }

            // Starting points for the animation: the layout's current height and current
            // TranslationY.
            int expandedHeight = expandedLayout.Height;
            float oldTranslation = expandedLayout.TranslationY;

            var source = new TaskCompletionSource<object>();
            expansionCompletionSource = source;

            // Prepare for animate:
            if (useAnimation && expansionInterpolator == null)
            {
                // Created on the first animated expansion and shared by every expansion animation
                // after it.
                expansionInterpolator = new DecelerateInterpolator(expansionDecelerateFactor);
            }

            if (orientation.IsPortrait())
            {
                // Maximized starts fully below with alpha 0 and its parts unshifted. Other modes
                // expand from wherever the layout currently sits.
                if (mode == ApplicationBarMode.Maximized)
                {
                    topContentLinearLayout.TranslationY = 0;
                    topContentLinearLayout.Alpha = 1;

                    menuRecyclerView.TranslationY = 0;
                    toolbarLinearLayout.TranslationY = 0;

                    expandedLayout.TranslationY = expandedHeight;
                    expandedLayout.Alpha = 0;
                }
                else
                {
                    expandedLayout.Alpha = 1;
                }

                if (useAnimation)
                {
                    if (mode == ApplicationBarMode.Maximized)
                    {
                        // The animation is started in the continuation after this yield.
                        await Task.Yield();
                        expandedLayout.Animate()
                            .TranslationY(0)
                            .Alpha(1)
                            .SetDuration(PortraitExpansionMs)
                            .SetInterpolator(expansionInterpolator)
                            .WithEndAction(new Java.Lang.Runnable(() =>
                            {
                                UponExpanded();
                                source.TrySetResult(new object());
                            }))
                            .WithLayer();
                    }
                    else
                    {
                        menuRecyclerView.TranslationY = 0;
                        topContentLinearLayout.TranslationY = 0;
                        toolbarLinearLayout.TranslationY = 0;
                        // Top content starts transparent and fades in with the animation fraction
                        // while the layout slides from its current translation to 0.
                        topContentLinearLayout.Alpha = 0;

                        if (expansionPortraitAnimator == null)
                        {
                            expansionPortraitAnimator = ValueAnimator.OfFloat(oldTranslation, 0);
                            expansionPortraitAnimator.SetDuration(PortraitExpansionMs);
                            expansionPortraitAnimator.SetInterpolator(expansionInterpolator);

                            expansionPortraitAnimator.AnimationEnd += (object sender, EventArgs args) =>
                            {
                                UseSoftwareLayer();
                                UponExpanded();
                                expansionCompletionSource?.TrySetResult(new object());
                            };
                            // Cancel() raises AnimationCancel and then AnimationEnd, so
                            // UponExpanded can run from both; TrySetResult keeps the second
                            // completion harmless.
                            expansionPortraitAnimator.AnimationCancel += (object sender, EventArgs args) =>
                            {
                                UponExpanded();
                                expansionCompletionSource?.TrySetResult(new object());
                            };
                            expansionPortraitAnimator.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                            {
                                var anim = args.Animation;
                                var fraction = anim.AnimatedFraction;
                                float animatedValue = (float)anim.AnimatedValue;
                                expandedLayout.TranslationY = animatedValue;

                                topContentLinearLayout.Alpha = fraction;
                            };
                        }
                        else
                        {
                            beganTopContentExpansionAnimation = false;
                            expansionPortraitAnimator.SetFloatValues(oldTranslation, 0);
                            expansionPortraitAnimator.SetDuration(PortraitExpansionMs);
                        }

                        await Task.Yield();
                        UseHardwareLayer();
                        expansionPortraitAnimator.Start();
                    }
                }
                else
                {
                    // Without animation every translation is zeroed and the task completes at
                    // once.
                    expandedLayout.TranslationY = 0;
                    topContentLinearLayout.TranslationY = 0;
                    toolbarLinearLayout.TranslationY = 0;
                    menuRecyclerView.TranslationY = 0;
                    UponExpanded();

                    source.SetResult(new object());
                }
            }
            else //Landscape
            {
                // The layout's natural width, used as the off-screen distance in Maximized mode.
                int menuWidth = MeasureWidth(expandedLayout);

                if (mode == ApplicationBarMode.Maximized)
                {
                    topContentLinearLayout.TranslationX = 0;
                    menuRecyclerView.TranslationX = 0;
                    toolbarLinearLayout.TranslationX = 0;
                    // Maximized starts one full width to the left and transparent, then slides to
                    // 0 while fading in.
                    expandedLayout.TranslationX = -menuWidth;
                    expandedLayout.Alpha = 0;
                }
                else
                {
                    topContentLinearLayout.Alpha = 1;
                    expandedLayout.Alpha = 1;
                }

                if (useAnimation)
                {
                    if (mode == ApplicationBarMode.Maximized)
                    {
                        UseHardwareLayer();

                        TranslateViewWithAnimation(
                            expandedLayout,
                            0,
                            1,
                            TranslateMode.X,
                            () => {
                                UseSoftwareLayer();
                                UponExpanded();
                                source.TrySetResult(new object());
                            },
                            expansionInterpolator,
                            landscapeExpansionMs
                        );
                    }
                    else
                    {
                        float oldTranslationX = expandedLayout.TranslationX;

                        // Reused like the portrait animator; later calls only reset the start
                        // value, while the end stays 0.
                        if (expansionLandscapeAnimator == null)
                        {
                            expansionLandscapeAnimator = ValueAnimator.OfFloat(oldTranslationX, 0);
                            expansionLandscapeAnimator.SetDuration(landscapeExpansionMs);
                            expansionLandscapeAnimator.SetInterpolator(expansionInterpolator);

                            expansionLandscapeAnimator.AnimationEnd += (object sender, EventArgs args) =>
                            {
                                UseSoftwareLayer();
                                UponExpanded();
                                expansionCompletionSource?.TrySetResult(new object());
                            };
                            expansionLandscapeAnimator.AnimationCancel += (object sender, EventArgs args) =>
                            {
                                UponExpanded();
                                expansionCompletionSource?.TrySetResult(new object());
                            };
                            expansionLandscapeAnimator.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs args) =>
                            {
                                float animatedValue = (float)args.Animation.AnimatedValue;
                                expandedLayout.TranslationX = animatedValue;
                            };
                        }
                        else
                        {
                            beganTopContentExpansionAnimation = false;
                            expansionLandscapeAnimator.SetFloatValues(oldTranslationX, 0);
                        }

                        await Task.Yield();
                        UseHardwareLayer();
                        expansionLandscapeAnimator.Start();
                    }
                }
                else
                {
                    // Without animation every X translation is zeroed and the task completes at
                    // once.
                    expandedLayout.TranslationX = 0;
                    topContentLinearLayout.TranslationX = 0;
                    toolbarLinearLayout.TranslationX = 0;
                    menuRecyclerView.TranslationX = 0;
                    UponExpanded();

                    source.TrySetResult(new object());
                }
            }

            return await source.Task;
        }

        /// <summary>
        /// Completion of every expansion. It releases the animating flag, makes the backdrop catch
        /// touches so that a tap outside closes the bar, sets State and Expanded, and caches the
        /// toolbar translation measured in the open layout for GetToolbarYContraction.
        /// </summary>
        private void UponExpanded()
        {
            lock (animatingLock)
            {
                animating = false;
            }

            invisibleBackgroundView.Visibility = ViewStates.Visible;

            State = ApplicationBarState.TopContentExpanded;

            SetExpanded(true);

            toolbarYContractionTranslation = GetTranslationForToolbarToSitAtBottom(toolbarLinearLayout);
        }

        /// <summary>
        /// Sizes the expanded layout and its parts for the current orientation. A negative argument
        /// means measure that part. The menu height is cached in menuListPreferedHeight and
        /// measured again when invalidated. It ends by placing the minimized button for the current
        /// mode.
        /// </summary>
        private void LayoutAndSizeViews(int topContentHeight = -1, int toolbarListViewHeight = -1)
        {
            Point screenDimensions = GetScreenDimensions();
            int windowWidth = screenDimensions.X;
            int windowHeight = screenDimensions.Y;

            // Menu height: take the measured height when stale or unset. If it is stale, or no
            // taller than one toolbar item, measure again bounded by the available width and the
            // window height.
            if (menuHeightInvalidated || menuListPreferedHeight < 0)
            {
                menuListPreferedHeight = menuRecyclerView.MeasuredHeight;

                if (menuHeightInvalidated || menuListPreferedHeight <= ApplicationBar.menuMinimumHeight)
                {
                    int availableWidth;

                    if (orientation.IsLandscape())
                    {
                        // Landscape width budget for the menu: 44/72 of the window width less the
                        // toolbar width. Example: 1920 × 44/72 ≈ 1173, minus 168 gives 1005 px.
                        availableWidth = (int)(windowWidth * (44.0f / 72.0f) - toolbarWidthPixelsLandscape);
                    }
                    else
                    {
                        availableWidth = windowWidth;
                    }

                    menuListPreferedHeight = MeasureHeight(
                        menuRecyclerView,
                        availableWidth,
                        windowHeight
                    );

                    menuHeightInvalidated = false;
                }

                // Added only when this block recomputes the height, so the cached value already
                // includes it.
                menuListPreferedHeight += ApplicationBar.menuHeightAdjustmentHackPixels;
            }

            if (topContentHeight < 0)
            {
                topContentHeight = MeasureHeight(topContentLinearLayout);
            }

            if (toolbarListViewHeight < 0)
            {
                toolbarListViewHeight = MeasureHeight(toolbarLinearLayout);
            }

            if (orientation.IsPortrait())
            {
                // Portrait ignores the measured toolbar height and uses the bar's fixed height.
                toolbarListViewHeight = (int)portraitNormalHeightPixels;

                // The expanded height is the sum of the parts capped at three quarters of the
                // window; a non-positive sum leaves the cap. Example: 400 + 168 + 140 = 708
                // against 1920 × 0.75 = 1440 gives 708.
                int actualHeight = menuListPreferedHeight + toolbarListViewHeight + topContentHeight;
                int height = (int)(windowHeight * 0.75f);

                if (actualHeight > 0)
                {
                    height = Math.Min(actualHeight, height);
                }

                SetSize(expandedLayout, matchParent, height);

                SetSize(toolbarLinearLayout, matchParent, (int)toolbarMaxHeightPixelsPortrait);

                SetSize(toolbarRecyclerView, matchParent, matchParent);
                SetSize(menuRecyclerView, matchParent, wrapContent);
                SetSize(topContentLinearLayout, matchParent, wrapContent);
                SetSize(this, matchParent, wrapContent);

                expandedLayout.TranslationX = 0;
                topContentLinearLayout.TranslationX = 0;
                toolbarLinearLayout.TranslationX = 0;
                menuRecyclerView.TranslationX = 0;

                // BelowAppBar moves the right-aligned minimized button to the left edge. Example:
                // window width 1080 and button width 120 give −960.
                if (AppSettings.Instance.MainViewSettings.AppBarButtonMinimizedLocation == AppBarButtonMinimizedLocation.BelowAppBar)
                {
                    int width = minimizedToolbar.Width;
                    minimizedToolbar.TranslationX = -windowWidth + width;
                }
                else
                {
                    minimizedToolbar.TranslationX = 0;
                }
            }
            else
            {
                // Landscape: the expanded layout is as wide as menu plus toolbar and fills the
                // height. The menu gets the window height minus the top content.
                float width = menuWidthPixelsLandscape + toolbarWidthPixelsLandscape;
                toolbarLinearLayout.SetPadding(0, 0, 0, 0);

                SetSize(expandedLayout, (int)width, matchParent);
                SetSize(toolbarLinearLayout, matchParent, matchParent);

                SetSize(toolbarRecyclerView, matchParent, (int)landscapeHeightWithStatusbar);

                toolbarRecyclerView.SetMargin(0, 0, 0, 0);
                toolbarRecyclerView.SetPadding(0, 0, 0, 0);

                int menuHeight = windowHeight - topContentHeight;

                SetSize(menuRecyclerView, (int)menuWidthPixelsLandscape, menuHeight);
                SetSize(topContentLinearLayout, (int)(width - toolbarWidthPixelsLandscape), wrapContent);
                // The bar wraps its width and fills the height in landscape, the reverse of
                // portrait.
                SetSize(this, wrapContent, matchParent);

                expandedLayout.TranslationY = 0;
                topContentLinearLayout.TranslationY = 0;
                toolbarLinearLayout.TranslationY = 0;
                menuRecyclerView.TranslationY = 0;

                minimizedToolbar.TranslationX = 0;
            }

            SetEllipsisButtonState(mode);
        }

        /// <summary>
        /// Rewrites the relative-layout rules; an anchor of 0 removes a rule. Portrait stacks the
        /// toolbar below the top content and the menu below the toolbar. Landscape puts the toolbar
        /// to the right of the top content and the menu below the top content.
        /// </summary>
        private void OrderViewsAccordingToOrientation()
        {
            if (orientation.IsPortrait())
            {
                RelativeLayout.LayoutParams paramsToolbarListView = (RelativeLayout.LayoutParams)toolbarLinearLayout.LayoutParameters;
                paramsToolbarListView.AddRule(LayoutRules.RightOf, 0);
                paramsToolbarListView.AddRule(LayoutRules.Below, topContentLinearLayout.Id);

                RelativeLayout.LayoutParams paramsMenuListView = (RelativeLayout.LayoutParams)menuRecyclerView.LayoutParameters;
                paramsMenuListView.AddRule(LayoutRules.Below, 0);
                paramsMenuListView.AddRule(LayoutRules.Below, toolbarLinearLayout.Id);

                // Minimized content aligns right in portrait and left in landscape, matching the
                // gravity SetEllipsisButtonState sets.
                minimizedToolbarVisibleContent.SetGravity(GravityFlags.Right|GravityFlags.Top);
            }
            else
            {
                RelativeLayout.LayoutParams paramsToolbarListView = (RelativeLayout.LayoutParams)toolbarLinearLayout.LayoutParameters;
                paramsToolbarListView.AddRule(LayoutRules.Below, 0);
                paramsToolbarListView.AddRule(LayoutRules.RightOf, topContentLinearLayout.Id);

                RelativeLayout.LayoutParams paramsMenuListView = (RelativeLayout.LayoutParams)menuRecyclerView.LayoutParameters;
                paramsMenuListView.AddRule(LayoutRules.Below, 0);
                paramsMenuListView.AddRule(LayoutRules.Below, topContentLinearLayout.Id);

                minimizedToolbarVisibleContent.SetGravity(GravityFlags.Left|GravityFlags.Top);
            }
        }

        /// <summary>
        /// Public entry to top content mode; ignored once disposed.
        /// </summary>
        public async Task HideAllButTopContent(bool animate)
        {
            if (disposed)
            {
                return;
            }

            await EnterTopContentMode(animate);
        }
        /// <summary>
        /// Shows only the top content. It is skipped while an entry is already running, when the
        /// bar is already in that mode, or when another transition holds the flag. From
        /// TopContentExpanded the layout slides so the top content rests at the window's bottom;
        /// landscape does not translate. From a collapsed state it reveals the layout with menu and
        /// toolbar hidden. UponEnterTopContentMode completes every path.
        /// </summary>
        Task EnterTopContentMode(bool useAnimation)
        {
            if (enteringTopContentMode)
            {
                return Task.CompletedTask;
            }

            if (state == ApplicationBarState.TopContentMode)
            {
                return Task.CompletedTask;
            }

            if (!CanTransition)
            {
                return Task.CompletedTask;
            }

            SendStateChangingMessage(ApplicationBarState.TopContentMode);

            modeBeforeAnimation = mode;

            enteringTopContentMode = true;

            invisibleBackgroundView.Visibility = ViewStates.Visible;

            if (state == ApplicationBarState.TopContentExpanded)
            {
                // Computed from the current layout; applied only in portrait.
                int translation = GetTranslationForTopContentToSitAtBottom();

                bool isVerticalStack = orientation.IsPortrait();

                if (useAnimation & isVerticalStack)
                {
                    var animationSource = new TaskCompletionSource<object>();

                    expandedLayout.Animate().TranslationY(translation).SetDuration(addressBarModeAnimationMS)
                        .SetInterpolator(new DecelerateInterpolator())
                        .WithEndAction(new Java.Lang.Runnable(() => 
                        {
                            UponEnterTopContentMode();
                            animationSource.SetResult(null);
                        }))
                        .WithLayer();

                    return animationSource.Task;
                }

                if (isVerticalStack)
                {
                    expandedLayout.TranslationY = translation;
                }

                UponEnterTopContentMode();
            }
            else if (state == ApplicationBarState.Minimized || state == ApplicationBarState.MinimizedExpanded)
            {
                if (useAnimation && orientation.IsPortrait())
                {
                    menuRecyclerView.Visibility = ViewStates.Invisible;
                    toolbarLinearLayout.Visibility = ViewStates.Invisible;

                    // The whole layout starts below its rest position and slides up until only the
                    // top content's height shows. Example: 900 − 168 = 732.
                    int fullHeight = expandedLayout.Height;
                    expandedLayout.TranslationY = fullHeight;
                    topContentLinearLayout.TranslationY = 0;

                    expandedLayout.Visibility = ViewStates.Visible;
                    expandedLayout.Alpha = 1;

                    topContentLinearLayout.Visibility = GetTopContentVisibility(true);
                    topContentLinearLayout.Alpha = 1;

                    minimizedToolbar.Visibility = ViewStates.Invisible;

                    int translation = fullHeight - topContentLinearLayout.Height;

                    var animationSource = new TaskCompletionSource<object>();

                    expandedLayout.Animate()
                        .TranslationY(translation)
                        .SetDuration(addressBarModeAnimationMS)
                        .SetInterpolator(new DecelerateInterpolator())
                        .WithEndAction(new Java.Lang.Runnable(() => 
                        {
                            UponEnterTopContentMode();
                            animationSource.SetResult(null);
                        }))
                        .WithLayer();

                    return animationSource.Task;
                }
                else
                {
                    // Landscape or unanimated: the layout is shown at once with zero horizontal
                    // translation.
                    expandedLayout.TranslationX = 0;
                    topContentLinearLayout.TranslationX = 0;
                    expandedLayout.Visibility = ViewStates.Visible;
                    expandedLayout.Alpha = 1;

                    topContentLinearLayout.Visibility = GetTopContentVisibility(true);
                    topContentLinearLayout.Alpha = 1;

                    minimizedToolbar.Visibility = ViewStates.Invisible;

                    UponEnterTopContentMode();
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Completion of top content mode. It hides menu and toolbar and sets allHidden false so
        /// backdrop touches close the bar. In landscape it saves the widths and stretches the views
        /// to match the parent. It then releases the flag, sets State and Expanded, and clears
        /// enteringTopContentMode last.
        /// </summary>
        void UponEnterTopContentMode()
        {
            menuHidden = true;
            allHidden = false;
            toolbarVisible = false;

            menuRecyclerView.Visibility = ViewStates.Invisible;
            toolbarLinearLayout.Visibility = ViewStates.Invisible;

            if (orientation.IsLandscape())
            {
                expandedWidthUponTopContentMode = expandedLayout.LayoutParameters.Width;
                topContentWidthUponTopContentMode = topContentLinearLayout.LayoutParameters.Width;
                menuWidthUponTopContentMode = menuRecyclerView.LayoutParameters.Width;

                SetSize(expandedLayout, matchParent, null);
                SetSize(topContentLinearLayout, matchParent, null);
            }

            lock (animatingLock)
            {
                animating = false;
            }

            State = ApplicationBarState.TopContentMode;

            SetExpanded(true);

            enteringTopContentMode = false;
        }

        /// <summary>
        /// Distance that moves a view of the given height from its current on-screen top to the
        /// bottom of dm's height.
        /// </summary>
        private int GetTranslationForViewToSitAtBottom(View view, int viewHeight, DisplayMetrics dm)
		{
			int[] point = new int[2];
			view.GetLocationOnScreen(point);

			int translation = dm.HeightPixels - point[1] - viewHeight;
			return translation;
		}

        /// <summary>
        /// Restores the layer type captured in InitializeView on both the layout and the bar.
        /// </summary>
        private void UseSoftwareLayer()
        {
            expandedLayout.SetLayerType(defaultLayerType, null);
            SetLayerType(defaultLayerType, null);
        }

        /// <summary>
        /// The expanded layout and the bar both render through hardware layers while animating.
        /// </summary>
        private void UseHardwareLayer()
        {
            expandedLayout.SetLayerType(LayerType.Hardware, null);
            SetLayerType(LayerType.Hardware, null);
        }
    }
}
