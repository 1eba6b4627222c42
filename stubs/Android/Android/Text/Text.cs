// Stand-in for Android.Text: input types, text watchers and the editable text a TextView keeps.
using System;
using System.Collections.Generic;

namespace Android.Text
{
	public enum TextDirectionHeuristic { Ltr }
	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
		public IEnumerable<char> Text { get; }
		public int Start { get; }
		public int BeforeCount { get; }
		public int AfterCount { get; }
	}
	public class AfterTextChangedEventArgs : EventArgs { public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; } public IEditable Editable { get; } }
	public interface ITextWatcher { void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after); void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count); void AfterTextChanged(IEditable s); }
	public interface IEditable : Java.Lang.ICharSequence { void Clear(); IEditable Append(string text); IEditable Replace(int st, int en, string text); }
	public interface IInputFilter { }
	public enum TextUtilsTruncateAt { Start, Middle, End, Marquee }
	public static class TextUtils
	{
		public static bool IsEmpty(string s) => string.IsNullOrEmpty(s);
		public static bool IsEmpty(Java.Lang.ICharSequence s) => s == null || s.Length() == 0;
		public static string HtmlEncode(string s) => System.Net.WebUtility.HtmlEncode(s);
		public enum TruncateAt { Start, Middle, End, Marquee }
	}
	public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63 }
	public static class Html
	{
		/// <summary>
		/// Unlike Android, which keeps styling such as bold or links as spans, this stub turns br
		/// and p into line breaks, decodes entities and drops every other tag, so the result is
		/// plain text.
		/// </summary>
		public static ISpanned FromHtml(string source) => new SpannedString(System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(source ?? "", "<br\\s*/?>", "\n").Replace("<p>", "").Replace("</p>", "\n\n")).Replace("\r", ""));
		/// <summary>
		/// The flags are ignored. ModeCompact gives the same blank line after each paragraph as
		/// legacy mode, where Android puts a single line break.
		/// </summary>
		public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source);
		public static string ToHtml(ISpanned text) => "<p>" + System.Net.WebUtility.HtmlEncode(text?.ToString()) + "</p>";
		static string Strip(string s) => System.Text.RegularExpressions.Regex.Replace(s, "<[^>]+>", "");
		internal class SpannedString : Java.Lang.Object, ISpanned { readonly string s; public SpannedString(string s) { this.s = Strip(s); } public char CharAt(int index) => s[index]; public int Length() => s.Length; public Java.Lang.ICharSequence SubSequenceFormatted(int start, int end) => new Java.Lang.String(s.Substring(start, end - start)); public override string ToString() => s; public System.Collections.Generic.IEnumerator<char> GetEnumerator() => s.GetEnumerator(); System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator(); }
	}
	public interface ISpanned : Java.Lang.ICharSequence { }

	/// <summary>The text of a TextView, editable in place (changes raise the view's text-changed callbacks).</summary>
	public class EditableText : Java.Lang.Object, IEditable
	{
		readonly Func<string> get; readonly Action<string> set;
		public EditableText(Func<string> get, Action<string> set) { this.get = get; this.set = set; }
		public char CharAt(int index) => get()[index];
		public int Length() => get().Length;
		public Java.Lang.ICharSequence SubSequenceFormatted(int start, int end) => new Java.Lang.String(get().Substring(start, end - start));
		public void Clear() => set("");
		public IEditable Append(string text) { set(get() + text); return this; }
		public IEditable Replace(int st, int en, string text) { var s = get(); set(s.Substring(0, st) + text + s.Substring(en)); return this; }
		public override string ToString() => get();
		public IEnumerator<char> GetEnumerator() => get().GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
