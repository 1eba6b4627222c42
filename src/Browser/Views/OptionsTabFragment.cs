/*
 * Shows one options tab as a vertical list, with a binding adapter over Options that shares the
 * same list with OptionViewAdapterUtility. ViewModel and Options are set by whoever creates the
 * fragment, before its view is built. The adapter is detached again when the view is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Calcium.UserOptionsModel;
using Lanrabex.UI.Xaml.Data;
using Fragment = Android.Support.V4.App.Fragment;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// One page of the options screen: a list of the tab's options, each in its template's layout.
	/// </summary>
	public class OptionsTabFragment : Fragment, IOptionsTabView
	{
		RecyclerView recyclerView;

		public ITabViewModel ViewModel { get; set; }

		public IList<IUserOptionReaderWriter> Options { get; set; }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.OptionsTab, container, false);
			// A null Options becomes an empty list, so the adapter never receives null.
			var options = (IList)(Options ?? new List<IUserOptionReaderWriter>());
			recyclerView = view.FindViewById<RecyclerView>(Resource.Id.OptionsTab_RecyclerView);
			recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
			recyclerView.SetAdapter(new BindingRecyclerViewAdapter(options, new OptionViewAdapterUtility(options)));
			return view;
		}

		public override void OnDestroyView()
		{
			// The null check covers a destroy before OnCreateView assigned the list.
			recyclerView?.SetAdapter(null);
			base.OnDestroyView();
		}
	}
}
