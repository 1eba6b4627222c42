using System;
using Android.App;
using Android.Views;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// Lays a view over an activity's content, filling it; the returned action takes it off again.
	/// </summary>
	static class ViewOverlayer
	{
		public static Action OverlayView(Activity activity, View view)
		{
			var content = (ViewGroup)activity.Window.DecorView.FindViewById(global::Android.Resource.Id.Content);
			content.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			return () => content.RemoveView(view);
		}
	}
}
