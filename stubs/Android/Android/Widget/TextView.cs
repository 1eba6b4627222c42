// Stand-in for Android.Widget text widgets (TextView, EditText, Button, compound buttons): keep text, hint, checked state
// and listeners; SetText raises the text-changed callbacks; OnEditorAction calls the editor-action listeners.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
	public class TextView : View
	{
		string text = "";
		readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
		IOnEditorActionListener editorListener;
		public TextView(Context context) : base(context) { }
		public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public TextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		public TextView(Context context, IAttributeSet attrs, int defStyle, int defStyleRes) : base(context, attrs, defStyle) { }
		protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public interface IOnEditorActionListener { bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e); }
		public class EditorActionEventArgs : EventArgs { public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; } public bool Handled { get; set; } public ImeAction ActionId { get; } public KeyEvent Event { get; } }
		public enum BufferType { Normal, Spannable, Editable }
		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
		public event EventHandler<EditorActionEventArgs> EditorAction;

		public virtual string Text { get => text; set => SetTextCore(value); }
		public virtual Java.Lang.ICharSequence TextFormatted { get => new Java.Lang.String(text); set => SetTextCore(value?.ToString()); }
		/// <summary>
		/// This stub builds a new wrapper around the current text on each read, so edits made
		/// through it go through SetTextCore and raise every callback.
		/// </summary>
		public virtual IEditable EditableText => new EditableText(() => text, SetTextCore);
		public virtual void SetText(string value, BufferType type) => SetTextCore(value);
		public virtual void SetText(Java.Lang.ICharSequence value, BufferType type) => SetTextCore(value?.ToString());
		public virtual void SetText(int resid) => SetTextCore(Context?.Resources?.GetString(resid));
		public virtual void SetText(char[] chars, int start, int len) => SetTextCore(new string(chars, start, len));
		void SetTextCore(string value)
		{
			value ??= "";
			var old = text;
			var oldSeq = new Java.Lang.String(old);
			foreach (var w in watchers.ToArray()) w.BeforeTextChanged(oldSeq, 0, old.Length, value.Length);
			BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length, value.Length));
			text = value;
			SelectionStart = SelectionEnd = Math.Min(SelectionEnd, value.Length);
			var seq = new Java.Lang.String(value);
			foreach (var w in watchers.ToArray()) w.OnTextChanged(seq, 0, old.Length, value.Length);
			TextChanged?.Invoke(this, new TextChangedEventArgs(value, 0, old.Length, value.Length));
			foreach (var w in watchers.ToArray()) w.AfterTextChanged(EditableText);
			AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(EditableText));
			OnTextChanged(seq, 0, old.Length, value.Length);
		}
		protected virtual void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter) { }
		public virtual void Append(string s) => SetTextCore(text + s);
		public virtual int Length() => text.Length;
		public virtual void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);
		public virtual void RemoveTextChangedListener(ITextWatcher watcher) => watchers.Remove(watcher);
		public virtual string Hint { get; set; }
		public virtual Java.Lang.ICharSequence HintFormatted { get => Hint == null ? null : new Java.Lang.String(Hint); set => Hint = value?.ToString(); }
		public virtual void SetHint(int resid) => Hint = Context?.Resources?.GetString(resid);
		public virtual int SelectionStart { get; private set; }
		public virtual int SelectionEnd { get; private set; }
		public virtual bool HasSelection => SelectionStart != SelectionEnd;
		protected void Select(int start, int end) { SelectionStart = Math.Max(0, Math.Min(start, text.Length)); SelectionEnd = Math.Max(0, Math.Min(end, text.Length)); }
		public virtual Color CurrentTextColor { get; private set; } = Color.Black;
		public virtual Android.Content.Res.ColorStateList TextColors { get; private set; }
		public virtual void SetTextColor(Color color) => CurrentTextColor = color;
		public virtual void SetTextColor(Android.Content.Res.ColorStateList colors) => TextColors = colors;
		public virtual void SetHintTextColor(Color color) => HintTextColor = color;
		public Color HintTextColor { get; private set; }
		public virtual void SetLinkTextColor(Color color) { }
		public virtual float TextSize { get; set; } = 14f;
		/// <summary>
		/// Every unit other than Px is multiplied by display density in this stub, unlike Android,
		/// which scales Sp by the font scale and converts Pt, In and Mm in their own ways. For
		/// example, 10 Sp at density 2 gives 20.
		/// </summary>
		public virtual void SetTextSize(ComplexUnitType unit, float size) => TextSize = unit == ComplexUnitType.Px ? size : size * (Context?.Resources?.DisplayMetrics?.Density ?? 1f);
		public virtual Typeface Typeface { get; set; }
		public virtual TypefaceStyle TypefaceStyle { get; private set; }
		public virtual void SetTypeface(Typeface tf, TypefaceStyle style) { Typeface = tf; TypefaceStyle = style; }
		public virtual GravityFlags Gravity { get; set; }
		public virtual InputTypes InputType { get; set; } = InputTypes.ClassText;
		public virtual ImeAction ImeOptions { get; set; }
		public virtual int MaxLines { get; set; } = int.MaxValue;
		public virtual void SetMaxLines(int n) => MaxLines = n;
		/// <summary>
		/// Only MaxLines is set in this stub, unlike Android, where SetLines fixes both the minimum
		/// and maximum line counts.
		/// </summary>
		public virtual void SetLines(int n) => MaxLines = n;
		public virtual void SetMinLines(int n) { }
		public virtual void SetMaxWidth(int n) { }
		public virtual void SetMinWidth(int n) { }
		public virtual void SetSingleLine(bool singleLine) { SingleLine = singleLine; if (singleLine) MaxLines = 1; }
		public virtual void SetSingleLine() => SetSingleLine(true);
		public bool SingleLine { get; private set; }
		public virtual TextUtils.TruncateAt? Ellipsize { get; set; }
		public virtual bool TextIsSelectable { get; set; }
		public virtual void SetTextIsSelectable(bool b) => TextIsSelectable = b;
		/// <summary>
		/// Here the count is the number of newline-separated pieces, so empty text gives 1 and
		/// wrapping is not counted, unlike Android, which counts laid-out lines.
		/// </summary>
		public virtual int LineCount => text.Split('\n').Length;
		public virtual int LineHeight => (int)(TextSize * 1.2f);
		public virtual void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }
		public virtual void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) { }
		public virtual void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom) { }
		public virtual void SetShadowLayer(float radius, float dx, float dy, Color color) { }
		public virtual void SetLineSpacing(float add, float mult) { }
		public virtual void SetAllCaps(bool allCaps) => AllCaps = allCaps;
		public bool AllCaps { get; private set; }
		/// <summary>
		/// Filters are ignored in this stub, so a length filter or other input filter does not
		/// limit the text, unlike Android.
		/// </summary>
		public virtual void SetFilters(IInputFilter[] filters) { }
		public virtual void SetHorizontallyScrolling(bool b) { }
		public virtual void SetCursorVisible(bool b) => CursorVisible = b;
		public bool CursorVisible { get; private set; } = true;
		public virtual void SetRawInputType(InputTypes type) => InputType = type;
		public virtual void SetTextAppearance(int resId) { }
		public virtual void SetTextAppearance(Context context, int resId) { }
		public virtual void SetOnEditorActionListener(IOnEditorActionListener l) => editorListener = l;
		/// <summary>What the keyboard's action key does: the editor-action listener and event, else nothing.</summary>
		public virtual void OnEditorAction(ImeAction actionCode)
		{
			if (editorListener != null && editorListener.OnEditorAction(this, actionCode, null)) return;
			// After the listener and the event, this stub takes no default action, unlike Android,
			// which moves focus on Next and closes the keyboard on Done.
			EditorAction?.Invoke(this, new EditorActionEventArgs(true, actionCode, null));
		}
		public virtual bool OnTextContextMenuItem(int id) => false;
		public virtual bool OnCheckIsTextEditor() => false;
		/// <summary>
		/// EditText inherits this null in this stub, unlike Android, where an EditText returns an
		/// input connection for the keyboard.
		/// </summary>
		public virtual IInputConnection OnCreateInputConnection(EditorInfo outAttrs) => null;
		public override bool OnKeyUp(Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Enter && OnCheckIsTextEditor() && SingleLine) { OnEditorAction(ImeOptions == ImeAction.Unspecified ? ImeAction.Done : ImeOptions & ImeAction.ImeMaskAction); return true; }
			return base.OnKeyUp(keyCode, e);
		}
		public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
		{
			if (!OnCheckIsTextEditor() || !Enabled) return base.OnKeyDown(keyCode, e);
			if (keyCode == Keycode.Del) { if (text.Length > 0) { int s = Math.Min(SelectionStart, SelectionEnd), en = Math.Max(SelectionStart, SelectionEnd); if (s == en && s > 0) s--; SetTextCore(text.Remove(s, en - s)); Select(s, s); } return true; }
			int ch = e.UnicodeChar;
			if (ch != 0 && keyCode != Keycode.Enter) { int s = Math.Min(SelectionStart, SelectionEnd), en = Math.Max(SelectionStart, SelectionEnd); SetTextCore(text.Substring(0, s) + (char)ch + text.Substring(en)); Select(s + 1, s + 1); return true; }
			return base.OnKeyDown(keyCode, e);
		}
		public override string ToString() => GetType().Name + ": " + text;
		/// <summary>Wraps to its text (or hint): a character is 0.6 of the text size wide, lines wrap at the width it may take.</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			var lines = (text.Length > 0 ? text : Hint ?? "").Split('\n');
			int ch = Math.Max(1, (int)(TextSize * 0.6f)), padW = PaddingLeft + PaddingRight;
			int longest = 0; foreach (var l in lines) longest = Math.Max(longest, l.Length);
			int w = ResolveSize(Math.Max(longest * ch + padW, MinimumWidth), widthMeasureSpec);
			int perLine = Math.Max(1, (w - padW) / ch), n = 0;
			foreach (var l in lines) n += Math.Max(1, (l.Length + perLine - 1) / perLine);
			SetMeasuredDimension(w, ResolveSize(Math.Max(Math.Min(n, MaxLines) * LineHeight + PaddingTop + PaddingBottom, MinimumHeight), heightMeasureSpec));
		}
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context) { Init(); }
		public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }
		public EditText(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Init(); }
		public EditText(Context context, IAttributeSet attrs, int defStyle, int defStyleRes) : base(context, attrs, defStyle) { Init(); }
		protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Init(); }
		void Init() { Focusable = true; FocusableInTouchMode = true; Clickable = true; MinimumWidth = 16; } // an empty field still shows its box
		public override bool OnCheckIsTextEditor() => true;
		public virtual void SetSelection(int index) => Select(index, index);
		public virtual void SetSelection(int start, int stop) => Select(start, stop);
		public virtual void SelectAll() => Select(0, Text.Length);
		public virtual void ExtendSelection(int index) => Select(SelectionStart, index);
	}
	public class AutoCompleteTextView : EditText
	{
		protected AutoCompleteTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public AutoCompleteTextView(Context context) : base(context) { }
		public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public virtual IListAdapter Adapter { get; set; }
		public virtual int Threshold { get; set; } = 2;
		/// <summary>
		/// This stub only sets a flag, unlike Android, which filters the adapter and shows its
		/// items in a popup.
		/// </summary>
		public virtual void ShowDropDown() => IsPopupShowing = true;
		public virtual void DismissDropDown() => IsPopupShowing = false;
		public bool IsPopupShowing { get; private set; }
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context) { Clickable = true; Focusable = true; }
		public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; Focusable = true; }
		public Button(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Clickable = true; Focusable = true; }
		public Button(Context context, IAttributeSet attrs, int defStyle, int defStyleRes) : base(context, attrs, defStyle) { Clickable = true; Focusable = true; }
		protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Clickable = true; }
	}

	public interface ICheckable { bool Checked { get; set; } void Toggle(); }

	public abstract class CompoundButton : Button, ICheckable
	{
		bool isChecked, broadcasting;
		IOnCheckedChangeListener listener;
		public CompoundButton(Context context) : base(context) { }
		public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public CompoundButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public interface IOnCheckedChangeListener { void OnCheckedChanged(CompoundButton buttonView, bool isChecked); }
		public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; } public bool IsChecked { get; } }
		public event EventHandler<CheckedChangeEventArgs> CheckedChange;
		public virtual void SetOnCheckedChangeListener(IOnCheckedChangeListener l) => listener = l;
		/// <summary>The box (or switch) takes a line's height of room beside the text, so one with no text can still be tapped.</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			SetMeasuredDimension(ResolveSize(MeasuredWidth + LineHeight, widthMeasureSpec), MeasuredHeight);
		}
		public virtual bool Checked
		{
			get => isChecked;
			set
			{
				if (isChecked == value) return;
				isChecked = value;
				if (broadcasting) return;
				broadcasting = true;
				try { listener?.OnCheckedChanged(this, value); CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
				finally { broadcasting = false; }
			}
		}
		public virtual void Toggle() => Checked = !Checked;
		/// <summary>
		/// In this stub a disabled button neither toggles nor clicks and returns false, and an
		/// enabled one always returns true, unlike Android, which toggles regardless of enabled and
		/// returns whether a click listener handled it.
		/// </summary>
		public override bool PerformClick() { if (!Enabled) return false; Toggle(); base.PerformClick(); return true; }
		public virtual Drawable ButtonDrawable { get; set; }
		/// <summary>
		/// The resource id is ignored in this stub, and ButtonDrawable is left unchanged.
		/// </summary>
		public virtual void SetButtonDrawable(int resId) { }
		public virtual void SetButtonDrawable(Drawable d) => ButtonDrawable = d;
	}
	public class CheckBox : CompoundButton
	{
		public CheckBox(Context context) : base(context) { }
		public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public CheckBox(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
	public class Switch : CompoundButton
	{
		public Switch(Context context) : base(context) { }
		public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public Switch(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		protected Switch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public string TextOn { get; set; }
		public string TextOff { get; set; }
		public bool ShowText { get; set; }
		public virtual Android.Graphics.Drawables.Drawable ThumbDrawable { get; set; } = new Android.Graphics.Drawables.ColorDrawable();
	}
	public class ToggleButton : CompoundButton
	{
		protected ToggleButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public ToggleButton(Context context) : base(context) { }
		public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public string TextOn { get; set; }
		public string TextOff { get; set; }
	}
	public class RadioButton : CompoundButton
	{
		protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public RadioButton(Context context) : base(context) { }
		public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public override void Toggle() { if (!Checked) Checked = true; }
	}
	public class CheckedTextView : TextView, ICheckable
	{
		protected CheckedTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public CheckedTextView(Context context) : base(context) { }
		public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public bool Checked { get; set; }
		public void Toggle() => Checked = !Checked;
	}
}
