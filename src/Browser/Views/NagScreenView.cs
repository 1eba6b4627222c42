/*
 * A view that inflates the nag_screen layout and adds no behavior of its own. Each constructor
 * matches one of the Android view constructor forms and forwards its arguments to ViewBase along
 * with LayoutResourceId; the IntPtr form is the one the Xamarin runtime uses when it wraps an
 * existing Java object.
 */
using System;

using Lanrabex;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Animation;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Support.V4.View;
using Calcium.UI.Data;
using static System.FormattableString;

namespace Lanrabex.Browser.Views
{
	public class NagScreenView : ViewBase, INagScreenView
	{
		public static int LayoutResourceId { get; } = Resource.Layout.nag_screen;

		protected override void InitializeView()
		{
		}

		public NagScreenView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer, LayoutResourceId)
		{
		}

		public NagScreenView(Context context) : base(context, LayoutResourceId)
		{
		}

		public NagScreenView(Context context, IAttributeSet attrs) : base(context, attrs, LayoutResourceId)
		{
		}

		public NagScreenView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, LayoutResourceId)
		{
		}

		public NagScreenView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes, LayoutResourceId)
		{
		}
	}
}
