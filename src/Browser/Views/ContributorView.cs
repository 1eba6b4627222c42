/*
 * View that inflates the translation_image layout and does no further setup. Each constructor
 * matches one of the standard Android view constructors and passes the shared layout id to
 * ViewBase, including the JNI handle form used when the runtime wraps an existing Java object.
 */
namespace Lanrabex.Browser.Views
{
	using System;
	using Android.Content;
	using Android.Util;

	public class ContributorView : ViewBase
	{
		protected override void InitializeView()
		{}

		public ContributorView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : 
			   base(javaReference, transfer, ContributorView.LayoutResourceId) { }

		public ContributorView(Context context)
			: base(context, ContributorView.LayoutResourceId)
		{ }

		public ContributorView(Context context, IAttributeSet attrs)
			: base(context, attrs, ContributorView.LayoutResourceId)
		{ }

		public ContributorView(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr, ContributorView.LayoutResourceId)
		{ }

		public ContributorView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base(context, attrs, defStyleAttr, defStyleRes, ContributorView.LayoutResourceId)
		{ }

		/// <summary>
		/// Read by every constructor, so changing it changes the layout in all of them.
		/// </summary>
		public static int LayoutResourceId { get; } = Resource.Layout.translation_image;
	}
}
