using System;
using System.Threading.Tasks;
using Calcium.UIModel.Input;

namespace Lanrabex.UI.Xaml
{
	/// <summary>
	/// A UI command that also carries how its menu item or button is styled: icon colour,
	/// shortcut and icon style.
	/// </summary>
	public class StyleableCommand<TParameter> : UICommand<TParameter>, IStyleableInternalCommand
	{
		string iconColor, shortcut;
		int iconStyle;

		public StyleableCommand(Action<TParameter> executeAction, Func<TParameter, bool> canExecuteFunc = null)
			: base(executeAction, canExecuteFunc)
		{
		}

		public string IconColor { get => iconColor; set => Set(ref iconColor, value); }
		public string Shortcut { get => shortcut; set => Set(ref shortcut, value); }
		public int IconStyle { get => iconStyle; set => Set(ref iconStyle, value); }

		/// <summary>
		/// The resource id of the style of the view that shows the command; 0 for the default.
		/// </summary>
		public int StyleResId { get; set; }

		public Func<object, string> GestureHintFunc { get; set; }

		public Func<object, Task<string>> IconColorFunc { get; set; }

		public async Task RefreshIconColorAsync(object arg = null)
		{
			if (IconColorFunc != null)
			{
				IconColor = await IconColorFunc(arg);
			}
		}
	}

	public class StyleableCommand : StyleableCommand<object>
	{
		public StyleableCommand(Action<object> executeAction, Func<object, bool> canExecuteFunc = null)
			: base(executeAction, canExecuteFunc)
		{
		}
	}
}
