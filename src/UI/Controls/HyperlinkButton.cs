/*
 * Button that holds a Url and attaches its own click handler once inflated from XML. The handler
 * only goes past its check when Url contains non-whitespace text.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;

using Calcium;


namespace Lanrabex.UI.Controls
{
	class HyperlinkButton : Button
	{
		public string Url { get; set; }

		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();
			InitializeView();
		}

		/// <summary>
		/// Runs only after XML inflation, so instances built with the code constructors never get
		/// the Click handler.
		/// </summary>
		private void InitializeView()
		{
			Click += HandleClick;
		}

		private void HandleClick(object sender, EventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(Url))
			{
			}
		}

		public HyperlinkButton(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public HyperlinkButton(Context context) : base(context)
		{
		}

		public HyperlinkButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public HyperlinkButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		public HyperlinkButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
		}
	}
}
