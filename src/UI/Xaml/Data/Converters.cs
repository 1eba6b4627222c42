using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Calcium.MissingTypes.System.Windows.Data;
using Calcium.UI.Adapters;

namespace Lanrabex.UI.Xaml.Data
{
	/// <summary>
	/// A list to the adapter its target takes: a BindingRecyclerViewAdapter for a recycler view,
	/// else a BindableListAdapter. The parameter is the item layout (id or name).
	/// </summary>
	public class AdaptiveCollectionConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is IEnumerable items))
				return null;
			var list = items as IList ?? items.Cast<object>().ToList();
			var layoutId = parameter is int id ? id : new Android.Content.Res.Resources().GetIdentifier(parameter?.ToString(), "layout", null);
			return typeof(Android.Support.V7.Widget.RecyclerView.Adapter).IsAssignableFrom(targetType)
				? new BindingRecyclerViewAdapter(list, layoutId)
				: (object)new BindableListAdapter(list, layoutId);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
	}

	/// <summary>Whether the passcode indicator at the parameter's position (from 1) has received its digit.</summary>
	public class DigitReceivedConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> System.Convert.ToInt32(value ?? 0) >= System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture);

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
	}

	/// <summary>A range option's value to a seek bar's whole steps, times the parameter (100: 1.5 is step 150), and back.</summary>
	public class RangeToProgressConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> (int)Math.Round(System.Convert.ToDouble(value ?? 0) * System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture));

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
			=> System.Convert.ToDouble(value) / System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
	}
}
