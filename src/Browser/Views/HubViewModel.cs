/*
 * A single-instance hub hosting the history, favourites and options tabs, resolved from the
 * container in that order, with the first made current at construction. The view reports position
 * changes, which set the current tab and flip every tab's Active flag or notify each tab of
 * animation end. The hub's own Active value is pushed to every tab's TabHostActive. A rightward
 * horizontal fling or swipe-out closes the hub by publishing a hide request.
 */
using Calcium;
using Calcium.ComponentModel;
using Calcium.Services;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.UI;
using System;
using System.Collections.ObjectModel;

namespace Lanrabex.Browser.Views
{
    public class HubViewModel : CustomViewModel
    {
        /// <summary>
        /// Set by the first construction and never reset; a second construction throws.
        /// </summary>
        private static bool instanceCreated;

        public HubViewModel()
        {
            if (instanceCreated)
            {
                throw new Exception($"Only one instance of {nameof(HubViewModel)} is allowed.");
            }

            instanceCreated = true;

            TabViewModels.Add(Dependency.Resolve<HistoryViewModel>());
            TabViewModels.Add(Dependency.Resolve<FavouritesViewModel>());
            TabViewModels.Add(Dependency.Resolve<OptionsViewModel>());

            // Makes the history tab current and active from the start.
            HandleCurrentTabChanged(0);
        }

        public ObservableCollection<ITabViewModel> TabViewModels => tabViewModels;

        private readonly ObservableCollection<ITabViewModel> tabViewModels = new ObservableCollection<ITabViewModel>();

        public TabViewModel CurrentTabViewModel
        {
            get => currentTabViewModel;
            set => Set(ref currentTabViewModel, value);
        }

        /// <summary>
        /// Propagates only when the value actually changed. Every tab must be a TabViewModel, or
        /// the cast throws.
        /// </summary>
        public override bool Active
        {
            get => active;
            set
            {
                var result = Set(ref active, value);

                if (result == AssignmentResult.Success)
                {
                    foreach (var tab in tabViewModels)
                    {
                        ((TabViewModel)tab).TabHostActive = value;
                    }
                }
            }
        }

        private TabViewModel currentTabViewModel;

        /// <summary>
        /// A negative position clears the current tab without touching any Active flags. Otherwise
        /// every tab is deactivated first and then the chosen one activated, so exactly one ends up
        /// active. A position past the end throws.
        /// </summary>
        public void HandleCurrentTabChanged(int newPostion)
        {
            if (newPostion < 0)
            {
                CurrentTabViewModel = null;
                return;
            }

            var tabViewModel = tabViewModels[newPostion];
            CurrentTabViewModel = (TabViewModel)tabViewModel;

            foreach (var vm in tabViewModels)
            {
                vm.Active = false;
            }

            if (currentTabViewModel != null)
            {
                currentTabViewModel.Active = true;
            }
        }

        /// <summary>
        /// Notifies each non-selected tab that its animation ended inactive and the selected tab
        /// that it ended active.
        /// </summary>
        public void HandleTabChanged(int newPostion)
        {
            if (newPostion < 0)
            {
                CurrentTabViewModel = null;
                return;
            }

            var tabViewModel = tabViewModels[newPostion];
            CurrentTabViewModel = (TabViewModel)tabViewModel;

            foreach (TabViewModel tab in tabViewModels)
            {
                if (tab != tabViewModel)
                {
                    tab.UponActiveAnimationEnd(false);
                }
            }

            currentTabViewModel?.UponActiveAnimationEnd(true);
        }

        /// <summary>
        /// Returns true, meaning the fling was consumed, only for a horizontal rightward swipe
        /// while the first tab is current; all other flings return false.
        /// </summary>
        public bool HandleFling(float velocityX, float velocityY)
        {
            bool isHorizontal;
            var swipeDirection = SwipeDetector.DetectSwiped(velocityX, velocityY, out isHorizontal);

            if (swipeDirection.HasValue && isHorizontal)
            {
                switch (swipeDirection)
                {
                    case SwipeDirection.Right:
                        {
                            if (tabViewModels[0] == CurrentTabViewModel)
                            {
                                SignalMenuShouldClose();
                                return true;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            return false;
        }

        private void SignalMenuShouldClose()
        {
            // The publish is not awaited.
            Dependency.Resolve<IMessenger>().PublishAsync(new ChangeVisibilityRequest<HubViewModel>(this, ViewVisibility.Hidden));
        }

        public void UponSwipeOut(SwipeDirection swipeDirection)
        {
            if (swipeDirection == SwipeDirection.Right)
            {
                SignalMenuShouldClose();
            }
        }
    }
}
