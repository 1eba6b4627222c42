/*
 * Builds an about screen from one layout: once the view is initialized it looks up a list view and
 * the main scroll view. Then, over two deferred UI passes, it sizes the list from its children and
 * returns the scroll view to the top. Every constructor hands the same layout id to the base
 * class.
 */
namespace Lanrabex.Browser.Views
{
	using System;
	using Android.Content;
	using Android.Util;
	using Android.Widget;
	using Lanrabex.Browser.UI;
	using Calcium.UI;
	using Android.Runtime;
	using Android.Views;
	using Calcium;

	public class AboutView : ViewBase
	{
		ListView translatorsListView;
		ScrollView scrollView;

		protected override void InitializeView()
		{
			this.translatorsListView = base.FindViewById<ListView>(Resource.Id.ListView);

			this.scrollView = this.FindViewById<ScrollView>(Resource.Id.ScrollViewMain);
			// With fading off, the scrollbar stays visible on the long about content.
			this.scrollView.ScrollbarFadingEnabled = false;

			// Measuring waits a UI pass so the list's children exist; 200 dp caps the height of
			// each item.
			this.BeginInvoke(() =>
			{
				int itemMaxHeight = DipsPixelTranslator.TranslateDipsToPixels(200);
				this.translatorsListView.SetListViewHeightBasedOnChildren(itemMaxHeight);

				// A second deferral scrolls back to the top after the list height change has moved
				// the content.
				this.BeginInvoke(() =>
				{
					this.scrollView.FullScroll(FocusSearchDirection.Up);
					this.scrollView.SmoothScrollTo(0, 0);
				});
			});
		}

		/// <summary>
		/// The runtime uses this constructor when it wraps an existing Java object.
		/// </summary>
		public AboutView(IntPtr javaReference, JniHandleOwnership transfer) : 
			   base(javaReference, transfer, AboutView.LayoutResourceId) { }

		public AboutView(Context context)
			: base(context, AboutView.LayoutResourceId)
		{ }

		public AboutView(Context context, IAttributeSet attrs)
			: base(context, attrs, AboutView.LayoutResourceId)
		{ }

		public AboutView(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr, AboutView.LayoutResourceId)
		{ }

		public AboutView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base(context, attrs, defStyleAttr, defStyleRes, AboutView.LayoutResourceId)
		{ }

		/// <summary>
		/// Every constructor reads this id, so changing it changes the layout they all inflate.
		/// </summary>
		public static int LayoutResourceId { get; } = Resource.Layout.about;
	}
}
