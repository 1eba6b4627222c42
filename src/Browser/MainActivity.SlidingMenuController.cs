/*
 * Connects the sliding menu to the main view model. Opening reports whether the hub or the
 * launchpad is showing, closing reports the close, and a MakeActiveRequest for the main tabs
 * returns to the page content. The controller attaches to the menu's events in its constructor,
 * but subscribes to the messenger only in InitializeAfterBootstrapper. That method must be called
 * after the activity's Messenger is set.
 */
using System.Threading.Tasks;
using Lanrabex.Browser.ApplicationModel;
using Calcium.Messaging;

namespace Lanrabex.Browser
{
    partial class MainActivity
    {
        private class SlidingMenuController :
            IMessageSubscriber<MakeActiveRequest>
        {
            private readonly MainActivity mainActivity;

            internal SlidingMenuController(MainActivity mainActivity)
            {
                this.mainActivity = mainActivity;

                var menu = this.mainActivity.SlidingMenu;
                menu.Closed += this.HandleSlidingMenuClosed;
                menu.Opened += this.HandleSlidingMenuOpened;
            }
            public void InitializeAfterBootstrapper()
            {
                this.mainActivity.Messenger.Subscribe(this);
            }

            private void HandleSlidingMenuOpened(object sender, System.EventArgs eventArgs)
            {
                // Open notifications wait for bootstrapping to complete. The menu state is read
                // then, not at the moment the menu opened.
                BootstrapperCompletionSignaler.Instance.BootstrappingComplete += (o, args) =>
                {
                    var menu = this.mainActivity.SlidingMenu;
                    var viewModel = this.mainActivity.ViewModel;

                    // The secondary menu is the hub and the primary menu is the launchpad,
                    // matching ShowHub and ShowLaunchpad.
                    if (menu.IsSecondaryMenuShowing)
                    {
                        viewModel.HandleHubShown();
                    }
                    else if (menu.IsMenuShowing)
                    {
                        viewModel.HandleLaunchpadShown();
                    }
                };
            }

            private void HandleSlidingMenuClosed(object sender, System.EventArgs eventArgs)
            {
                var viewModel = this.mainActivity.ViewModel;

                // A close before the view model exists is ignored.
                if (viewModel == null) return;

                viewModel.HandleSlidingMenuClosed();
            }

            internal void ShowHub(bool useAnimation)
            {
                this.mainActivity.SlidingMenu.ShowSecondaryMenu(useAnimation);
            }

            internal void HideHub(bool useAnimation)
            {
                this.mainActivity.SlidingMenu.ShowContent(useAnimation);
            }

            internal void ShowLaunchpad(bool useAnimation)
            {
                this.mainActivity.SlidingMenu.ShowMenu(useAnimation);
            }

            internal void HideLaunchpad(bool useAnimation)
            {
                this.mainActivity.SlidingMenu.ShowContent(useAnimation);
            }

            internal void ShowMainContent(bool useAnimation)
            {
                // Calls ShowContent only when one of the menus is open.
                if (this.mainActivity.SlidingMenu.IsMenuShowing || this.mainActivity.SlidingMenu.IsSecondaryMenuShowing)
                {
                    this.mainActivity.SlidingMenu.ShowContent(useAnimation);
                }
            }

            Task IMessageSubscriber<MakeActiveRequest>.ReceiveMessageAsync(MakeActiveRequest message)
            {
                var id = message.TargetIdToMakeActive;
                var control = message.TargetToMakeActive;

                // A target id of MainTabs, or the view model itself as target, brings the content
                // back with animation.
                if (id == "MainTabs" ||
                    control == this.mainActivity.ViewModel)
                {
                    this.ShowMainContent(true);
                }

                return Task.CompletedTask;
            }
        }
    }
}
