/*
 * EditText that sets itself as its own editor-action listener once inflated from XML, so the IME
 * Next action reaches OnEditorAction here before the platform's default handling.
 */
using Android.Content;
using Android.Util;
using Android.Views.InputMethods;
using Android.Widget;

namespace Lanrabex.UI.Controls
{
	
	public class BindableEditText : EditText, TextView.IOnEditorActionListener
	{
		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();
			InitializeView();
		}

		private void InitializeView()
		{
			SetOnEditorActionListener(this);
		}

		/// <summary>
		/// Returns true, which marks the action as consumed, only for Next when a view lies forward
		/// in focus order and RequestFocus on this control in that direction fails. Every other
		/// case returns false, so the default handling runs.
		/// </summary>
		public bool OnEditorAction(TextView v, ImeAction actionId, Android.Views.KeyEvent e)
		{
			if (actionId == ImeAction.Next)
			{
				if (FocusSearch(Android.Views.FocusSearchDirection.Forward) != null)
				{
					if (!RequestFocus(Android.Views.FocusSearchDirection.Forward))
					{
						return true;
					}
				}
				return false;
			}
			return false;
		}

		protected BindableEditText(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public BindableEditText(Context context) : base(context)
		{
		}

		public BindableEditText(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public BindableEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		public BindableEditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
		}
	}
}
