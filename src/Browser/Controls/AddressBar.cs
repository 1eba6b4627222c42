/*
 * Puts an Android EditText and a row of glyph buttons in one frame and exposes them as a bindable
 * address bar. Edits, focus changes and the keyboard action become PropertyChanged and SubmitText.
 * Assigning ToolbarItems rebuilds the button row, and the row is rebuilt again whenever that
 * collection changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Lanrabex.UI.Controls;

namespace Lanrabex.Browser.Controls
{
	/// <summary>
	/// The text box where an address or search is typed, with its toolbar buttons. The keyboard's
	/// action key raises SubmitText; a tap on a button runs its item's command and raises ToolbarItemClick;
	/// a button shows its item's current glyph.
	/// </summary>
	public class AddressBar : FrameLayout, IAddressBar, INotifyPropertyChanged
	{
		readonly EditText editText;
		readonly LinearLayout toolbarLayout;
		ObservableCollection<ToolbarItem> toolbarItems;
		bool textBoxFocussed;

		public AddressBar(Context context) : base(context)
		{
			// Inflates the layout into this frame; the button row is added after it, so it is
			// drawn above the inflated views.
			LayoutInflater.From(context).Inflate(Resource.Layout.AddressBar, this, true);
			editText = FindViewById<EditText>(Resource.Id.AddressBar_EditText);
			toolbarLayout = new LinearLayout(context);
			AddView(toolbarLayout);
			editText.TextChanged += (sender, e) => OnPropertyChanged(nameof(Text));
			editText.FocusChange += (sender, e) => TextBoxFocussed = e.HasFocus;
			// Fires for any editor action the keyboard sends, carrying the text as it is at that
			// moment.
			editText.EditorAction += (sender, e) => SubmitText?.Invoke(this, new SubmitTextEventArgs(Text));
		}

		public event PropertyChangedEventHandler PropertyChanged;
		public event EventHandler<SubmitTextEventArgs> SubmitText;
		public event EventHandler<ToolbarItemClickEventArgs> ToolbarItemClick;

		public string Text
		{
			get => editText.Text;
			set
			{
				// Skipping an equal value avoids a TextChanged notification and a reset of the
				// caret.
				if (editText.Text != value)
				{
					editText.Text = value;
				}
			}
		}

		public bool TextBoxFocussed
		{
			get => textBoxFocussed;
			private set
			{
				if (textBoxFocussed != value)
				{
					textBoxFocussed = value;
					OnPropertyChanged();
				}
			}
		}

		public bool ReadOnly
		{
			get => !editText.Enabled;
			set => editText.Enabled = !value;
		}

		public ObservableCollection<ToolbarItem> ToolbarItems
		{
			get => toolbarItems;
			set
			{
				// Detaches from the old collection before swapping, so its changes no longer
				// rebuild this bar.
				if (toolbarItems != null)
				{
					toolbarItems.CollectionChanged -= HandleToolbarItemsChanged;
				}
				toolbarItems = value;
				if (toolbarItems != null)
				{
					toolbarItems.CollectionChanged += HandleToolbarItemsChanged;
				}
				// Builds the row at once for the new collection, or empties it when the collection
				// is null.
				HandleToolbarItemsChanged(this, null);
			}
		}

		void HandleToolbarItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Rebuilds every button from scratch instead of applying the change arguments, which
			// is why e may be null.
			toolbarLayout.RemoveAllViews();
			foreach (var item in toolbarItems ?? new ObservableCollection<ToolbarItem>())
			{
				var button = new TextView(Context) { Text = item.IconCharacter, ContentDescription = item.Title };
				item.PropertyChanged += (s, args) => { button.Text = item.IconCharacter; button.ContentDescription = item.Title; };
				// The item's own command runs before listeners hear about the click.
				button.Click += (s, args) => { item.PerformClick(); ToolbarItemClick?.Invoke(this, new ToolbarItemClickEventArgs(item)); };
				toolbarLayout.AddView(button);
			}
		}

		public void FocusTextBox() => editText.RequestFocus();

		public void SelectAllText() => editText.SelectAll();

		/// <summary>
		/// Takes the focus from the text box and hides the keyboard.
		/// </summary>
		public void EnterUnfocusedState()
		{
			// Clearing the focus raises FocusChange, which sets TextBoxFocussed to false.
			editText.ClearFocus();
			var inputMethodManager = (InputMethodManager)Context.GetSystemService(Context.InputMethodService);
			// Uses the text box's window token; nothing is hidden when the service is unavailable.
			inputMethodManager?.HideSoftInputFromWindow(editText.WindowToken, HideSoftInputFlags.None);
		}

		void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public class SubmitTextEventArgs : EventArgs
		{
			public SubmitTextEventArgs(string text)
			{
				Text = text;
			}

			public string Text { get; }
		}

		public class ToolbarItemClickEventArgs : EventArgs
		{
			public ToolbarItemClickEventArgs(ToolbarItem toolbarItem)
			{
				ToolbarItem = toolbarItem;
			}

			public ToolbarItem ToolbarItem { get; }
		}
	}
}
