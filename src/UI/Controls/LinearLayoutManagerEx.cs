/*
 * LinearLayoutManager that lets callers force vertical scrolling on or off. It logs, rather than
 * rethrows, a Java IndexOutOfBoundsException raised during child layout.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Calcium;
using Calcium.InversionOfControl;
using Java.Lang;
using System;

namespace Lanrabex.UI.Controls
{
	class LinearLayoutManagerEx : LinearLayoutManager
	{
		public override void OnLayoutChildren(RecyclerView.Recycler recycler, RecyclerView.State state)
		{
			try
			{

				base.OnLayoutChildren(recycler, state);

			}
			catch (IndexOutOfBoundsException)
			{
				Log.Error("LinearLayoutManagerEx", "Received an IndexOutOfBourndsException in RecyclerView");
			}
		}

		/// <summary>
		/// Null value defaults to the Android's default of LinearLayoutManager.
		/// </summary>
		public bool? VerticalScrollEnabled { get; set; } = null;

		public override bool CanScrollVertically()
		{
			var userDefined = VerticalScrollEnabled;
			// Null defers to the base class. True or false overrides it; for example, false
			// reports no vertical scrolling whatever the base would say.
			return userDefined == null ? base.CanScrollVertically() : userDefined.Value;
		}
		
		public LinearLayoutManagerEx(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public LinearLayoutManagerEx(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
		}

		public LinearLayoutManagerEx(Context context, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout)
		{
		}

		[InjectDependencies]
		public LinearLayoutManagerEx(Context context) : base(context)
		{
		}

		/// <summary>
		/// The parameterless constructor takes its Context from the Activity registered with
		/// Dependency, so one must be registered before this constructor is used.
		/// </summary>
		public LinearLayoutManagerEx() : base(Dependency.Resolve<Android.App.Activity>())
		{ }
	}
}
