/*
 * Base view model that pages derive from to get a title, busy and visibility state, licensing and
 * ad flags, purchase, review and feedback commands, and helpers that marshal work onto the UI
 * thread with error handling. The constructor subscribes each instance to the messenger, so
 * settings changes, UI culture changes and application lifecycle messages arrive through the
 * ReceiveMessageAsync overloads. Those handlers mostly raise PropertyChanged for derived
 * properties, because those properties read shared settings or deployment configuration and have
 * no backing field that would raise the event. Services are resolved from the dependency container
 * on access; a few are resolved once and cached.
 */
using Calcium;
using Calcium.Concurrency;
using Calcium.DialogModel;
using Calcium.LauncherModel.Launchers;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Lanrabex.Analytics;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Billing.Abstractions;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Licensing;
using Lanrabex.Browser.Theming;
using Lanrabex.Browser.Views;
using Lanrabex.UI.Xaml;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanrabex.Browser
{
	public abstract class CustomViewModel
	   : PageViewModelBase
	   , IMessageSubscriber<Calcium.SettingsModel.SettingChangeEventArgs>
	   , IMessageSubscriber<UICultureChangeMessage>
	   , IMessageSubscriber<Calcium.ApplicationModel.ApplicationLifeCycleMessage>
	{
		/// <summary>
		/// When set, this delegate takes precedence over the stored title, so Title is computed on
		/// every read.
		/// </summary>
		private Func<string> titleFunc;
		private object title;
		private bool busy;
		private readonly ActionCommand<object> reviewCommand;
		private readonly ActionCommand<object> registerCommand;
		private readonly ErrorHandlingCommand showDonateDialogCommand;
		private string visualState;
		private readonly ActionCommand<object> buyFullVersionCommand;
		private readonly ErrorHandlingCommand<object> marketplaceReviewCommand;
		private readonly ErrorHandlingCommand sendFeedbackCommand;
		/// <summary>
		/// Resolved lazily by AnalyticsService; read it through that property, because it stays
		/// null until first use.
		/// </summary>
		private IAnalyticsService analyticsService_UseProperty;
		private IBrowserDatabase browserDatabase_UseProperty;

		protected ISynchronizationContext SynchronizationContext { get; } = Dependency.Resolve<ISynchronizationContext>();

		private bool visible = true;
		private Microsoft.Phone.Controls.PageOrientation pageOrientation;
		private AppConfiguration appConfiguration;
		private readonly ILog log = Dependency.Resolve<ILog>();
		protected bool active;
		private bool incrementalLoadReady;

		protected CustomViewModel()
			: this((Func<string>)null)
		{
		}

		protected CustomViewModel(string title)
			: this(() => { return title; })
		{
		}

		/// <summary>
		/// At design time the constructor returns before creating commands or subscribing to the
		/// messenger, so the command fields stay null there.
		/// </summary>
		protected CustomViewModel(Func<string> titleFunc)
		{
			if (DesignTime)
			{
				return;
			}

			this.titleFunc = titleFunc;

			// Turns off the base class's attribute-driven state persistence for this view model.
			this.State.StatefulAttributesEnabled = false;

			reviewCommand = new ErrorHandlingCommand("Review App", obj => Review());
			registerCommand = new ErrorHandlingCommand("Register App", obj => BuyFullVersion());
			buyFullVersionCommand = new ErrorHandlingCommand("Buy Full Version", obj => BuyFullVersion());
			sendFeedbackCommand = new ErrorHandlingCommand("Send Feedback", async obj => await SendFeedbackAsync());
			marketplaceReviewCommand = new ErrorHandlingCommand("Marketplace Review", obj => Dependency.Resolve<Calcium.Services.IMarketplaceService>().Review());

			showDonateDialogCommand = new ErrorHandlingCommand("Show Donate Dialog", ShowDonateDialog);

			// Subscribing here registers the instance for every IMessageSubscriber interface it
			// implements, so overrides of the receive methods may run as soon as construction
			// finishes.
			var messenger = Dependency.Resolve<Calcium.Services.IMessenger>();
			messenger.Subscribe(this);
		}

		/// <summary>
		/// Resolved from the container on every access rather than cached.
		/// </summary>
		protected Calcium.Services.IDialogService DialogService
		{
			get { return Dependency.Resolve<Calcium.Services.IDialogService>(); }
		}

		public Func<string> TitleFunc
		{
			get
			{
				return titleFunc;
			}
			// Raises a change for Title, not TitleFunc, because bindings display Title, whose
			// value depends on this delegate.
			set
			{
				if (titleFunc != value)
				{
					titleFunc = value;
					OnPropertyChanged("Title");
				}
			}
		}

		public object Title
		{
			// A non-null TitleFunc wins: a value assigned through the setter is stored but not
			// returned until TitleFunc is cleared to null.
			get
			{
				if (titleFunc != null)
				{
					return titleFunc();
				}

				return title;
			}
			set { Set(ref title, value); }
		}

		public bool Busy
		{
			get { return busy; }
			protected set { Set(ref busy, value); }
		}

		[Obfuscation(Exclude = true, Feature = "renaming")]
		public Theming.Theme Theme { get { return AppSettings.Instance.Theme; } }

		private void Review()
		{
			Dependency.Resolve<Calcium.Services.IMarketplaceService>().Review();
		}

		[Obfuscation(Exclude = true, Feature = "renaming")]
		public ICommand ReviewCommand { get { return reviewCommand; } }

		[Obfuscation(Exclude = true, Feature = "renaming")]
		public ICommand RegisterCommand { get { return registerCommand; } }

		[Obfuscation(Exclude = true, Feature = "renaming")]
		public ErrorHandlingCommand ShowDonateDialogCommand { get { return showDonateDialogCommand; } }

		/// <summary>
		/// Being async void, any exception is caught and logged here; nothing reaches the command
		/// or the caller. A null product is logged as a warning and no purchase is attempted.
		/// </summary>
		private async void ShowDonateDialog(object arg)
		{
			try
			{
				var donator = Dependency.Resolve<GooglePlayDonator>();

				var donationProduct = await donator.GetProduct();

				if (donationProduct == null)
				{
					Log.Warn("Unable to retrieve donation product.");
					return;
				}

				await donator.PurchaseSafelyAsync(donationProduct);
			}
			catch (Exception ex)
			{
				Log.Info("Unable to purchase product.", ex);
			}

		}

		/// <summary>
		/// False in paid builds; in free builds it turns true only after more than 17 runs, so a
		/// run count of 18 shows the button and 17 does not.
		/// </summary>
		[Obfuscation(Exclude = true, Feature = "renaming")]
		public bool DonateButtonVisible { get { return DeploymentConfiguration.Paid ? false : AppSettings.Instance.RunCount > 17; } }


		[Obfuscation(Exclude = true, Feature = "renaming")]
		public string VisualState
		{
			get { return visualState; }
			protected set { Set(ref visualState, value); }
		}

		[Obfuscation(Exclude = true, Feature = "renaming")]
		public AppSettings AppSettings { get { return AppSettings.Instance; } }

		/// <summary>
		/// Each branch posts the notification to the UI thread. A "PreferredLanguage" change raises
		/// Title and then, through the else branch, also raises "PreferredLanguage" itself. The two
		/// configuration password settings raise only Admin, since admin status depends on them;
		/// any other setting raises a change named after the setting.
		/// </summary>
		public virtual Task ReceiveMessageAsync(Calcium.SettingsModel.SettingChangeEventArgs message)
		{
			if (message.SettingName == "PreferredLanguage")
			{
				BeginInvoke(() =>
				{
					OnPropertyChanged(nameof(Title));
				});
			}

			if (message.SettingName == "ConfigurationPasswordRequired" || message.SettingName == "UserAuthenticatedWithConfigurationPassword")
			{
				BeginInvoke(() =>
			   {
				   OnPropertyChanged(nameof(Admin));
			   });
			}
			else
			{
				BeginInvoke(() =>
				{
					OnPropertyChanged(message.SettingName);
				});
			}


			return Task.CompletedTask;
		}

		protected async void PromptUserForLockScreenIfNecessary()
		{

		}

		public IMainViewModel MainViewModel { get { return Dependency.Resolve<IMainViewModel>(); } }

		[Obfuscation(Exclude = true, Feature = "renaming")]
		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				Set(ref visible, value);
			}
		}


		public string AdAppId { get { return DeploymentConfiguration.AdAppId; } }

		public string AdUnitId { get { return DeploymentConfiguration.AdUnitId; } }

		internal class PropertyNames
		{
			internal static string ShowAdsInApp = "ShowAdsInApp";
		}

		public virtual bool ShowAdsInHtmlApps
		{
			get
			{
				return DeploymentConfiguration.ShowAdsInHtmlApps;
			}
			protected set { }
		}

		public virtual bool ShowAdsInApp
		{
			get
			{
				return DeploymentConfiguration.ShowAdsInApp;
			}
			protected set { }
		}

		public bool CanBuyFullVersion { get { return !DeploymentConfiguration.Paid; } }

		public bool PaidVersion { get { return DeploymentConfiguration.Paid; } }

		public bool FreeVersion { get { return !DeploymentConfiguration.Paid; } }

		public bool TrialVersion { get { return DeploymentConfiguration.Trial; } }

		/// <summary>
		/// Equivalent to PaidVersion, because CanPurchase is just the negation of Paid.
		/// </summary>
		public bool Purchased { get { return !CanPurchase(); } }

		private bool CanPurchase()
		{
			return !DeploymentConfiguration.Paid;
		}

		public ICommand BuyFullVersionCommand { get { return buyFullVersionCommand; } }

		/// <summary>
		/// Paid builds do nothing; free builds open the donation purchase flow. Both
		/// RegisterCommand and BuyFullVersionCommand arrive here.
		/// </summary>
		private void BuyFullVersion()
		{
			if (DeploymentConfiguration.Paid)
			{
				return;
			}

			ShowDonateDialog(null);
		}

		public event EventHandler<ViewVisibilityChangedEventArgs> ViewVisibilityChanged;

		protected void OnViewVisibilityChanged(ViewVisibilityChangedEventArgs e)
		{
			var handler = ViewVisibilityChanged;

			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected Calcium.Services.IMessenger Messenger
		{
			get { return Dependency.Resolve<Calcium.Services.IMessenger>(); }
		}

		protected Calcium.Services.INavigationService NavigationService
		{
			get { return Dependency.Resolve<Calcium.Services.INavigationService>(); }
		}

		/// <summary>
		/// Ignores messages addressed to other view models. Visible is updated before the event
		/// fires, so event handlers already see the new value.
		/// </summary>
		public Task ReceiveMessageAsync(ViewVisibilityChangedMessage message)
		{
			if (message.Recipient == this)
			{
				Visible = message.ViewVisibility == ViewVisibility.Visible;

				OnViewVisibilityChanged(new ViewVisibilityChangedEventArgs(message.ViewVisibility));
			}

			return Task.CompletedTask;
		}

		[Obfuscation(Exclude = true, Feature = "renaming")]
		public ICommand MarketplaceReviewCommand { get { return marketplaceReviewCommand; } }

		protected ILog Log { get { return log; } }

		protected bool DesignTime { get { return Calcium.ComponentModel.ExecutionEnvironment.DesignTime; } }

		/// <summary>
		/// Caller attributes are filled in by the compiler at the call site, so SafeExecutor can
		/// report which member, file and line the failing action came from.
		/// </summary>
		protected void ExecuteSafely(Action action, [CallerMemberName]string memberName = null, [CallerFilePath]string filePath = null, [CallerLineNumber]int lineNumber = 0)
		{
			SafeExecutor.ExecuteSafely(action, memberName, filePath, lineNumber);
		}

		protected async Task ExecuteSafelyAsync(Func<Task> action, [CallerMemberName]string memberName = null, [CallerFilePath]string filePath = null, [CallerLineNumber]int lineNumber = 0)
		{
			await SafeExecutor.ExecuteSafelyAsync(action, memberName, filePath, lineNumber);
		}

		#region Application Lifecycle Events
		/// <summary>
		/// Calls the subclass hook first. On ApplicationStarted it then raises every licensing and
		/// ad property, because these read deployment configuration that may only be final once the
		/// app has started and that raises no change events itself.
		/// </summary>
		Task IMessageSubscriber<Calcium.ApplicationModel.ApplicationLifeCycleMessage>.ReceiveMessageAsync(Calcium.ApplicationModel.ApplicationLifeCycleMessage message)
		{
			UponApplicationLifeCycleStateChange(message);

			if (message.State == Calcium.ApplicationModel.ApplicationLifeCycleState.ApplicationStarted)
			{
				OnPropertyChanged(nameof(TrialVersion));
				OnPropertyChanged(nameof(FreeVersion));
				OnPropertyChanged(nameof(ShowAdsInHtmlApps));
				OnPropertyChanged(nameof(ShowAdsInApp));
				OnPropertyChanged(nameof(CanBuyFullVersion));
				OnPropertyChanged(nameof(DonateButtonVisible));
				OnPropertyChanged(nameof(PaidVersion));
				OnPropertyChanged(nameof(Purchased));
				OnPropertyChanged(nameof(Admin));
			}

			return Task.CompletedTask;
		}

		protected virtual void UponApplicationLifeCycleStateChange(Calcium.ApplicationModel.ApplicationLifeCycleMessage message) { }

		#endregion

		/// <summary>
		/// A non-blank description is placed above the standard body with a blank line between
		/// them; null or whitespace gives the body alone. Agreeing runs the buy command, which does
		/// nothing in paid builds.
		/// </summary>
		protected async void PromptToUpgradeToBuyFeature(string featureDescription = null)
		{
			string prefix = string.IsNullOrWhiteSpace(featureDescription) ? string.Empty : featureDescription + Environment.NewLine + Environment.NewLine;

			bool buyNow = await DialogService.AskOkCancelQuestionAsync(prefix + AppResources.Global_ThisFeatureCanBePurchasedUpgradeNow_Body, AppResources.AddIns_GetFullVersion);

			if (buyNow)
			{
				BuyFullVersionCommand.Execute(null);
			}
		}

		/// <summary>
		/// Only asks the question and returns whether the user chose OK; the caller decides what to
		/// do with the answer.
		/// </summary>
		protected async Task<bool> PromptToBuyFeature(string featureDescription = null)
		{
			string prefix = string.IsNullOrWhiteSpace(featureDescription) ? string.Empty : featureDescription + Environment.NewLine + Environment.NewLine;

			return await DialogService.AskOkCancelQuestionAsync(prefix + AppResources.Global_BuyFeatureQuestion_Body, AppResources.Global_BuyFeatureQuestion_Caption);
		}

		[Obfuscation(Exclude = true, Feature = "renaming")]
		public ICommand SendFeedbackCommand { get { return sendFeedbackCommand; } }

		private async Task SendFeedbackAsync()
		{
			var ecl = Dependency.Resolve<IEmailComposeLauncher>();

			var appVersion = Lanrabex.Browser.ApplicationModel.BuildInfo.ApplicationVersionName;

			ecl.Subject = "Feedback for Surfy Browser on Android - Version " + appVersion;
			ecl.ToList.Add("app-feedback@mail.example");

			ecl.Show();
		}

		/// <summary>
		/// Resolves the service on first access and reuses it afterwards.
		/// </summary>
		internal IAnalyticsService AnalyticsService
		{
			get
			{
				if (analyticsService_UseProperty == null)
				{
					analyticsService_UseProperty = Dependency.Resolve<IAnalyticsService>();
				}

				return analyticsService_UseProperty;
			}
		}

		internal IBrowserDatabase Database
		{
			get
			{
				if (browserDatabase_UseProperty == null)
				{
					browserDatabase_UseProperty = Dependency.Resolve<IBrowserDatabase>();
				}

				return browserDatabase_UseProperty;
			}
		}

		protected virtual void OnPageOrientationChanged()
		{

		}

		public Microsoft.Phone.Controls.PageOrientation PageOrientation
		{
			get
			{
				return pageOrientation;
			}
			private set
			{
				Set(ref pageOrientation, value);
			}
		}

		/// <summary>
		/// A delay below 1 millisecond, including a negative one, posts the action immediately.
		/// Otherwise it waits on a thread pool task and then posts, so the caller is never blocked.
		/// In both cases the action runs on the UI thread and its exceptions go through
		/// ExecuteSafely.
		/// </summary>
		protected void BeginSafeInvoke(Action action, int millisecondsDelay = 0, [CallerMemberName]string memberName = null, [CallerFilePath]string filePath = null, [CallerLineNumber]int lineNumber = 0)
		{
			if (millisecondsDelay < 1)
			{
				BeginInvoke(() => ExecuteSafely(action, memberName, filePath, lineNumber));
			}
			else
			{
				Task.Run(async () =>
				{
					await Task.Delay(millisecondsDelay);

					BeginInvoke(() => ExecuteSafely(action, memberName, filePath, lineNumber));
				});
			}

		}

		/// <summary>
		/// Unlike BeginSafeInvoke, the delay is awaited inside this async void method itself, and
		/// only a positive delay waits. The method returns to its caller at the first await, and
		/// the posted action runs through ExecuteSafelyAsync.
		/// </summary>
		protected async void BeginSafeInvokeAsync(Func<Task> action, int millisecondsDelay = 0, [CallerMemberName]string memberName = null, [CallerFilePath]string filePath = null, [CallerLineNumber]int lineNumber = 0)
		{
			if (millisecondsDelay > 0)
			{
				await Task.Delay(millisecondsDelay);
			}

			BeginInvoke(async () => await ExecuteSafelyAsync(action, memberName, filePath, lineNumber));
		}

		public bool NoHistory { get; set; }

		/// <summary>
		/// Has no field of its own; the settings and lifecycle handlers raise its change when
		/// admin-related state may have changed.
		/// </summary>
		[Obfuscation(Exclude = true, Feature = "renaming")]
		public bool Admin { get { return IsAdmin(); } }

		[Obfuscation(Exclude = true, Feature = "renaming")]
		public AppConfiguration AppConfiguration
		{
			get
			{
				// Resolved on first access and then cached in the field.
				return appConfiguration ?? (appConfiguration = Calcium.Dependency.Resolve<AppConfiguration>());
			}
		}

		/// <summary>
		/// Bit test on the flags value: true whenever the Administrator bit is set, whatever other
		/// roles are combined with it.
		/// </summary>
		private bool IsAdmin()
		{
			return (AppSettings.UserRoles & UserRoles.Administrator) == UserRoles.Administrator;
		}

		/// <summary>
		/// The view is asked to change state first, and the property is updated only after the
		/// publish completes, so VisualState never shows a state the view was not asked for. The
		/// completion callback runs last. Callers cannot await this async void method.
		/// </summary>
		protected async void SetVisualState(string newVisualState, bool useAnimation, Action completeAction = null)
		{
			await Messenger.PublishAsync(new Views.VisualStateChangeRequest(this, newVisualState, useAnimation));

			Set(nameof(VisualState), ref visualState, newVisualState);

			if (completeAction != null) completeAction();
		}

		[Obfuscation(Exclude = true, Feature = "renaming")]
		public virtual bool Active
		{
			get
			{
				return active;
			}
			// UponActiveChanged runs only when the assignment actually changes the value, so
			// setting the same value twice calls it once.
			set
			{
				if (Set(ref active, value) == Calcium.ComponentModel.AssignmentResult.UpdateOccured)
				{
					UponActiveChanged();
				}
			}
		}

		protected virtual void UponActiveChanged() { }

		[Obfuscation(Exclude = true, Feature = "renaming")]
		public Strings Strings { get { return strings; } }

		/// <summary>
		/// Static, so every view model shares one instance; a culture change raises Strings so
		/// bindings read the localized text again.
		/// </summary>
		private static readonly Strings strings = new Strings();

		public virtual Task ReceiveMessageAsync(UICultureChangeMessage message)
		{
			OnPropertyChanged(nameof(Strings));

			return Task.CompletedTask;
		}

		public bool IncrementalLoadReady
		{
			get { return incrementalLoadReady; }
			protected set { Set(ref incrementalLoadReady, value); }
		}

		/// <summary>
		/// The option list order defines the returned index: 0 is not now, 1 is buy, 2 is rate.
		/// </summary>
		protected async Task<RateAndReviewResult> ShowRateAndReviewDialog()
		{
			List<string> _options = new List<string> {
				AppResources.Dialogs_PromptToReview_NotNow,
				AppResources.Dialogs_PromptToReview_BuyFullVersion,
				AppResources.Dialogs_PromptToReview_Rate
			};

			var control = Calcium.Dependency.Resolve<IRateAndReviewDialog>();

			DialogController dc = new Calcium.DialogModel.DialogController { Cancellable = false, DialogStyles = Calcium.DialogModel.DialogStyles.Normal };

			int? result = await DialogService.ShowDialogAsync(control, _options, AppResources.Dialogs_PromptToReview_Caption, CustomDialogResult.None, dc);

			// Maps index 2 to Rate and 1 to BuyFullVersion. Index 0, or a null result, becomes
			// NotNow.
			return result == 2 ? RateAndReviewResult.Rate : result == 1 ? RateAndReviewResult.BuyFullVersion : RateAndReviewResult.NotNow;
		}

		[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
		public enum RateAndReviewResult
		{
			Rate,
			NotNow,
			BuyFullVersion
		}

		#region Lifecycle

		public virtual void HandlePaused()
		{

		}

		public virtual void HandleResume()
		{

		}

		#endregion

		#region Enterprise

		public bool Industrial
		{
			get { return DeploymentConfiguration.Industrial; }
		}

		#endregion
	}

	/// <summary>
	/// Message that carries a page orientation as its payload; the attribute flags it as
	/// superseded.
	/// </summary>
	[Obsolete("Use ScreenOrientationChangedMessage")]
	public class PageOrientationChangedMessage : Calcium.Messaging.MessageBase<Microsoft.Phone.Controls.PageOrientation>
	{
		public PageOrientationChangedMessage(object sender, Microsoft.Phone.Controls.PageOrientation payload)
		   : base(sender, payload)
		{
		}
	}

	/// <summary>
	/// Carries the new visibility to ViewVisibilityChanged handlers; the value is set once in the
	/// constructor and is read-only outside the class.
	/// </summary>
	public class ViewVisibilityChangedEventArgs : EventArgs
	{
		public ViewVisibility ViewVisibility { get; private set; }

		public ViewVisibilityChangedEventArgs(ViewVisibility viewVisibility)
		{
			ViewVisibility = viewVisibility;
		}
	}

	/// <summary>
	/// Holds two resource identifiers, one for light-theme dialogs and one for dark-theme dialogs.
	/// </summary>
	internal class BootstrapperParameters
	{
		public int DialogLightThemeResource { get; set; }

		public int DialogDarkThemeResource { get; set; }
	}
}
