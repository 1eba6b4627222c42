/*
 * Inflated layout for the download prompt. It shows a file's name and size in the theme's accent
 * colour. OnFinishInflate finds the text views, fills in the localized labels and sets the icon
 * glyph. Bind must come later: it takes a RemoteFile, shows its name, and keeps the size text
 * current by listening for SizeInBytes changes.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using System;
using Calcium;
using Lanrabex.UI.Xaml.Converters;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Theming;
using Lanrabex.Browser.Resources;

namespace Lanrabex.Browser.Views
{
	internal class DownloadFileDialog : RelativeLayout, IDownloadDialogView, IDisposable
	{
		/// <summary>
		/// The data context must be a RemoteFile, otherwise the cast throws. Views from
		/// OnFinishInflate must already exist.
		/// </summary>
		public void Bind(object dataContext)
		{
			remoteFile = (RemoteFile)dataContext;

			nameTextView.Text = remoteFile.DisplayName;

			remoteFile.PropertyChanged += (sender, args) =>
			{
				if (args.PropertyName == "SizeInBytes")
				{
					// Only SizeInBytes changes are handled. The name is set once and is not
					// refreshed.
					SetSizeText();
				}
			};

			// Renders the size right away, because the change handler covers only later updates.
			SetSizeText();
		}

		/// <summary>
		/// Formats remoteFile.SizeInBytes through BytesToDownloadSizeConverter and shows the result
		/// in sizeTextView.
		/// </summary>
		private void SetSizeText()
		{
			var converter = new BytesToDownloadSizeConverter();
			var s = (string)converter.Convert(remoteFile.SizeInBytes);
			sizeTextView.Text = s;
		}

		private void HandleDestinationSpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{

		}

		private TextView downloadSymbolTextView;
		private TextView nameLabelTextView;
		private TextView nameTextView;
		private TextView sizeLabelTextView;
		private TextView sizeTextView;
		private RemoteFile remoteFile;

		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();

			downloadSymbolTextView = FindViewById<TextView>(Resource.Id.Dialogs_DownloadPrompt_Symbol);
			nameLabelTextView = FindViewById<TextView>(Resource.Id.Dialogs_DownloadPrompt_NameLabel);
			nameTextView = FindViewById<TextView>(Resource.Id.Dialogs_DownloadPrompt_Name);
			sizeLabelTextView = FindViewById<TextView>(Resource.Id.Dialogs_DownloadPrompt_SizeLabel);
			sizeTextView = FindViewById<TextView>(Resource.Id.Dialogs_DownloadPrompt_Size);

			nameLabelTextView.Text = AppResources.Dialogs_DownloadPrompt_FileName;
			sizeLabelTextView.Text = AppResources.Dialogs_DownloadPrompt_Size;

			var res = Dependency.Resolve<GlobalResources>();
			// The icon font is needed for the download glyph to render as an icon rather than as
			// plain text.
			downloadSymbolTextView.Typeface = res.Fonts.MaterialIcons;
			downloadSymbolTextView.Text = MaterialIconCharacters.Download;

			var theme = Dependency.Resolve<Theme>();
			var color = theme.AccentColor.Color;

			downloadSymbolTextView.SetTextColor(color);
			nameTextView.SetTextColor(color);
			sizeTextView.SetTextColor(color);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		public DownloadFileDialog(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public DownloadFileDialog(Context context)
			: base(context)
		{
		}

		public DownloadFileDialog(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public DownloadFileDialog(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr)
		{
		}

		public DownloadFileDialog(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base(context, attrs, defStyleAttr, defStyleRes)
		{
		}
	}
}
