using Calcium;
using Calcium.Device;
using Calcium.DialogModel;
using Calcium.LauncherModel.Launchers;
using Calcium.Navigation;
using Calcium.UIModel.Input;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.UI.Xaml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanrabex.Browser.Views
{
    public class AboutViewModel : CustomViewModel
    {
        /// <summary>
        /// Holds the formatted version text built in the constructor, and stays null if that
        /// formatting throws.
        /// </summary>
        string version;

        private readonly ActionCommand<object> goToSurfySiteCommand;
        string browserHomePageUrl = "https://lanrabex.example/Apps/Surfy";

        public string CompanyUrl { get; } = WellKnownUrls.CompanyPage;

        public AboutViewModel() : base(() => AppResources.About_Title)
        {
            // Each lambda ignores the command parameter, except openLinkCommand, which passes its
            // string parameter straight to OpenLink.
            goToSurfySiteCommand = new ErrorHandlingCommand("Open App Homepage", obj => OpenLink(browserHomePageUrl));
            goToCompanySiteCommand = new ErrorHandlingCommand("Open Company Homepage", obj => OpenLink(WellKnownUrls.CompanyPage));
            viewLogCommand = new ErrorHandlingCommand("View Log", obj => ViewLog());
            showPrivacyPolicyCommand = new ErrorHandlingCommand("Show Privacy Policy", obj => ShowPrivacyPolicy());
            hireUsCommand = new ErrorHandlingCommand("Hire Us", async obj => await HireUsAsync());
            openLinkCommand = new ErrorHandlingCommand<string>("Open About Link", OpenLink);

            // A failure here is logged instead of thrown, so construction still completes and
            // Version then reads null.
            try
            {
                version = string.Format(AppResources.About_Version_Format1, BuildInfo.ApplicationVersionName);
                // In beta deployments the text " beta" is appended after the formatted version.
                if (DeploymentConfiguration.BetaConfiguration)
                    version += " beta";
            }
            catch (Exception exc)
            {
                Log.Error("Unable to get Assembly build time in AboutViewModel.", exc);
            }

            // Refreshes memory on navigation so the figure is current each time the page is shown,
            // not only at construction.
            NavigatedTo += HandleNavigatedTo;

            // The handlers are assigned here because the Translators initializer runs before the
            // constructor body and cannot refer to an instance method.
            foreach (var translator in Translators)
                translator.ClickAction = HandleContributorClick;
        }

        /// <summary>
        /// Opens a contributor's link only when one is set, so clicking an entry with an empty or
        /// whitespace URL does nothing.
        /// </summary>
        void HandleContributorClick(Contributor contributor)
        {
            var url = contributor.Url;
            if (string.IsNullOrWhiteSpace(url))
                return;

            OpenLink(url);
        }

        /// <summary>
        /// Fixed list of 23 translators, nine of which have an empty URL, so HandleContributorClick
        /// ignores clicks on those nine.
        /// </summary>
        [Obfuscation(Exclude = true, Feature = "renaming")]
        public IEnumerable<Contributor> Translators { get; } = new List<Contributor>
        {
            new Contributor("Turkish", "Translator TR", "http://translator-tr.example"),
            new Contributor("Dutch", "Translator NL", ""),
            new Contributor("Finnish", "Translator FI", ""),
            new Contributor("Portuguese", "Translator PT", "http://translator-pt.example"),
            new Contributor("Italian", "Translator IT", "http://translator-it.example"),
            new Contributor("Spanish", "Translator ES", "http://translator-es.example"),
            new Contributor("French", "Translator FR", ""),
            new Contributor("Indonesian", "Translator ID", ""),
            new Contributor("Russian", "Translator RU", ""),
            new Contributor("German", "Translator DE", "http://translator-de.example"),
            new Contributor("Arabic", "Translator AR", "https://translator-ar.example"),
            new Contributor("Polish", "Translator PL", "https://translator-pl.example"),
            new Contributor("Persian (Farsi)", "Translator FA", "http://translator-fa.example"),
            new Contributor("Romanian", "Translator RO", string.Empty),
            new Contributor("Tamil", "Translator TA", "https://translator-ta.example"),
            new Contributor("Kannada", "Translator KN", "https://translator-kn.example"),
            new Contributor("Vietnamese", "Translator VI", "https://translator-vi.example"),
            new Contributor("Traditional Chinese", "Translator ZH", ""),
            new Contributor("Ukrainian", "Translator UK", "https://translator-uk.example"),
            new Contributor("Korean", "Translator KO", string.Empty),
            new Contributor("Hindi", "Translator HI", "https://translator-hi.example"),
            new Contributor("Bengali", "Translator BN", string.Empty),
            new Contributor("Punjabi", "Translator PA", "http://translator-pa.example")
        };

        /// <summary>
        /// This list is empty, so a list bound to it shows nothing, and any entry added here would
        /// get no click action because the constructor wires only Translators.
        /// </summary>
        [Obfuscation(Exclude = true, Feature = "renaming")]
        public IEnumerable<Contributor> Testers { get; } = new List<Contributor>
        {
        };

        /// <summary>
        /// Reads the megabyte figure from GetMemoryUsage and formats it into MemoryUsageMB with at
        /// least two digits.
        /// </summary>
        void HandleNavigatedTo(object sender, NavigatedArgs navigationArgs)
        {
            SafeExecutor.ExecuteSafely(
                () =>
                {
                    var memoryUsage = GetMemoryUsage();
                    // The value is already in megabytes. For example, 3 is shown as "03MB".
                    double memoryMB = memoryUsage;
                    MemoryUsageMB = string.Format("{0:00}MB", memoryMB);
                });
        }

        public string BrowserHomePageUrl => browserHomePageUrl;

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public string Version
        {
            get
            {
                return version;
            }
            private set
            {
                Set(ref version, value);
            }
        }

        public ICommand GoToSurfySiteCommand => goToSurfySiteCommand;

        private readonly ActionCommand<object> goToCompanySiteCommand;

        public ActionCommand<object> GoToCompanySiteCommand => goToCompanySiteCommand;

        string memoryUsageMb;

        public string MemoryUsageMB
        {
            get
            {
                return memoryUsageMb;
            }
            set
            {
                Set(ref memoryUsageMb, value);
            }
        }

        private long GetMemoryUsage()
        {
            // The monitor is resolved on every call instead of being kept in a field.
            var memoryMonitor = Dependency.Resolve<IMemoryUsage, MemoryUsage>(true);
            return memoryMonitor.ApplicationAvailableMemoryMB;
        }

        private readonly ActionCommand<object> viewLogCommand;

        public ICommand ViewLogCommand => viewLogCommand;

        /// <summary>
        /// Navigates to the "Log/" route only after a passcode check. The expected passcode comes
        /// from the current UTC day, the month and the last two digits of the year, joined without
        /// zero padding and then reversed character by character, so it changes when the UTC date
        /// changes. A stored passcode that equals today's value skips the prompt.
        /// </summary>
        async Task ViewLog()
        {
            var passcodeCorrect = false;

            var lastCorrectPasscode = AppSettings.LastDeveloperPasscodeAttempt;

            var now = DateTime.UtcNow;

            // Substring(2) keeps the last two digits of a four-digit year.
            var yearText = now.Year.ToString().Substring(2);
            var passcode = $"{now.Day}{now.Month}{yearText}";
            passcode = new string(passcode.Reverse().ToArray());

            var route = "Log/";

            if (!string.IsNullOrWhiteSpace(lastCorrectPasscode))
            {
                if (passcode == lastCorrectPasscode)
                {
                    passcodeCorrect = true;
                }
            }

            if (!passcodeCorrect)
            {
                var question = new TextQuestion("Enter developer console passcode.");
                // The prompt appears only when the stored passcode does not match today's, and a
                // cancelled or empty response leaves passcodeCorrect false, so no navigation
                // happens.
                var result = await DialogService.AskQuestionAsync(question);
                var answer = result.Response;
                var text = answer.Text;

                if (answer.HasValidAnswer && text != null)
                {
                    // Surrounding whitespace is trimmed before the exact comparison with the
                    // expected passcode.
                    text = text.Trim();

                    passcodeCorrect = text == passcode;
                    // Only a correct entry is stored, so a later attempt on the same UTC day skips
                    // the prompt.
                    if (passcodeCorrect)
                        AppSettings.LastDeveloperPasscodeAttempt = passcode;
                }
            }

            if (passcodeCorrect)
                NavigationService.Navigate(route);
        }

        private readonly ActionCommand<object> showPrivacyPolicyCommand;

        public ICommand ShowPrivacyPolicyCommand => showPrivacyPolicyCommand;

        private void ShowPrivacyPolicy()
        {
            // The caption is shown in lower case.
            DialogService.ShowMessageAsync(AppResources.AboutViewModel_PrivacyPolicy_Body, AppResources.AboutViewModel_PrivacyPolicy_Caption.ToLower());
        }

        private readonly ActionCommand<object> hireUsCommand;

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public ICommand HireUsCommand => hireUsCommand;

        /// <summary>
        /// Fills the compose launcher with a fixed subject, recipient and body, then shows it for
        /// the user to send.
        /// </summary>
        async Task HireUsAsync()
        {
            var launcher = Dependency.Resolve<IEmailComposeLauncher>();
            launcher.Subject = "App Development Inquiry";
            launcher.ToList.Add("info02@lanrabex.example");
            launcher.Body = "Please tell us about your needs";
            launcher.Show();
        }

        public ActionCommand<string> OpenLinkCommand => openLinkCommand;

        private readonly ActionCommand<string> openLinkCommand;

        /// <summary>
        /// Each call also dismisses this view, so the main tabs come forward while the link opens.
        /// </summary>
        private void OpenLink(string url)
        {
            MainViewDialogTool.OpenUrl(url);
            DismissDialog();
        }

        protected void DismissDialog()
        {
            // The "MainTabs" activation is queued through BeginInvoke, while DismissRequested is
            // raised directly on the calling thread.
            BeginInvoke(() =>
            {
                Messenger.PublishAsync(new MakeActiveRequest(this, "MainTabs"));
            });
            OnDismissRequested(new DismissRequestedEventArgs());
        }

        /// <summary>
        /// Passes straight through to AppSettings, and no change notification is raised here when
        /// the value is set.
        /// </summary>
        public bool UserAgreesToSendAnalytics
        {
            get
            {
                return AppSettings.UserAgreesToSendAnalytics;
            }
            set
            {
                AppSettings.UserAgreesToSendAnalytics = value;
            }
        }

        /// <summary>
        /// Recomputed on each read, so the end year follows the current UTC year.
        /// </summary>
        [Obfuscation(Exclude = true, Feature = "renaming")]
        public string CopyrightText => "© 2015-" + DateTime.UtcNow.Year;

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public void OpenCompanyUrl()
        {
            OpenLink(CompanyUrl);
        }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public void OpenAppFacebookPage()
        {
            OpenLink(WellKnownUrls.AppFacebookPage);
        }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public void HandleDonateTap()
        {
            // The view is dismissed first, then BuyFullVersionCommand runs; that command is not
            // declared in this class.
            DismissDialog();
            BuyFullVersionCommand.Execute(null);
        }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public async void HandleRateAndReviewTap()
        {
            // Same order as HandleDonateTap: the view is dismissed before ReviewCommand runs.
            DismissDialog();
            ReviewCommand.Execute(null);
        }

        public event EventHandler<DismissRequestedEventArgs> DismissRequested;

        /// <summary>
        /// Raised by DismissDialog, and a host subscribes to it to close the view.
        /// </summary>
        protected virtual void OnDismissRequested(DismissRequestedEventArgs e)
        {
            DismissRequested?.Invoke(this, e);
        }

        protected void CloseLaunchpad()
        {
            Messenger.PublishAsync(new ChangeVisibilityRequest<LaunchpadViewModel>(this, ViewVisibility.Hidden, null), true);
        }

        /// <summary>
        /// Unlike OpenLink, this opens the URL inside the browser: after dismissing and hiding the
        /// launchpad, it publishes a navigation request with TabMode.NewIfAvailable and an internal
        /// origin.
        /// </summary>
        protected void ViewUrl(string url)
        {
            DismissDialog();
            CloseLaunchpad();

            Messenger.PublishAsync(new NavigateCommandArgs(
                    url,
                    TabMode.NewIfAvailable,
                    true,
                    NavigationOptions.None,
                    null,
                    NavigateRequestOrigin.Internal));
        }

        private ErrorHandlingCommand requestFeatureCommand;

        public ICommand RequestFeatureCommand
        {
            get
            {
                // Created on the first read and reused after that.
                return requestFeatureCommand ?? (requestFeatureCommand = new ErrorHandlingCommand("Request Feature", RequestFeature));
            }
        }

        private void RequestFeature(object arg)
        {
            ViewUrl(WellKnownUrls.RequestFeature);
        }

        private ErrorHandlingCommand reportIssueCommand;

        public ICommand ReportIssueCommand
        {
            get
            {
                // Created lazily, the same way as RequestFeatureCommand.
                return reportIssueCommand ?? (reportIssueCommand = new ErrorHandlingCommand("Report Issue", ReportIssue));
            }
        }

        private void ReportIssue(object arg)
        {
            ViewUrl(WellKnownUrls.ReportIssue);
        }

        /// <summary>
        /// Carries no data, because the event only signals that the view should close.
        /// </summary>
        public class DismissRequestedEventArgs : EventArgs
        {
        }
    }
}
