/*
 * Positions the browser's main content around the application bar and animates the tab strip in
 * landscape. SetMargins picks margins for the page container, tab strip, progress bar, search
 * suggestions and media controls from the bar mode, the orientation and full-screen state.
 * UnsetMargins clears the offsets that make room for the bar. ShowTabsLandscape and
 * HideTabsLandscape slide the tab strip, progress bar and page container together. They share the
 * ignoreScrollNotifications flag with the portrait tab animations: the flag is set when an
 * animation starts, blocks any other from starting, and is cleared on end or cancel.
 */
using Android.Animation;
using Android.Content.Res;
using Android.Views;
using Android.Views.Animations;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser
{
    partial class MainActivity
    {
        /// <summary>
        /// Portrait tab animators, built on first use by the tab-processing code.
        /// </summary>
        private ValueAnimator tabPortraitHideAnimator;
        private ValueAnimator tabsPortraitShowAnimator;

        private void SetMargins()
        {
            var orientation = Resources.Configuration.Orientation;
            // In landscape, the bar's normal width is the left margin that keeps content beside
            // the bar. The same width is also the top margin for search suggestions.
            var toolbarWidth = applicationBar.NormalWidth;
            var fullScreen = ViewModel.FullScreen;

            if (fullScreen)
            {
                // In full screen the bar gets top padding; outside full screen its padding is
                // removed.
                applicationBar.SetPadding(0, applicationBarPaddingTopNormalPixels, 0, 0);
            }
            else
            {
                // This is required for when the app bar and call to actions are backgroundless
                // e.g. stories theme.
                applicationBar.SetPadding(0, 0, 0, 0);
            }

            switch (ViewModel.ApplicationBarMode)
            {
                case Lanrabex.UI.Controls.ApplicationBarMode.Normal:

                    if (orientation == Orientation.Landscape)
                    {
                        if (fullScreen)
                        {
                            // In landscape full screen, nothing is offset to the left.
                            toolbarWidth = 0;
                        }

                        webViewsContainer.SetMargin(left: toolbarWidth, bottom: 0);
                        tabsContainer.SetMargin(left: toolbarWidth, bottom: 0);
                        progressBar.SetMargin(left: toolbarWidth, bottom: 0);
                        // Suggestions sit at the top in landscape, offset by the bar width. In
                        // portrait they sit at the bottom, above the address bar.
                        searchSuggestionsView.SetMargin(top: toolbarWidth, bottom: 0);
                        searchSuggestionsView.SetLayoutGravity(GravityFlags.Top);
                        mediaControllerAndVUMeterContainer.SetMargin(left: toolbarWidth);
                    }
                    else
                    {
                        // In portrait, the page's bottom margin is one toolbar height when the bar
                        // minimizes on scroll and two otherwise. For a 56-pixel toolbar that gives
                        // 56 or 112.
                        var bottomMargin = AppSettings.Instance.MinimizeAppBarOnScroll
                            ? toolbarNormalHeight
                            : toolbarNormalHeight * 2;

                        webViewsContainer.SetMargin(left: 0, top: null, right: null, bottom: bottomMargin);
                        tabsContainer.SetMargin(left: 0);
                        progressBar.SetMargin(left: 0);
                        searchSuggestionsView.SetMargin(top: 0, bottom: (int)addressBarHeight, right: null, left: null);
                        searchSuggestionsView.SetLayoutGravity(GravityFlags.Bottom);
                        mediaControllerAndVUMeterContainer.SetMargin(left: 0);
                    }

                    break;
                // Any mode other than Normal gives the content no room for the bar, but
                // suggestions are still placed by orientation.
                default:
                    if (orientation == Orientation.Landscape)
                    {
                        webViewsContainer.SetMargin(left: 0, bottom: 0);
                        tabsContainer.SetMargin(left: 0, bottom: 0);
                        progressBar.SetMargin(left: 0, bottom: 0);
                        searchSuggestionsView.SetMargin(top: toolbarWidth, bottom: 0);
                        searchSuggestionsView.SetLayoutGravity(GravityFlags.Top);
                    }
                    else
                    {
                        webViewsContainer.SetMargin(left: 0, top: null, right: null, bottom: 0);
                        tabsContainer.SetMargin(left: 0);
                        progressBar.SetMargin(left: 0);
                        searchSuggestionsView.SetMargin(top: 0, bottom: (int)addressBarHeight, right: null, left: null);
                        searchSuggestionsView.SetLayoutGravity(GravityFlags.Bottom);
                    }
                    break;
            }
        }

        /// <summary>
        /// Called when the bar is hidden. It removes the left offset in landscape and the bottom
        /// margin in portrait.
        /// </summary>
        private void UnsetMargins()
        {
            var orientation = Resources.Configuration.Orientation;
            if (orientation == Orientation.Landscape)
            {
                this.webViewsContainer.SetMargin(left: 0, bottom: 0);
                this.tabsContainer.SetMargin(left: 0, bottom: 0);
                this.progressBar.SetMargin(left: 0, bottom: 0);
            }
            else
            {
                webViewsContainer.SetMargin(left: null, top: null, right: null, bottom: 0);
                tabsContainer.SetMargin(left: null);
                progressBar.SetMargin(left: null);
            }
        }

        /// <summary>
        /// Landscape tab animators, created on first use and then reused with fresh start and end
        /// values.
        /// </summary>
        private ValueAnimator tabsLandscapeShowAnimator;
        private ValueAnimator tabsLandscapeHideAnimator;

        private void ShowTabsLandscape()
        {
            // Returns at once while any tab animation is running.
            if (this.ignoreScrollNotifications)
                return;

            this.ignoreScrollNotifications = true;

            // Tab strip height is read on every call, so a reused animator still slides the
            // current full height.
            var tabsHeight = this.tabsContainer.Height;

            if (this.tabsLandscapeShowAnimator == null)
            {
                this.tabsLandscapeShowAnimator = ValueAnimator.OfFloat(0 - tabsHeight, 0);
                this.tabsLandscapeShowAnimator.SetDuration(this.applicationBar.MenuAnimationDurationMS);
                this.tabsLandscapeShowAnimator.SetInterpolator(new DecelerateInterpolator());
                this.tabsLandscapeShowAnimator.Update += (sender, e) =>
                {
                    var translationY = (float)e.Animation.AnimatedValue;
                    this.tabsContainer.TranslationY = translationY;
                    this.progressBar.TranslationY = translationY;
                    // The page container follows the strip, offset by tabsContainerHeight. At the
                    // fully shown value of 0, it sits tabsContainerHeight pixels down.
                    this.webViewsContainer.TranslationY = this.tabsContainerHeight + translationY;
                };
                this.tabsLandscapeShowAnimator.AnimationEnd += (a, b) =>
                {
                    this.ignoreScrollNotifications = false;
                };
                this.tabsLandscapeShowAnimator.AnimationCancel += (a, b) =>
                {
                    this.ignoreScrollNotifications = false;
                };
            }
            else
            {
                // A reused animator gets new values, because the strip height may have changed
                // since it was built.
                this.tabsLandscapeShowAnimator.SetFloatValues(0 - tabsHeight, 0);
            }

            this.tabsLandscapeShowAnimator.Start();
        }

        private void HideTabsLandscape()
        {
            if (this.ignoreScrollNotifications)
                return;

            this.ignoreScrollNotifications = true;

            var tabsHeight = this.tabsContainer.Height;

            if (this.tabsLandscapeHideAnimator == null)
            {
                this.tabsLandscapeHideAnimator = ValueAnimator.OfFloat(0, 0 - tabsHeight);
                this.tabsLandscapeHideAnimator.SetDuration(this.applicationBar.MenuAnimationDurationMS);
                this.tabsLandscapeHideAnimator.SetInterpolator(new DecelerateInterpolator());
                // Progress bar height is captured once, when the animator is built. Each frame
                // places the progress bar that many pixels lower than the strip.
                var progressBarHeight = this.progressBar.Height;
                this.tabsLandscapeHideAnimator.Update += (sender, e) =>
                {
                    var translationY = (float)e.Animation.AnimatedValue;
                    this.tabsContainer.TranslationY = translationY;
                    this.progressBar.TranslationY = translationY + progressBarHeight;
                    this.webViewsContainer.TranslationY = this.tabsContainerHeight + translationY;
                };
                this.tabsLandscapeHideAnimator.AnimationEnd += (a, b) =>
                {
                    // The progress bar is brought to the front only on a normal end, not on
                    // cancel.
                    this.progressBar.BringToFront();
                    this.ignoreScrollNotifications = false;
                };
                this.tabsLandscapeHideAnimator.AnimationCancel += (a, b) =>
                {
                    this.ignoreScrollNotifications = false;
                };
            }
            else
            {
                this.tabsLandscapeHideAnimator.SetFloatValues(0, 0 - tabsHeight);
            }

            this.tabsLandscapeHideAnimator.Start();
        }
    }
}
