// Stands in for the Calcium view binders: how a binding learns that a view property changed, for a view type
// whose change arrives through an event (e.g. SwitchCompat.Checked through CheckedChange).
using System;
using System.Collections.Generic;

namespace Calcium.UI.Data
{
	/// <summary>Listens to a view for changes of one property; the returned action stops listening.</summary>
	public interface IViewBinder
	{
		Action Attach(object view, Action<object> valueChanged);
	}

	/// <summary>A view binder over a view event whose arguments carry the new value.</summary>
	public class ViewEventBinder<TView, TArgs, TValue> : IViewBinder
	{
		readonly Action<TView, EventHandler<TArgs>> addEventHandler, removeEventHandler;
		readonly Func<TView, TArgs, TValue> extractValueFromEventArg;

		public ViewEventBinder(Action<TView, EventHandler<TArgs>> addEventHandler, Action<TView, EventHandler<TArgs>> removeEventHandler,
			Func<TView, TArgs, TValue> extractValueFromEventArg)
		{
			this.addEventHandler = addEventHandler;
			this.removeEventHandler = removeEventHandler;
			this.extractValueFromEventArg = extractValueFromEventArg;
		}

		public Action Attach(object view, Action<object> valueChanged)
		{
			var typedView = (TView)view;
			EventHandler<TArgs> handler = (sender, args) => valueChanged(extractValueFromEventArg(typedView, args));
			addEventHandler(typedView, handler);
			return () => removeEventHandler(typedView, handler);
		}
	}

	public partial class XmlBindingApplicator
	{
		static readonly Dictionary<(Type, string), IViewBinder> viewBinders = new Dictionary<(Type, string), IViewBinder>();

		/// <summary>Two-way bindings of the property on views of the type (or a subtype) listen through the binder.</summary>
		public static void SetViewBinder(Type viewType, string propertyName, IViewBinder binder)
		{
			lock (viewBinders)
				viewBinders[(viewType, propertyName)] = binder;
		}

		internal static bool TryGetViewBinder(Type viewType, string propertyName, out IViewBinder binder)
		{
			lock (viewBinders)
				for (var type = viewType; type != null; type = type.BaseType)
					if (viewBinders.TryGetValue((type, propertyName), out binder))
						return true;
			binder = null;
			return false;
		}
	}
}
