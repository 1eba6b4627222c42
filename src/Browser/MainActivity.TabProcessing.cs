/*
 * Shows and hides the tab strip, choosing the portrait or landscape animation from the current
 * orientation. ShowTabs and HideTabs check the view model's TabsScrollVisible and return early
 * when the tabs are already in the requested state. The portrait animations share
 * ignoreScrollNotifications with the landscape ones, so only one tab animation runs at a time.
 * Portrait animations reapply margins when they end or are cancelled.
 */
using Android.Animation;
using Android.Content.Res;
using Android.Views.Animations;

namespace Lanrabex.Browser
{
    partial class MainActivity
    {
        private void ShowTabs()
        {
            // The flag is set before animating, so a repeated call returns early even if the
            // animation itself is skipped.
            if (this.ViewModel.TabsScrollVisible)
                return;

            this.ViewModel.TabsScrollVisible = true;

            if (this.Resources.Configuration.Orientation != Orientation.Landscape)
            {
                this.ShowTabsPortrait();
            }
            else
            {
                this.ShowTabsLandscape();
            }
        }

        void ShowTabsPortrait()
        {
            if (this.ignoreScrollNotifications)
                return;

            this.ignoreScrollNotifications = true;

            var tabsHeight = this.tabsContainer.Height;

            // Built on the first call, with the start value taken from the strip height read then.
            // Later calls start it as built.
            if (this.tabsPortraitShowAnimator == null)
            {
                this.tabsPortraitShowAnimator = ValueAnimator.OfFloat(0 - tabsHeight, 0);
                this.tabsPortraitShowAnimator.SetDuration(this.applicationBar.MenuAnimationDurationMS);
                this.tabsPortraitShowAnimator.SetInterpolator(new DecelerateInterpolator());
                this.tabsPortraitShowAnimator.Update += (sender, e) =>
                {
                    var translationY = (float)e.Animation.AnimatedValue;
                    this.tabsContainer.TranslationY = translationY;
                    this.progressBar.TranslationY = translationY;
                    // Same motion as the landscape animation: the strip and progress bar move
                    // together, and the page stays tabsContainerHeight below the strip.
                    this.webViewsContainer.TranslationY = this.tabsContainerHeight + translationY;
                };
                this.tabsPortraitShowAnimator.AnimationEnd += (a, b) =>
                {
                    // Margins are recomputed and the guard cleared whether the slide ended or was
                    // cancelled.
                    this.SetMargins();
                    this.ignoreScrollNotifications = false;
                };
                this.tabsPortraitShowAnimator.AnimationCancel += (a, b) =>
                {
                    this.SetMargins();
                    this.ignoreScrollNotifications = false;
                };
            }

            this.tabsPortraitShowAnimator.Start();
        }

        private void HideTabs()
        {
            // The flag is cleared after the orientation-specific call, whether or not that call
            // started an animation.
            if (this.ViewModel.TabsScrollVisible == false)
                return;

            if (this.Resources.Configuration.Orientation != Orientation.Landscape)
            {
                this.HideTabsPortrait();
            }
            else
            {
                this.HideTabsLandscape();
            }

            this.ViewModel.TabsScrollVisible = false;
        }

        private void HideTabsPortrait()
        {
            if (this.ignoreScrollNotifications)
                return;

            this.ignoreScrollNotifications = true;

            var tabsHeight = this.tabsContainer.Height;
            // The update handler built on the first call keeps that call's value.
            var progressBarHeight = this.progressBar.Height;

            if (this.tabPortraitHideAnimator == null)
            {
                this.tabPortraitHideAnimator = ValueAnimator.OfFloat(0, 0 - tabsHeight);
                this.tabPortraitHideAnimator.SetDuration(this.applicationBar.MenuAnimationDurationMS);
                this.tabPortraitHideAnimator.SetInterpolator(new DecelerateInterpolator());
                this.tabPortraitHideAnimator.Update += (sender, e) =>
                {
                    var translationY = (float)e.Animation.AnimatedValue;
                    this.tabsContainer.TranslationY = translationY;
                    // The progress bar moves progressBarHeight below the strip as the strip slides
                    // up.
                    this.progressBar.TranslationY = translationY + progressBarHeight;
                    this.webViewsContainer.TranslationY = this.tabsContainerHeight + translationY;
                };

                this.tabPortraitHideAnimator.AnimationEnd += (a, b) => CompleteTabsPortraitAnimation();
                this.tabPortraitHideAnimator.AnimationCancel += (a, b) => CompleteTabsPortraitAnimation();
            }
            else
            {
                this.tabPortraitHideAnimator.SetFloatValues(0, 0 - tabsHeight);
            }

            this.tabPortraitHideAnimator.Start();
        }

        /// <summary>
        /// Shared end and cancel handler for the portrait hide animation.
        /// </summary>
        private void CompleteTabsPortraitAnimation()
        {
            this.SetMargins();
            this.ignoreScrollNotifications = false;
        }
    }
}
