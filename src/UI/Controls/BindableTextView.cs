/*
 * TextView with a bindable text color given as a hex string. Setting TextColorHex converts the
 * string, applies the color, and then raises PropertyChanged so bound listeners see the new value.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;

using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

using Lanrabex.UI.Xaml;

namespace Lanrabex.UI.Controls
{
	public class BindableTextView : TextView, INotifyPropertyChanged
	{
		private string textColorHex;
		/// <summary>
		/// Only a changed value does any work. Null is stored and notified, but the current text
		/// color stays in place because the conversion is skipped.
		/// </summary>
		public string TextColorHex { get { return textColorHex; } set { if (textColorHex != value) {
					textColorHex = value;
					if (textColorHex != null)
					{
						var color = StringToColorConverter.ConvertStringHexToColor(textColorHex);
						SetTextColor(color);
					}

					OnPropertyChanged();
				} } }

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Constructor the runtime uses when it wraps an existing Java instance.
		/// </summary>
		public BindableTextView(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public BindableTextView(Context context) : base(context)
		{
		}

		public BindableTextView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public BindableTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		public BindableTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
		}
	}
}
