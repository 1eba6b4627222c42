/*
 * Hosts the favourites screen: an expandable list of folder groups from a FavouritesViewModel,
 * with an application bar beside or beneath it depending on orientation. OnCreate sets the layout,
 * obtains the view model and subscribes to its property changes, then Load wires the adapter, list
 * events, margins and XML bindings once, guarded by the loaded flag. Click and long-press handlers
 * turn list positions into favourites or folder groups and forward them to the view model.
 * OnDestroy removes bindings, disposes the adapter and bar, and detaches from the view model and
 * messenger; an ActionPerformedEvent from this view model closes the screen.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.Collections;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.UI.Adapters;
using Calcium.UI.Data;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Favourites;
using Lanrabex.UI;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using ScreenOrientation = Lanrabex.UI.ScreenOrientation;

// ReSharper disable AssignNullToNotNullAttribute

namespace Lanrabex.Browser.Views
{
    /// <summary>
    /// Screen size, orientation and keyboard changes are handled in place, so rotation does not
    /// recreate the activity and HandleOrientationChanged re-applies the margins instead.
    /// </summary>
    [Activity (
        Label = "@string/Favourites_Title", 
        Icon = "@drawable/icon", 
        Theme = "@style/ChildTheme",
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.KeyboardHidden, 
        WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden,
        AlwaysRetainTaskState = true,
        Exported = false
        )]
    public class FavouritesActivity : ActivityBase, IMessageSubscriber<ActionPerformedEvent>
    {
        /// <summary>
        /// Load applies the layout's XML bindings through this and OnDestroy removes them.
        /// </summary>
        private XmlBindingApplicator xmlBindingApplicator = new XmlBindingApplicator();
        private ExpandableListView expandableListView;
        private BindableExpandableListAdapter<ITreeNode> adapter;
        private readonly int layoutId = Resource.Layout.FavouritesView;
        private ApplicationBar applicationBar;

        private View rootView;
        /// <summary>
        /// Makes Load run its wiring once; OnDestroy resets it to false.
        /// </summary>
        private bool loaded;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // SupportActionBar is null when the theme has no support action bar; otherwise this
            // shows the up arrow.
            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);

            SetContentView(layoutId);
            rootView = FindViewById(Resource.Id.FavouritesThemeRootLayout);

            // Reuses a view model that is already set and resolves a new FavouritesViewModel only
            // when none is. The casts elsewhere need it to be both a FavouritesViewModel and a
            // TabViewModel.
            ViewModel = ViewModel ?? Dependency.Resolve<FavouritesViewModel>();
            // Subscribed before Load so early property changes can reach EnsureLoaded; OnDestroy
            // detaches it.
            ViewModel.PropertyChanged += HandleViewModelPropertyChanged;

            Load();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // OnResume sets both flags to true, but OnPause clears only TabHostActive, so Active
            // stays true after the first resume.
            var viewModel = (TabViewModel)ViewModel;
            viewModel.TabHostActive = true;
            viewModel.Active = true;
        }

        protected override void OnPause()
        {
            var viewModel = (TabViewModel)ViewModel;
            viewModel.TabHostActive = false;
            base.OnPause();
        }

        private void Load()
        {
            if (loaded) return;
            
            loaded = true;

            // Registers for ActionPerformedEvent, handled in ReceiveMessageAsync; OnDestroy
            // unsubscribes.
            Dependency.Resolve<IMessenger>().Subscribe(this);

            // Set Reference to View and ViewModel
            expandableListView = rootView.FindViewById<ExpandableListView>(Resource.Id.FavouritesListView);
            // The bar is bound and laid out before SetMargins runs, because SetMargins reads its
            // NormalWidth and NormalHeight.
            applicationBar = rootView.FindViewById<ApplicationBar>(Resource.Id.FavouritesApplicationBar);
            
            // Apply Bindings for nested view
            applicationBar.ApplyBindings();

            // apply the itemsource earlier, ready to snap automatically when applicationbar is small
            applicationBar.PerformDeferredLayout();

            var viewModel = GetFavouritesViewModel();
            // The view model gets the same bar instance that this activity disposes in OnDestroy.
            viewModel.ApplicationBar = applicationBar;

            ObservableMultiList<GroupedList<ITreeNode>> folderGroups = viewModel.FolderGroups;
            // Groups use the GroupHeader layout, and children get their layout from
            // GetLayoutIdForListItem, which accepts only Favourite content.
            adapter = new BindableExpandableListAdapter<ITreeNode>(folderGroups, Resource.Layout.GroupHeader, GetLayoutIdForListItem)
            {
                ViewUtility = new FavouritesViewUtility(GetFavouritesViewModel)
            };
            expandableListView.SetAdapter(adapter);

            // Group 0 is opened before GroupExpand is attached, so the handler below does not run
            // for this first expansion.
            expandableListView.ExpandGroup(0);
            expandableListView.GroupExpand += ExpandableListViewOnGroupExpand;

            expandableListView.ItemLongClick += HandleItemLongClick;
            expandableListView.ChildClick += HandleItemClick;

            // when we're starting fresh (thanks to Android) we need to initially setup position and margins
            var currentOrientation = Resources.Configuration.Orientation.ToScreenOrientation();
            BeginInvoke(() => SetMargins(currentOrientation), 0);

            xmlBindingApplicator.ApplyBindings(rootView, ViewModel, layoutId);
        }

        /// <summary>
        /// Lets the property-change handler start loading if it has not happened yet, for example
        /// after OnDestroy has reset the flag.
        /// </summary>
        private void EnsureLoaded()
        {
            if (!loaded) Load();
        }

        protected override void HandleOrientationChanged(ScreenOrientation newOrientation)
        {
            SetMargins(newOrientation);
        }

        /// <summary>
        /// In landscape the list's first margin value becomes the bar's NormalWidth and the last
        /// becomes 0. In portrait the first is 0 and the last is NormalHeight. The two middle
        /// values are passed as null.
        /// </summary>
        private void SetMargins(ScreenOrientation newOrientation)
        {
            if (newOrientation.IsLandscape())
                expandableListView.SetMargin(applicationBar.NormalWidth, null, null, 0);
            else
                expandableListView.SetMargin(0, null, null, applicationBar.NormalHeight);
        }

        /// <summary>
        /// e.Position is a flat row index in which each group header and each child of an expanded
        /// group count as one row.
        /// </summary>
        private void HandleItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            var packedPosition = ExpandableListView.GetPackedPositionType(e.Id);
            var viewModel = GetFavouritesViewModel();
            var index = e.Position;

            if (packedPosition == PackedPositionType.Group) // group
            {
                // Walks the groups counting rows, one for the header and one per child of an
                // expanded group, until the counter reaches the pressed header's flat position.
                // With expanded groups of 2 and 3 children, headers sit at positions 0 and 3.
                var i = 0;
                var groupIndex = 0;

                GroupedList<ITreeNode> selectedGroup = null;

                foreach (var group in viewModel.FolderGroups)
                {
                    if (i == index)
                    {
                        selectedGroup = group;
                        break;
                    }

                    i++;

                    if (expandableListView.IsGroupExpanded(groupIndex++))
                        foreach (var child in group)
                            i++;
                }

                // Passes the flat position, not the group index, together with the group. When no
                // header matches, the press is ignored.
                if (selectedGroup != null)
                    viewModel.HandleFolderLongPress(e.Position, selectedGroup);
            }

            // For child rows the counter starts at 0 for the first header. It rises once per child
            // of an expanded group before comparing, and once more after each group for the next
            // header. With expanded groups of 2 and 3 children, pressing position 5 counts 1 and
            // 2, then 3 for the second header, then 4 and 5, and so selects the second child of
            // the second group.
            if (packedPosition == PackedPositionType.Child) // child
            {
                var childIndex = 0;
                var childGroupIndex = 0;
                ITreeNode selectedChild = null;

                foreach (var group in viewModel.FolderGroups)
                {
                    if (expandableListView.IsGroupExpanded(childGroupIndex++))
                    {
                        foreach (var child in group)
                        {
                            childIndex++;

                            if (childIndex == index)
                            {
                                selectedChild = child;
                                // This leaves only the inner loop. Later counts exceed the index,
                                // so selectedChild is not replaced.
                                break;
                            }
                        }
                    }

                    childIndex++;
                }

                if (selectedChild != null)
                    viewModel.HandleItemLongPress(selectedChild);
            }
        }

        private void ExpandableListViewOnGroupExpand(object sender, ExpandableListView.GroupExpandEventArgs e)
        {
            // Stores the last expanded group on the view model. The ExpandedGroupIndex case below
            // expands whatever index the view model reports when that property changes.
            GetFavouritesViewModel().ExpandedGroupIndex = e.GroupPosition;
        }

        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var viewModel = GetFavouritesViewModel();
            // The UIFocussed and TabHostActive cases do nothing, and any property name not listed
            // is ignored.
            switch (e.PropertyName)
            {
                case nameof(TabViewModel.UIFocussed):
                    break;
                // EnsureLoaded makes sure the list view exists first, and negative indices are
                // skipped, so only a non-negative index expands a group.
                case nameof(viewModel.ExpandedGroupIndex):
                    EnsureLoaded();
                    var index = viewModel.ExpandedGroupIndex;
                    if (index >= 0)
                        expandableListView.ExpandGroup(index);
                    break;
                case nameof(viewModel.TabHostActive):
                    break;
                case nameof(viewModel.ActiveIdle):
                    EnsureLoaded();
                    break;
                case nameof(viewModel.IncrementalLoadReady):
                    // Loads only when the flag is true; a change to false does nothing.
                    if (viewModel.IncrementalLoadReady) EnsureLoaded();
                    break;
            }

        }

        private int GetLayoutIdForListItem(ITreeNode leafNode)
        {
            var node = leafNode.Content;

            if (node is Favourite) return Resource.Layout.FavouriteListItem;

            // Any other content type throws, so every child node in FolderGroups must hold a
            // Favourite.
            throw new Exception("Unknown folder node content in FavouritesFragment: " + node);
        }

        /// <summary>
        /// A direct cast: it throws InvalidCastException if ViewModel is another type and returns
        /// null when ViewModel is null.
        /// </summary>
        private FavouritesViewModel GetFavouritesViewModel()
        {
            return (FavouritesViewModel)ViewModel;
        }

        protected override void OnDestroy()
        {
            SafeExecutor.ExecuteSafely(() => xmlBindingApplicator?.RemoveBindings());
            SafeExecutor.ExecuteSafely(() => adapter?.Dispose());
            SafeExecutor.ExecuteSafely(() => applicationBar?.Dispose());

            // Reset so that a later Load on this instance would wire everything again.
            loaded = false;

            // The cast happens inside the guarded block, and a null view model skips the detach.
            SafeExecutor.ExecuteSafely(() =>
            {
                var viewModel = (FavouritesViewModel)ViewModel;

                if (viewModel != null)
                    viewModel.PropertyChanged -= HandleViewModelPropertyChanged;
            });
            
            SafeExecutor.ExecuteSafely(() => Dependency.Resolve<IMessenger>().Unsubscribe(this));
            base.OnDestroy();
        }

        private void HandleItemClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // Only FavouriteView rows carry a Favourite; clicks on other views are ignored.
            if (e.ClickedView is FavouriteView favouriteView)
                GetFavouritesViewModel().PerformItemDefaultAction(favouriteView.Favourite);
        }

        /// <summary>
        /// Gives the adapter one group type and one child type, with stable ids taken from each
        /// group's ListId.
        /// </summary>
        private class FavouritesViewUtility : IExpandableListViewUtility
        {
            public bool HasStableIds { get; } = true;

            /// <summary>
            /// A delegate rather than a stored view model, so each call reads the activity's
            /// current ViewModel.
            /// </summary>
            private readonly Func<FavouritesViewModel> viewModelFunc;

            internal FavouritesViewUtility(Func<FavouritesViewModel> viewModelFunc)
            {
                this.viewModelFunc = viewModelFunc;
            }

            public int GetViewType(object listItemDataContext, int groupPosition, int childPosition)
            {
                return 0;
            }

            public long GetGroupId(int groupIndex)
            {
                var casted = viewModelFunc();
                var folderGroups = casted.FolderGroups;

                // Returns 0 when there are no groups; otherwise it indexes FolderGroups directly,
                // so groupIndex must be in range.
                return folderGroups.Count < 1 ? 0 : folderGroups[groupIndex].ListId;
            }

            public int GetGroupType(int groupIndex)
            {
                return 0;
            }

            public int ChildTypeCount => 1;
            public int GroupTypeCount => 1;
        }

        public Task ReceiveMessageAsync(ActionPerformedEvent message)
        {
            // Only events whose performer is this screen's view model close it through
            // OnBackPressed.
            if (message.Performer == ViewModel) OnBackPressed();

            return Task.CompletedTask;
        }
    }
}
