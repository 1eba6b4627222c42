using System;
using System.Linq;
using Android.Widget;
using Calcium;
using Calcium.Services;
using Lanrabex.DeviceSupport.UI;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// Shows the device support part's views in the app's list screen (RecyclerViewActivity).
	/// </summary>
	class KnownViewLauncher : IKnownViewLauncher
	{
		public void ShowSdkChooser(Type dataContextType)
		{
			// Created while the navigation argument is still the chooser's completion action.
			var chooser = (DeviceSdkChooserViewModel)Dependency.ResolveWithType(dataContextType);
			var list = new ListViewModel(() => chooser.Title?.ToString(), chooser.SdkNames) { NoHistory = chooser.NoHistory };
			list.ItemClicked += (_, e) =>
			{
				if (e.Value is SelectableItem item)
					chooser.HandleItemClick(chooser, new AdapterView.ItemClickEventArgs(null, null, chooser.SdkNames.ToList().IndexOf(item), 0));
			};
			Dependency.Resolve<INavigationService>().Navigate(Routes.MenuIdChooser, list);
		}

		public void ShowList(object dataContext, string itemTemplateId)
		{
			int layoutId = (int)typeof(Resource.Layout).GetField(itemTemplateId).GetValue(null);
			Dependency.Resolve<INavigationService>().Navigate(Routes.ListView, new ListViewActivityArgs(dataContext, layoutId));
		}
	}
}
