/*
 * View that inflates the industrial_about layout and keeps its scroll bar permanently visible.
 * Each constructor matches one of the standard Android view constructors and passes the same
 * layout id to ViewBase; InitializeView then finds the layout's ScrollView.
 */
namespace Lanrabex.Browser.Views
{
	using System;
	using Android.Content;
	using Android.Util;
	using Android.Widget;
	using Lanrabex.Browser.UI;

	public class IndustrialAboutView : ViewBase
	{
		ScrollView scrollView;

		protected override void InitializeView()
		{
			// The layout must contain a ScrollView with this id, or the next line throws.
			this.scrollView = this.FindViewById<ScrollView>(Resource.Id.ScrollView);
			// Turning off fading keeps the scroll bar on screen, so readers can see that the text
			// scrolls.
			this.scrollView.ScrollbarFadingEnabled = false;
		}

		public IndustrialAboutView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : 
			   base(javaReference, transfer, IndustrialAboutView.LayoutResourceId) { }

		public IndustrialAboutView(Context context)
			: base(context, IndustrialAboutView.LayoutResourceId)
		{ }

		public IndustrialAboutView(Context context, IAttributeSet attrs)
			: base(context, attrs, IndustrialAboutView.LayoutResourceId)
		{ }

		public IndustrialAboutView(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr, IndustrialAboutView.LayoutResourceId)
		{ }

		public IndustrialAboutView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base(context, attrs, defStyleAttr, defStyleRes, IndustrialAboutView.LayoutResourceId)
		{ }

		/// <summary>
		/// Shared by all constructors.
		/// </summary>
		public static int LayoutResourceId { get; } = Resource.Layout.industrial_about;
	}
}
