/*
 * Tracks scrolling in the selected tab to hide or bring back the tab headers and app bar. It also
 * holds a few settings helpers. The scroll handlers share startScrollTopOffset, which records
 * where a gesture began and goes back to -1 when scrolling stops. A rise of more than 20 pixels
 * from that start hides the headers; a drop of more than 20 brings them back.
 */
using Lanrabex.UI;
using Lanrabex.UI.Controls;
using System;

namespace Lanrabex.Browser.Views
{
    partial class MainViewModel
    {
        #region Peek Experience

        #region Fields

        private bool messageShown;
        private bool visualStatesInitialized;
        /// <summary>
        /// Set by InitializeAux on its first pass, so later passes only process the query string.
        /// </summary>
        private bool viewModelRestored;
        private volatile bool waitingForBackButton;
        private object pageScraper;

        #endregion Fields

        #region Constants

        /// <summary>
        /// Settings key holding the main view's XML, read and parsed by InitializeAux.
        /// </summary>
        public const string MainViewSettingKey = "MainView";

        #endregion Constants

        #region Fields

        private bool fullScreen;
        private BrowserModel.BrowserViewModel selectedBrowserViewModel;
        internal static bool returnDuringDebug;
        private bool openNextLinkInNewTab;
        private BrowserModel.BrowserViewModel viewModelBeingEdited;
        private bool systemTrayVisible;
        private Android.Graphics.Color tabFillColor;
        private Android.Graphics.Color appBarBackgroundColor;
        private ScreenOrientation? orientation_useProperty;
        private bool menuVisible;
        private bool tabHeaderVisibleOld;

        private const string addressBarLocationBubbleKey = "AddressBarLocationBubble";
        private bool addressBarLocationSet;

        private Lanrabex.Cloud.Licensing.EligibleUpgradeResponse eligibleUpgradeResponse;
        private bool waitingForEligibleUpgradeResponse;

        #endregion Fields

        #region Behaviors

        private void UponSelectedBrowserTouchingChanged()
        {
        }

        private void UponSelectedBrowserScrollOffsetChanged()
        {
            if (selectedBrowserViewModel == null)
            {
                return;
            }

            // Only scrolling the tab marks as affecting the bars is measured; any other state
            // resets the gesture start.
            if (selectedBrowserViewModel.Scrolling && selectedBrowserViewModel.ManipulationAffectsTabAndAppBarVisibility)
            {
                var scrollTop = selectedBrowserViewModel.ScrollTopOffset;

                // When the gesture start was never recorded (-1), the current offset becomes the
                // start.
                if (startScrollTopOffset == -1)
                {
                    startScrollTopOffset = scrollTop;
                }
                // For example, start 100 and now 125 gives 25, which is over 20. Headers hide if
                // they are visible and MinimizeAppBarOnScroll is set, and in portrait the bar is
                // also minimized. Now 75 gives -25, which is under -20, and the headers return
                // unless full screen is on.
                int offsetTop = scrollTop - startScrollTopOffset;
                if (offsetTop > ScrollActivateOffsetPixels)
                {
                    if (this.tabHeadersVisible && this.AppSettings.MinimizeAppBarOnScroll)
                    {
                        if (Orientation.IsPortrait())
                        {
                            ApplicationBarMode = ApplicationBarMode.Minimized;
                        }

                        TabHeadersVisible = false;
                    }
                }
                else if (offsetTop < ScrollMinOffsetPixels && !tabHeadersVisible && !this.fullScreen)
                {
                    SetDefaultApplicationBarMode();

                    TabHeadersVisible = true;
                }
            }
            else
            {
                startScrollTopOffset = -1;
            }
        }

        private const int ScrollMinOffsetPixels = -20;
        private const int ScrollActivateOffsetPixels = 20;

        /// <summary>
        /// Records the gesture start as scrolling begins, so the offset handler measures from
        /// there; clears it when scrolling ends.
        /// </summary>
        private void UponSelectedBrowserScrollingChanged()
        {
            if (selectedBrowserViewModel == null)
            {
                return;
            }

            if (selectedBrowserViewModel.Scrolling)
            {
                var scrollTop = selectedBrowserViewModel.ScrollTopOffset;
                if (startScrollTopOffset == -1)
                {
                    startScrollTopOffset = scrollTop;
                }
            }
            else
            {
                startScrollTopOffset = -1;
            }
        }

        private void ResetScrollingState()
        {
            startScrollTopOffset = -1;
        }

        #endregion Behaviors

        #endregion Peek Experience

        #region Private Methods

        #region Private methods

        /// <summary>
        /// Flips the current PrivateBrowsingEnabled setting through SetPrivateBrowsingState.
        /// </summary>
        private async void TogglePrivateBrowsing()
        {
            await SetPrivateBrowsingState(!Lanrabex.Browser.AppSettings.Instance.PrivateBrowsingEnabled);
        }

        /// <summary>
        /// False if private browsing, delete-data-on-exit or a launch passcode is on; true only
        /// when none of them is.
        /// </summary>
        internal bool ShouldCaptureDeactivationScreenshot
        {
            get
            {
                return !Lanrabex.Browser.AppSettings.Instance.PrivateBrowsingEnabled &&
                       !Lanrabex.Browser.AppSettings.Instance.DeleteDataOnExit &&
                       !this.AppSettings.LaunchPasscodeRequired;
            }
        }

        private void SetAcceptCookieState(bool acceptCookies)
        {
            this.browserController.AcceptsCookies = acceptCookies;
        }

        #endregion Private methods

        #endregion Private Methods
    }
}
