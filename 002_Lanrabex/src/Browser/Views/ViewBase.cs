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
	/// A view made of a layout: each constructor inflates the layout into the view and then calls
	/// InitializeView, where the subclass finds its child views.
	/// </summary>
	public abstract class ViewBase : FrameLayout, INotifyPropertyChanged
	{
		/// <summary>
		/// The layouts being inflated on this thread. A layout whose root is the view itself is not
		/// inflated again inside its own inflation.
		/// </summary>
		[ThreadStatic] static HashSet<int> layoutsInflating;

		readonly XmlBindingApplicator bindingApplicator = new XmlBindingApplicator();

		protected ViewBase(IntPtr javaReference, JniHandleOwnership transfer, int layoutResourceId) : base(javaReference, transfer)
		{
			Initialize(layoutResourceId);
		}

		protected ViewBase(Context context, int layoutResourceId) : base(context)
		{
			Initialize(layoutResourceId);
		}

		protected ViewBase(Context context, IAttributeSet attrs, int layoutResourceId) : base(context, attrs)
		{
			Initialize(layoutResourceId);
		}

		protected ViewBase(Context context, IAttributeSet attrs, int defStyleAttr, int layoutResourceId) : base(context, attrs, defStyleAttr)
		{
			Initialize(layoutResourceId);
		}

		protected ViewBase(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes, int layoutResourceId)
			: base(context, attrs, defStyleAttr, defStyleRes)
		{
			Initialize(layoutResourceId);
		}

		void Initialize(int layoutResourceId)
		{
			layoutsInflating ??= new HashSet<int>();
			if (Context != null && layoutsInflating.Add(layoutResourceId))
			{
				try
				{
					LayoutInflater.From(Context).Inflate(layoutResourceId, this, true);
				}
				finally
				{
					layoutsInflating.Remove(layoutResourceId);
				}
			}

			InitializeView();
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

		/// <summary>
		/// The object the view's bindings read from.
		/// </summary>
		public object DataContext { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
