using System.Collections;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Support.V7.Widget;
using Android.Views;
using Calcium.ComponentModel;
using Calcium.UserOptionsModel;
using Lanrabex.Browser.UI;
using Lanrabex.UI.Xaml.Data;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// Lists the options its data context provides (an IProvider of option reader-writers, such as
	/// a device configuration view model), each in the layout of its option template.
	/// </summary>
	[Activity(Label = "@string/Options_Title", Icon = "@drawable/icon", Theme = "@style/ChildTheme",
		ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize,
		WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden, Exported = false)]
	public class OptionListActivity : ReusableActivity
	{
		RecyclerView recyclerView;

		protected override int LayoutId => Resource.Layout.OptionList;

		protected override void OnContentViewSet()
		{
			var options = (DataContext as IProvider<IList<IUserOptionReaderWriter>>)?.ProvidedItem ?? new List<IUserOptionReaderWriter>();
			recyclerView = FindViewById<RecyclerView>(Resource.Id.OptionList_RecyclerView);
			recyclerView.SetLayoutManager(new LinearLayoutManager(this));
			recyclerView.SetAdapter(new BindingRecyclerViewAdapter((IList)options, new OptionViewAdapterUtility((IList)options)));
		}

		protected override void OnDestroy()
		{
			recyclerView?.SetAdapter(null);
			base.OnDestroy();
		}
	}

	/// <summary>Gives each option the layout of its template (OptionLayoutMappings); options are not dragged.</summary>
	class OptionViewAdapterUtility : IViewAdapterUtility
	{
		readonly IList options;

		public OptionViewAdapterUtility(IList options)
		{
			this.options = options;
		}

		public int GetViewType(object listItem, int position) => OptionLayoutMappings.GetLayoutId((IUserOptionReaderWriter)listItem);

		public bool AllowDrag(object dataContext, int position) => false;

		public object GetDataContext(int position) => options[position];

		public int GetItemViewLayoutId(object dataContext, int position) => OptionLayoutMappings.GetLayoutId((IUserOptionReaderWriter)dataContext);

		public int GetItemCount(int listSize) => listSize;

		/// <summary>The appearance row's entries open the options view model's choosers (wired once per row view).</summary>
		public void UponBind(View view, object dataContext, int position)
		{
			var tabFill = view.FindViewById(Resource.Id.Options_Theme_BrowserTabFillColor_Title);
			if (tabFill == null || tabFill.HasOnClickListeners)
				return;
			var options = Calcium.Dependency.Resolve<OptionsViewModel>();
			tabFill.Click += (sender, e) => options.ChooseBrowserTabFillColor();
			view.FindViewById(Resource.Id.Options_Theme_ApplicationBarBackground_Title).Click += (sender, e) => options.ChooseAppBarBackgroundColor();
			view.FindViewById(Resource.Id.Options_Theme_AccentColor_Title).Click += (sender, e) => options.ChooseAccentColor();
		}

		public long GetItemId(object dataContext, int position) => position;
	}
}
