/*
 * Hosts the history screen: a search box and an expandable list of grouped history entries from a
 * HistoryViewModel, with an application bar whose size sets the content margins. OnCreate sets the
 * layout, obtains the view model, subscribes to its property changes and calls EnsureLoaded, which
 * wires the search box, adapter, list events, bar and XML bindings once. Search text and child
 * clicks go to the view model, and when groups load, group 0 is opened if none is found open.
 * OnDestroy resets the loaded flag, removes bindings, disposes the adapter and bar, and detaches
 * from the view model.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.UI.Adapters;
using Calcium.UI.Data;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Favourites;
using Lanrabex.Browser.Services;
using Lanrabex.UI;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using ScreenOrientation = Lanrabex.UI.ScreenOrientation;

// ReSharper disable AssignNullToNotNullAttribute

namespace Lanrabex.Browser.Views
{
    /// <summary>
    /// SingleInstance makes this activity the only one in its task. The listed configuration
    /// changes are handled in place, so rotation calls HandleOrientationChanged instead of
    /// recreating the activity.
    /// </summary>
    [Activity (
        Label = "@string/History_Title", 
        Theme="@style/ChildTheme",
        Icon = "@drawable/icon",
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.KeyboardHidden, 
        WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustPan,
        AlwaysRetainTaskState = true,
        LaunchMode = LaunchMode.SingleInstance,
        Exported = false, 
        NoHistory = false
        )]
    internal class HistoryActivity : ActivityBase, IMessageSubscriber<ActionPerformedEvent>
    {
        private readonly XmlBindingApplicator xmlBindingApplicator = new XmlBindingApplicator();
        private int layoutId = Resource.Layout.HistoryView;
        private EditText searchBox;
        private BindableExpandableListAdapter<TreeNodeBase> adapter;
        private ExpandableListView expandableListView;
        private View rootView;
        private View mainContent;
        private ApplicationBar applicationBar;
        /// <summary>
        /// Makes EnsureLoaded wire the screen once; OnDestroy clears it.
        /// </summary>
        private bool loaded;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);

            SetContentView(layoutId);
            rootView = FindViewById(Resource.Id.HistoryThemeRootLayout);

            // Set ViewModel reference
            ViewModel = ViewModel ?? Dependency.Resolve<HistoryViewModel>();
            // Attached before EnsureLoaded so changes to GroupsLoaded or ActiveIdle reach the
            // handler; OnDestroy removes it.
            ViewModel.PropertyChanged += HandleViewModelPropertyChanged;
            
            EnsureLoaded();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // As in the favourites screen, OnPause clears only TabHostActive, so Active stays true
            // once resumed.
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

        protected override void OnDestroy()
        {
            // Cleared first so that EnsureLoaded would rebuild everything on this instance.
            loaded = false;

            SafeExecutor.ExecuteSafely(() => xmlBindingApplicator.RemoveBindings());
            SafeExecutor.ExecuteSafely(() => adapter?.Dispose());
            SafeExecutor.ExecuteSafely(() => applicationBar?.Dispose());

            SafeExecutor.ExecuteSafely(() =>
            {
                var viewModel = (HistoryViewModel)ViewModel;

                if (viewModel != null)
                    viewModel.PropertyChanged -= HandleViewModelPropertyChanged;
            });

            base.OnDestroy();
        }

        private void EnsureLoaded()
        {
            if (loaded) return;

            // Set before any wiring, so a nested EnsureLoaded call made during setup returns at
            // once.
            loaded = true;       
            
            // Load references
            searchBox = FindViewById<EditText>(Resource.Id.HistorySearchEditText);

            // Add event handlers       
            searchBox.TextChanged += HandleSearchTextChanged;

            // Bindings
            var list = HistoryViewModel.HistoryGroupedLists;
            // Each group row uses GroupHeader and each child row uses HistoryListItem. The grouped
            // lists are read from the view model at this moment.
            adapter = new BindableExpandableListAdapter<TreeNodeBase>(list, Resource.Layout.GroupHeader, GetLayoutIdForListItem);
            adapter.ViewUtility = new HistoryViewUtility(this);

            // Setup dynamic listview
            expandableListView = FindViewById<ExpandableListView>(Resource.Id.HistoryExpandableListView);
            expandableListView.SetAdapter(adapter);
            expandableListView.ExpandGroup(0);
            expandableListView.GroupExpand += ExpandableListViewOnGroupExpand;

            expandableListView.ItemLongClick += HandleItemLongClick;
            expandableListView.ChildClick += HandleItemClick;

            // SetMargins applies its margins to this content layout, not to the list itself.
            mainContent = FindViewById<View>(Resource.Id.HistoryContentLayout);

            applicationBar = FindViewById<ApplicationBar>(Resource.Id.HistoryApplicationBar);
            applicationBar.ApplyBindings();
            // The bar is bound and laid out before SetMargins reads its NormalWidth and
            // NormalHeight.
            applicationBar.PerformDeferredLayout();

            // when we're starting fresh (thanks to Android) we need to initially setup position and margins
            var currentOrientation = Resources.Configuration.Orientation.ToScreenOrientation();
            BeginInvoke(() => SetMargins(currentOrientation), 0);

            xmlBindingApplicator.ApplyBindings(rootView, ViewModel, layoutId);         
        }

        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(TabViewModel.UIFocussed):
                    break;
                // Ensures the views exist, then checks group indices from 0 up to the list view's
                // ChildCount, which is the number of child views currently laid out. Group 0 opens
                // only if none of those is expanded. The return here just ends the handler, the
                // same as break.
                case nameof(HistoryViewModel.GroupsLoaded):
                    EnsureLoaded();

                    var childCount = expandableListView.ChildCount;
                    var isGroupExpanded = false;

                    for (var i = 0; i < childCount; i++)
                    {
                        if (expandableListView.IsGroupExpanded(i))
                        {
                            isGroupExpanded = true;
                            break;
                        }
                    }

                    if (isGroupExpanded) return;

                    expandableListView.ExpandGroup(0);

                    break;
                case nameof(HistoryViewModel.TabHostActive):
                    break;
                case nameof(HistoryViewModel.ActiveIdle):
                    EnsureLoaded();
                    break;
            }
        }

        private void HandleItemClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            if (e.ClickedView is HistoryItemView itemView)
                HistoryViewModel.PerformItemDefaultAction(itemView.HistoryItem);
        }

        private void HandleItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
           
        }

        private void ExpandableListViewOnGroupExpand(object sender, ExpandableListView.GroupExpandEventArgs e)
        {
        }

        private int GetLayoutIdForListItem(TreeNodeBase arg)
        {
            return Resource.Layout.HistoryListItem;
        }

        private void HandleSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            // Null text is passed as a null string, and the null-conditional call skips everything
            // if there is no view model.
            HistoryViewModel?.HandleSearchTextChanged(e.Text?.ToString());
        }

        /// <summary>
        /// Casts on every read and throws if ViewModel is another type.
        /// </summary>
        private HistoryViewModel HistoryViewModel => (HistoryViewModel)ViewModel;

        protected override void HandleOrientationChanged(ScreenOrientation newOrientation)
        {
            SetMargins(newOrientation);
        }

        private void SetMargins(ScreenOrientation newOrientation)
        {
            // Landscape sets the first margin value to the bar's NormalWidth and the last to 0;
            // portrait sets the first to 0 and the last to NormalHeight.
            if (newOrientation.IsLandscape())
                mainContent.SetMargin(applicationBar.NormalWidth, null, null, 0);
            else
                mainContent.SetMargin(0, null, null, applicationBar.NormalHeight);
        }

        /// <summary>
        /// Holds the activity so that each call reads its current HistoryViewModel. It reports one
        /// group type and one child type, with stable ids.
        /// </summary>
        private class HistoryViewUtility : IExpandableListViewUtility
        {
            private readonly HistoryActivity activity;

            public bool HasStableIds { get; } = true;

            internal HistoryViewUtility(HistoryActivity activity)
            {
                this.activity = activity;
            }

            public int GetViewType(object listItemDataContext, int groupPosition, int childPosition)
            {
                return 0;
            }

            public long GetGroupId(int groupIndex)
            {
                var casted = activity.HistoryViewModel;
                var folderGroups = casted.HistoryGroupedLists;

                // Returns id 0 for an empty list instead of indexing it; otherwise groupIndex must
                // be within HistoryGroupedLists.
                return !folderGroups.Any() ? 0 : folderGroups[groupIndex].ListId;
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
            // Also closes for any SharingHistoryViewModel performer, not only for this screen's
            // view model.
            if (message.Performer == ViewModel || message.Performer is SharingHistoryViewModel)
                OnBackPressed();

            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Row view for one history entry; HandleItemClick passes its HistoryItem to the view model.
    /// </summary>
    public class HistoryItemView : LinearLayout
    {
        public HistoryItem HistoryItem { get; set; }
        public HistoryItemView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public HistoryItemView(Context context) : base(context)
        {
        }

        public HistoryItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public HistoryItemView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public HistoryItemView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }
    }
}
