/*
 * Layout-backed editor for a favourite. Its bindings follow DataContext: setting a new value
 * removes the old bindings and binds the new object against the Control_FavouriteEditor layout.
 * The bindings are removed again on managed disposal.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Views;
using System;
using Calcium;
using Calcium.UI.Data;
using Lanrabex.Browser.UI;
using Android.Views.InputMethods;

namespace Lanrabex.Browser.Views
{
	public class FavouriteEditor : LinearLayout, IFavouriteEditor, IBindableView, IDisposable
	{
		public FavouriteEditor(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public FavouriteEditor(Context context)
			: base(context)
		{
		}

		public FavouriteEditor(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public FavouriteEditor(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr)
		{
		}

		public FavouriteEditor(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base(context, attrs, defStyleAttr, defStyleRes)
		{
		}

		private object dataContext;
		private readonly XmlBindingApplicator applicator = new XmlBindingApplicator();

		public object DataContext
		{
			get
			{
				return dataContext;
			}
			set
			{
				// Assigning the same object again does nothing, so the bindings are not rebuilt
				// needlessly.
				if (dataContext != value)
				{
					applicator.RemoveBindings();

					dataContext = value;

					// Setting null only clears the bindings.
					if (dataContext != null)
					{
						applicator.ApplyBindings(this, dataContext, Resource.Layout.Control_FavouriteEditor);
					}
				}
			}
		}

		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();
			InitializeView();
		}

		private void InitializeView()
		{
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			// The bindings are removed only for managed disposal.
			if (disposing)
			{
				applicator.RemoveBindings();
			}
		}
	}
}
