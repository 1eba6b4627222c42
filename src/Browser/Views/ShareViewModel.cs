/*
 * Provides commands that share the current page's URL and title by email, SMS, status update,
 * proximity and a data transfer manager. Url and PageTitle are bound values that the handlers read
 * when a command runs. Email sharing sets a waiting flag before opening the composer, and when the
 * view is navigated to again with that flag set, it navigates back. Status-update sharing builds
 * an absolute Uri and logs any failure instead of throwing.
 */
using System;
using System.Windows.Input;
using Calcium;
using Calcium.LauncherModel.Launchers;
using Calcium.Navigation;
using Calcium.Services;
using Calcium.UIModel.Input;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.Views
{
	public partial class ShareViewModel : CustomViewModel
	{
		/// <summary>
		/// ShareViaEmail sets this just before it opens the composer. HandleNavigatedTo reads it to
		/// leave the share page when the user comes back.
		/// </summary>
		private bool waitingForResponse;
	    private readonly ActionCommand<object> shareViaEmailCommand;
	    private string url;
	    private string pageTitle;

		public ShareViewModel()
		{
			shareViaEmailCommand = new ErrorHandlingCommand("Share URL Via Email", ShareViaEmail);
            shareViaSmsCommand = new ErrorHandlingCommand("Share URL Via SMS", _ => Sms());
            shareViaStatusUpdateCommand = new ErrorHandlingCommand("Share URL Via Status Update", _ => ShareViaStatusUpdate());
            // The proximity command has a can-execute predicate, and NfcSupported reuses the same
            // check.
            shareViaProximityCommand = new ErrorHandlingCommand("Share URL Via Proximity", _ => ShareViaProximity(), _ => CanShareViaProximity());
            // CanShareUsingDataTransferManager returns false, so this command cannot execute.
            shareUsingDataTransferManagerCommand = new ErrorHandlingCommand("Share URL Via Data Transfer Manager", ShareUsingDataTransferManager, CanShareUsingDataTransferManager);
            NavigatedTo += HandleNavigatedTo;
			NavigatingFrom += HandleNavigatingFrom;
		}

		private void HandleNavigatingFrom(object sender, NavigatingFromEventArgs navigatingFromEventArgs)
		{
		}

		/// <summary>
		/// When the flag is set, the page goes back only if the back stack allows it; otherwise it
		/// stays.
		/// </summary>
		private void HandleNavigatedTo(object sender, NavigatedArgs navigationArgs)
		{
			if (waitingForResponse)
			{
				if (NavigationService.CanGoBack)
				{
					NavigationService.GoBack();
				}
			}
		}

		private void ShareViaEmail(object obj)
		{
			var emailComposeLauncher = Dependency.Resolve<IEmailComposeLauncher>();
			// String.Format formats a null pageTitle or url as an empty string.
			emailComposeLauncher.Subject = String.Format(AppResources.Share_EmailSubject_Format1, pageTitle);
			emailComposeLauncher.Body = String.Format(AppResources.Share_Body_Format1, url);
			waitingForResponse = true;
            // The analytics event is sent before the composer is shown.
            AnalyticsService.SendSocial("Email", "Send", url);
			emailComposeLauncher.Show();
		}

	    public ICommand ShareViaEmailCommand => shareViaEmailCommand;

	    public string Url
	    {
	        get => url;
	        set => Set(ref url, value);
	    }

	    public string PageTitle
	    {
	        get => pageTitle;
	        set => Set(ref pageTitle, value);
	    }

        private readonly ActionCommand<object> shareViaSmsCommand;
        public ICommand ShareViaSmsCommand => shareViaSmsCommand;

        private readonly ActionCommand<object> shareViaStatusUpdateCommand;

		public ICommand ShareViaStatusUpdateCommand => shareViaStatusUpdateCommand;

	    private void ShareViaStatusUpdate()
		{
			var shareLinkLauncher = Dependency.Resolve<IShareLinkLauncher>();
			
			try
			{
				// A null url throws ArgumentNullException, and a relative one throws
				// UriFormatException. Both are caught below and logged, and the launcher is not
				// shown.
				shareLinkLauncher.LinkUri = new Uri(url, UriKind.Absolute);
				var stringParser = Dependency.Resolve<IStringParserService>();
                // A null title is replaced with an empty string before formatting, and the result
                // then passes through the string parser service.
                shareLinkLauncher.Title = stringParser.Parse(String.Format(AppResources.Share_Link_Title_Format1, pageTitle ?? String.Empty));
				shareLinkLauncher.Description = AppResources.Share_Link_Message;
                AnalyticsService.SendSocial("StatusUpdate", "Send", url);
				shareLinkLauncher.Show();
			}
			catch(Exception ex)
			{
				Log.Error("Unable to show share dialog.", ex);
			}
		}

		private string GetCommentBody(string comment, string url)
		{
		    return String.Format("{0} {1}", comment, url);
		}

	    private readonly ActionCommand<object> shareViaProximityCommand;
		public ICommand ShareViaProximityCommand => shareViaProximityCommand;

        public bool NfcSupported => CanShareViaProximity();

		private readonly ErrorHandlingCommand shareUsingDataTransferManagerCommand;
		public ICommand ShareUsingDataTransferManagerCommand => shareUsingDataTransferManagerCommand;

		private bool CanShareUsingDataTransferManager(object arg)
		{
			return false;
		}

		private void ShareUsingDataTransferManager(object arg)
		{
		}
	}
}
