/*
 * Builds commands for menus and toolbars by wrapping a handler and an optional enabled test in a
 * StyleableCommand, then filling in its id, icon, text, toggle state, gesture hint, style and
 * font. The char and typed overloads all narrow to the same Initialize step: char icons become
 * one-character strings, and typed functions are wrapped so they take object.
 */
using System;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.Commanding
{
	/// <summary>
	/// Creates the styleable commands of menus and toolbars: an id, an icon character and a label,
	/// each computed from the command parameter, and what the command does.
	/// </summary>
	public class CommandFactory
	{
		readonly string iconFontName;

		/// <summary>
		/// A null default leaves commands without a font unless a call supplies fontName.
		/// </summary>
		public CommandFactory(string iconFontName = null)
		{
			this.iconFontName = iconFontName;
		}

		public StyleableCommand CreateCommand(string key, Func<object, string> icon, Func<object, string> label,
			Action<object> handler, Func<object, bool> canExecute = null, Func<object, bool> isToggleFunc = null,
			Func<object, string> gestureHintFunc = null, int styleResId = 0, string fontName = null)
		{
			var command = new StyleableCommand(handler, canExecute);
			Initialize(command, key, icon, label, isToggleFunc, gestureHintFunc, styleResId, fontName);
			return command;
		}

		public StyleableCommand CreateCommand(string key, Func<object, char> icon, Func<object, string> label,
			Action<object> handler, Func<object, bool> canExecute = null, Func<object, bool> isToggleFunc = null,
			Func<object, string> gestureHintFunc = null, int styleResId = 0, string fontName = null)
		{
			// Converts the glyph with ToString, so 'A' becomes "A", then uses the string overload.
			return CreateCommand(key, arg => icon(arg).ToString(), label, handler, canExecute, isToggleFunc, gestureHintFunc, styleResId, fontName);
		}

		public StyleableCommand<T> CreateCommand<T>(string key, Func<T, string> icon, Func<T, string> label,
			Action<T> handler, Func<T, bool> canExecute = null, Func<T, bool> isToggleFunc = null,
			Func<T, string> gestureHintFunc = null, int styleResId = 0, string fontName = null)
		{
			var command = new StyleableCommand<T>(handler, canExecute);
			Initialize(command, key, Cast(icon), Cast(label), Cast(isToggleFunc), Cast(gestureHintFunc), styleResId, fontName);
			return command;
		}

		public StyleableCommand<T> CreateCommand<T>(string key, Func<T, char> icon, Func<T, string> label,
			Action<T> handler, Func<T, bool> canExecute = null, Func<T, bool> isToggleFunc = null,
			Func<T, string> gestureHintFunc = null, int styleResId = 0, string fontName = null)
		{
			return CreateCommand(key, arg => icon(arg).ToString(), label, handler, canExecute, isToggleFunc, gestureHintFunc, styleResId, fontName);
		}

		/// <summary>
		/// Wraps a typed function so it accepts object. An argument that isn't a T, null included,
		/// becomes default(T); for example, a Func&lt;int,string&gt; called with "x" receives 0. A
		/// null function stays null.
		/// </summary>
		static Func<object, TResult> Cast<T, TResult>(Func<T, TResult> func)
		{
			return func == null ? null : arg => func(arg is T t ? t : default);
		}

		void Initialize<T>(StyleableCommand<T> command, string key, Func<object, string> icon, Func<object, string> label,
			Func<object, bool> isToggleFunc, Func<object, string> gestureHintFunc, int styleResId, string fontName)
		{
			command.Id = key;
			command.IconCharacterFunc = icon;
			command.TextFunc = label;
			command.IsCheckedFunc = isToggleFunc;
			command.GestureHintFunc = gestureHintFunc;
			command.StyleResId = styleResId;
			// A per-command font wins over the factory default.
			command.IconFont = fontName ?? iconFontName;
		}
	}
}
