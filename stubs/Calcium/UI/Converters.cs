// Stands in for the Calcium Android value converters the layouts name as static resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Android.Graphics;
using Android.Views;
using Calcium.MissingTypes.System.Windows.Data;
using Calcium.UI.Adapters;

namespace Calcium.UI.Elements
{
	/// <summary>
	/// true, false and null to view visibility; the parameter can give the three, e.g.
	/// "Visible,Hidden,Hidden" (Hidden keeps the view's space, Collapsed doesn't). Default Visible, Collapsed, Collapsed.
	/// </summary>
	public class BooleanToVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var names = (parameter as string ?? "Visible,Collapsed,Collapsed").Split(',');
			string name = value is bool b ? (b ? names[0] : names[Math.Min(1, names.Length - 1)]) : names[Math.Min(2, names.Length - 1)];
			return Visibility.FromName(name.Trim());
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
			=> value is ViewStates state && state == ViewStates.Visible;
	}

	/// <summary>Null or empty text to Collapsed, anything else to Visible.</summary>
	public class AbsentValueToVisibiltyConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> value == null || value is string s && s.Length == 0 ? ViewStates.Gone : ViewStates.Visible;

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
	}

	static class Visibility
	{
		internal static ViewStates FromName(string name)
			=> name == "Visible" ? ViewStates.Visible : name == "Hidden" || name == "Invisible" ? ViewStates.Invisible : ViewStates.Gone;
	}

	public class InverseBooleanConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
	}

	/// <summary>Formats the value with the parameter as the format string, e.g. "{0:0}%".</summary>
	public class StringFormatConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> parameter is string format ? string.Format(culture ?? CultureInfo.CurrentCulture, format, value) : value?.ToString();

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
	}

	/// <summary>A list to an adapter whose rows use the layout the parameter gives (id or name).</summary>
	public class ListAdapterConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> value is IList list ? new BindableListAdapter(list, ValueConverters.LayoutParameter.ToLayoutId(parameter)) : null;

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
	}

	/// <summary>A font file path (an asset) to its typeface; typefaces are kept once made.</summary>
	public class FontPathToTypefaceConverter : IValueConverter
	{
		static readonly Dictionary<string, Typeface> typefaces = new Dictionary<string, Typeface>();

		public static Func<Android.Content.Context> ContextFunc { get; set; }

		public object Convert(object value)
		{
			if (!(value is string path) || path.Length == 0)
				return null;
			lock (typefaces)
			{
				if (!typefaces.TryGetValue(path, out var typeface))
					typefaces[path] = typeface = Typeface.CreateFromAsset(ContextFunc?.Invoke()?.Assets, path);
				return typeface;
			}
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Convert(value);

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
	}
}

namespace Calcium.UI.Elements.ValueConverters
{
	static class LayoutParameter
	{
		/// <summary>A layout id, as a number or a layout name.</summary>
		internal static int ToLayoutId(object parameter)
		{
			if (parameter is int id) return id;
			var text = parameter?.ToString() ?? throw new ArgumentNullException(nameof(parameter), "A layout is needed");
			return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out id) ? id
				: new Android.Content.Res.Resources().GetIdentifier(text, "layout", null);
		}
	}

	/// <summary>Text with ${...} tags to the parsed text.</summary>
	public class StringParsingValueConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> value == null ? null : Dependency.Resolve<Calcium.Services.IStringParserService>().Parse(value.ToString());

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
	}

	/// <summary>A list to a TAdapter made with (list, layout id from the parameter).</summary>
	public abstract class ListToAdapterConverterBase<TAdapter> : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> value is IList list ? Activator.CreateInstance(typeof(TAdapter), list, LayoutParameter.ToLayoutId(parameter)) : null;

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
	}
}
