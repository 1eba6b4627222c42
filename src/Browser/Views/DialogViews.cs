/*
 * Android views for the app's dialogs and toasts. BoundLayoutView is the shared base for views
 * whose bindings come from their own layout resource: setting DataContext removes the old bindings
 * and applies new ones through an XmlBindingApplicator, and disposing removes them.
 * PageTileEditor, WelcomeDialog and PasscodeDialog derive from it and wire click handlers in
 * OnFinishInflate. ImageToast sets its icon, caption and body views directly. ColorPickerDialog
 * builds swatch buttons in code and hands them to the dialog service, and WebViewDialog hosts a
 * WebView that it destroys on disposal.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Calcium;
using Calcium.Services;
using Calcium.UI.Data;
using Calcium.UserOptionsModel;
using Lanrabex.Browser.Controls;
using Lanrabex.UI.Controls;

namespace Lanrabex.Browser.Views
{
	/// <summary>The first-run welcome content.</summary>
	public interface IWelcomeDialog : IBindableView
	{
	}

	/// <summary>
	/// A layout-inflated view that binds its own layout (the layout it was inflated from) to its
	/// data context; disposing removes the bindings.
	/// </summary>
	public abstract class BoundLayoutView : LinearLayout, IBindableView
	{
		/// <summary>
		/// One applicator per view; RemoveBindings takes no arguments, so it undoes whatever this
		/// applicator applied, when the data context changes or the view is disposed.
		/// </summary>
		readonly XmlBindingApplicator applicator = new XmlBindingApplicator();
		object dataContext;

		/// <summary>
		/// The IntPtr constructor lets the runtime wrap an instance that Java created; the Context
		/// and attribute set constructor is the one layout inflation calls.
		/// </summary>
		protected BoundLayoutView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		protected BoundLayoutView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		protected abstract int LayoutResourceId { get; }

		public object DataContext
		{
			get => dataContext;
			set
			{
				// Reassigning the same object keeps the existing bindings instead of rebuilding
				// them.
				if (dataContext == value)
					return;
				// Old bindings go before the field changes, so they never act against the new
				// context; a null context just leaves the view unbound.
				applicator.RemoveBindings();
				dataContext = value;
				if (dataContext != null)
					applicator.ApplyBindings(this, dataContext, LayoutResourceId);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				applicator.RemoveBindings();
			base.Dispose(disposing);
		}
	}

	public class PageTileEditor : BoundLayoutView, IPageTileEditor
	{
		public PageTileEditor(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public PageTileEditor(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected override int LayoutResourceId => Resource.Layout.PageTileEditor;

		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();
			// Tapping the colour label asks the EditPageTileDialogViewModel to pick a background
			// colour; with any other data context the tap does nothing.
			FindViewById(Resource.Id.PageTileEditor_ColorLabel_TextView).Click += (sender, e) => (DataContext as EditPageTileDialogViewModel)?.ChooseBackgroundColor();
		}
	}

	public class WelcomeDialog : BoundLayoutView, IWelcomeDialog
	{
		public WelcomeDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public WelcomeDialog(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected override int LayoutResourceId => Resource.Layout.WelcomeDialog;
	}

	/// <summary>Static text asking for a review; the dialog service adds the choices.</summary>
	public class RateAndReviewDialog : LinearLayout, IRateAndReviewDialog
	{
		public RateAndReviewDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public RateAndReviewDialog(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	/// <summary>The passcode keypad, bound to its PasscodeEntryViewModel.</summary>
	public class PasscodeDialog : BoundLayoutView, IPasscodeView
	{
		public PasscodeDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public PasscodeDialog(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected override int LayoutResourceId => Resource.Layout.PasscodeDialog;

		/// <summary>
		/// The array position is the digit: Passcode_Button0 is entry 0, through Passcode_Button9
		/// at 9.
		/// </summary>
		static readonly int[] digitButtonIds =
		{
			Resource.Id.Passcode_Button0_PasscodeKey, Resource.Id.Passcode_Button1_PasscodeKey, Resource.Id.Passcode_Button2_PasscodeKey,
			Resource.Id.Passcode_Button3_PasscodeKey, Resource.Id.Passcode_Button4_PasscodeKey, Resource.Id.Passcode_Button5_PasscodeKey,
			Resource.Id.Passcode_Button6_PasscodeKey, Resource.Id.Passcode_Button7_PasscodeKey, Resource.Id.Passcode_Button8_PasscodeKey,
			Resource.Id.Passcode_Button9_PasscodeKey
		};

		/// <summary>Each key enters its digit through the view model's EnterDigitCommand.</summary>
		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();
			for (int i = 0; i < digitButtonIds.Length; i++)
			{
				// A copy per iteration makes each handler enter its own digit; capturing i would
				// give every key the loop's final value, 10.
				int digit = i;
				FindViewById(digitButtonIds[i]).Click += (sender, e) => ViewModel?.EnterDigitCommand.Execute(digit);
			}
		}

		public PasscodeEntryViewModel ViewModel
		{
			// A data context of another type makes this cast throw InvalidCastException.
			get => (PasscodeEntryViewModel)DataContext;
			set => DataContext = value;
		}
	}

	/// <summary>A toast body of an icon, a caption and a body text; a click raises Tap.</summary>
	public class ImageToast : LinearLayout, IIconToast
	{
		public ImageToast(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public ImageToast(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public event EventHandler<EventArgs> Tap;

		/// <summary>
		/// Looked up by id on every access, not cached.
		/// </summary>
		TextView IconView => FindViewById<TextView>(Resource.Id.ImageToast_Icon_TextView);

		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();
			Click += (sender, e) => Tap?.Invoke(this, EventArgs.Empty);
		}

		public string IconSymbol
		{
			get => IconView.Text;
			set => IconView.Text = value;
		}

		string iconFont;

		/// <summary>The path of the icon's font asset.</summary>
		public string IconFont
		{
			get => iconFont;
			set
			{
				iconFont = value;
				// A null or empty path leaves the current typeface unchanged while still storing
				// the value.
				if (!string.IsNullOrEmpty(value))
					IconView.Typeface = Typeface.CreateFromAsset(Context.Assets, value);
			}
		}

		string iconColorHex;

		public string IconColorHex
		{
			get => iconColorHex;
			set
			{
				iconColorHex = value;
				// Color.ParseColor accepts forms such as "#RRGGBB" or "#AARRGGBB" and throws on
				// text it can't parse.
				if (!string.IsNullOrEmpty(value))
					IconView.SetTextColor(Color.ParseColor(value));
			}
		}

		public string Caption
		{
			get => FindViewById<TextView>(Resource.Id.ImageToast_Caption_TextView).Text;
			set => FindViewById<TextView>(Resource.Id.ImageToast_Caption_TextView).Text = value;
		}

		public string Body
		{
			get => FindViewById<TextView>(Resource.Id.ImageToast_Body_TextView).Text;
			set
			{
				var view = FindViewById<TextView>(Resource.Id.ImageToast_Body_TextView);
				view.Text = value;
				// An empty body collapses its view with Gone, so the toast shows only the icon and
				// caption with no blank space.
				view.Visibility = string.IsNullOrEmpty(value) ? ViewStates.Gone : ViewStates.Visible;
			}
		}
	}

	/// <summary>
	/// Shows the view model's colours as swatches (described by their hex codes) in a dialog; a tapped swatch becomes the selected
	/// colour, and closing the dialog raises Closed with the result and the selected colour.
	/// </summary>
	public class ColorPickerDialog : IColorPicker
	{
		public ColorPickerViewModel ViewModel { get; set; }

		public event EventHandler<ColorPickerClosedEventArgs> Closed;

		public async void Show()
		{
			var context = Dependency.Resolve<Context>();
			var content = new LinearLayout(context) { Orientation = Orientation.Vertical };
			foreach (var color in ViewModel.Colors)
			{
				// The check mark marks the selected colour, and the hex description gives
				// accessibility services something to read for each swatch.
				var swatch = new Button(context) { Text = color == ViewModel.SelectedColor ? "\u2713" : string.Empty, ContentDescription = Theming.ColorUtility.ToColorHexString(color) };
				swatch.SetBackgroundColor(color);
				swatch.Click += (sender, e) =>
				{
					ViewModel.SelectedColor = color;
					// Every swatch is reset so that only the tapped one keeps the check mark; the
					// cast holds because this layout only ever receives Buttons.
					for (int i = 0; i < content.ChildCount; i++)
						((Button)content.GetChildAt(i)).Text = content.GetChildAt(i) == swatch ? "\u2713" : string.Empty;
				};
				content.AddView(swatch);
			}

			// The selected colour changes on each tap, so when the dialog returns Cancel, Closed
			// still carries the last tapped colour.
			var result = await Dependency.Resolve<IDialogService>().ShowDialogAsync(content, ViewModel.Title, Calcium.DialogModel.DialogButton.OKCancel);
			// Maps the dialog service's DialogResult onto the UI model's: OK stays OK and every
			// other result becomes Cancel.
			Closed?.Invoke(this, new ColorPickerClosedEventArgs(
				result == Calcium.DialogModel.DialogResult.OK ? Calcium.UIModel.DialogResult.OK : Calcium.UIModel.DialogResult.Cancel,
				ViewModel.SelectedColor));
		}
	}

	/// <summary>A web view in a dialog; Source is the URL it loads.</summary>
	public class WebViewDialog : FrameLayout, IWebViewDialog
	{
		readonly WebView webView;
		object source;

		public WebViewDialog(Context context) : base(context)
		{
			webView = new WebView(context);
			AddView(webView);
		}

		public object DataContext { get; set; }

		public object Source
		{
			get => source;
			set
			{
				source = value;
				// Assigning null keeps whatever page is loaded; any other object is loaded by its
				// string form.
				if (value != null)
					webView.LoadUrl(value.ToString());
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Destroy releases the WebView's native resources when the dialog is disposed.
			if (disposing)
				webView.Destroy();
			base.Dispose(disposing);
		}
	}

	/// <summary>The app's list presenter; lists are shown by the option list screens.</summary>
	class ListPresenter : IListPresenter
	{
	}
}
