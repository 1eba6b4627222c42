/*
 * EditText that intercepts paste. Plain-text clipboard content has Unicode space, zero-width,
 * direction-mark and line or paragraph separator characters removed before it replaces the current
 * selection.
 */
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Lanrabex.UI.Controls
{
	public class ScriptBox : EditText
	{
		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();
			InitializeView();
		}

		private void InitializeView()
		{
		}

		public override bool OnTextContextMenuItem(int id)
		{
			if (id == global::Android.Resource.Id.Paste)
			{
				var clipboard = (ClipboardManager)Context.GetSystemService(Context.ClipboardService);
				// Only plain-text clips are rewritten; anything else falls through to the default
				// paste.
				if (clipboard != null && clipboard.HasPrimaryClip && clipboard.PrimaryClipDescription.HasMimeType("text/plain"))
				{
					var clip = clipboard.PrimaryClip;
					// Only the first item of the clip is pasted.
					var pastedText = clip.GetItemAt(0).Text;

					string cleanText = CleanInvisibleCharacters(pastedText.ToString());

					// The selection ends can come in either order, so they are sorted before the
					// replace.
					int start = System.Math.Min(this.SelectionStart, this.SelectionEnd);
					int end = System.Math.Max(this.SelectionStart, this.SelectionEnd);

					// Example: "abcdef" with 2..4 selected and a clip of "X" followed by a
					// zero-width space becomes "abXef", with the caret placed at 3.
					Text = Text.Remove(start, end - start).Insert(start, cleanText);

					SetSelection(start + cleanText.Length);

					return true;
				}
			}

			return base.OnTextContextMenuItem(id);
		}

		private string CleanInvisibleCharacters(string input)
		{
			string pattern = @"[\u2000-\u200F\u2028\u2029\u202F\u205F\u3000]";
			return System.Text.RegularExpressions.Regex.Replace(input, pattern, "");
		}

		protected ScriptBox(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public ScriptBox(Context context) : base(context)
		{
		}

		public ScriptBox(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public ScriptBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		public ScriptBox(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
		}
	}
}
