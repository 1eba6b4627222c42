using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.UI.Data;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// A view made of a layout: the layout is inflated into the view, then InitializeView runs,
	/// where the subclass finds its child views.
	/// </summary>
	public abstract class ViewBase : FrameLayout, INotifyPropertyChanged
	{
		readonly XmlBindingApplicator bindingApplicator = new XmlBindingApplicator();

		protected ViewBase(IntPtr javaReference, JniHandleOwnership transfer, int layoutResourceId) : base(javaReference, transfer)
		{
			Initialize(layoutResourceId, false);
		}

		protected ViewBase(Context context, int layoutResourceId) : base(context)
		{
			Initialize(layoutResourceId, false);
		}

		protected ViewBase(Context context, IAttributeSet attrs, int layoutResourceId) : base(context, attrs)
		{
			Initialize(layoutResourceId, attrs != null);
		}

		protected ViewBase(Context context, IAttributeSet attrs, int defStyleAttr, int layoutResourceId) : base(context, attrs, defStyleAttr)
		{
			Initialize(layoutResourceId, attrs != null);
		}

		protected ViewBase(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes, int layoutResourceId)
			: base(context, attrs, defStyleAttr, defStyleRes)
		{
			Initialize(layoutResourceId, attrs != null);
		}

		int layoutResourceId;
		bool fromLayoutFile, loaded;

		/// <summary>A view made in code loads at once; one made from a layout file waits for the file's children.</summary>
		void Initialize(int layoutResourceId, bool fromLayoutFile)
		{
			this.layoutResourceId = layoutResourceId;
			this.fromLayoutFile = fromLayoutFile;
			if (!fromLayoutFile)
				Load();
		}

		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();
			if (fromLayoutFile && !loaded)
				Load();
		}

		/// <summary>
		/// A layout file whose root is this view brings the content as its children; otherwise the
		/// view inflates its own layout into itself.
		/// </summary>
		void Load()
		{
			loaded = true;
			int inflated = 0;
			if (ChildCount == 0 && Context != null)
			{
				LayoutInflater.From(Context).Inflate(layoutResourceId, this, true);
				inflated = ChildCount;
			}

			InitializeView();

			// A view whose InitializeView inflates its layout itself (MediaControllerView) keeps only its own copy.
			if (inflated > 0 && ChildCount > inflated)
				for (int i = inflated - 1; i >= 0; i--)
					RemoveViewAt(i);
		}

		protected abstract void InitializeView();

		/// <summary>
		/// Applies the bindings the layout declares, with the data context as their source.
		/// </summary>
		protected void Bind(object view, object dataContext, int layoutResourceId)
		{
			bindingApplicator.ApplyBindings(view, dataContext, layoutResourceId);
		}

		protected void BeginInvoke(Action action)
		{
			UIContext.Instance.Post(action);
		}

		object dataContext;

		/// <summary>
		/// The object the bindings of the view's layout read from; setting it binds the layout to it.
		/// </summary>
		public object DataContext
		{
			get => dataContext;
			set
			{
				bindingApplicator.RemoveBindings();
				dataContext = value;
				if (value != null)
					Bind(this, value, layoutResourceId);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
