/*
 * Base class for the browser's Android activities, keeping the dependency container, theme and
 * view model in step with the Android lifecycle. On create and on resume it registers itself as
 * the current Activity and Context, applies theme colours and the secure-window flag, and
 * subscribes to theme messages. A view model assigned through ViewModel has its Title changes
 * mirrored to the activity title and is told when the activity pauses or resumes. Orientation
 * changes, back presses, activity results and permission results are published through IMessenger.
 * Subclasses react through the SetThemeProperties and HandleOrientationChanged overrides.
 */
namespace Lanrabex.Browser.Views
{
	using System;
	using System.Threading.Tasks;
	using Android.Content;
	using Android.Content.PM;
	using Android.Content.Res;
	using Android.OS;
	using Android.Runtime;
	using Android.Util;
	using Android.Widget;
	using Lanrabex.UI;
	using Lanrabex.Browser.ApplicationModel;
	using Lanrabex.Browser.Theming;
	using Lanrabex.Services;
	using Calcium.ApplicationModel;
	using Calcium.Services;
	using Android.App;
	using Calcium.Concurrency;
	using Android.Support.V4.Content;
	using Android.Support.V7.App;
	using System.ComponentModel;
	using Calcium;
	using Calcium.Messaging;
	using Calcium.Navigation;
	using Lanrabex.ApplicationModel;
	using Lanrabex.UI;
	using Android.Graphics.Drawables;
	using Calcium.Collections;
	using Calcium.UI.Data;
	using Calcium.UI;
	using Lanrabex.Browser.UI;
	using Calcium.ComponentModel;
	using Android.Support.V7.Widget;
	using Lanrabex.Services;
	using Lanrabex.UI.Xaml;
	using MenuItem = Android.Views.IMenuItem;
	using View = Android.Views.View;
	using ViewGroup = Android.Views.ViewGroup;
	using Menu = Android.Views.IMenu;
	using ScreenOrientation = Lanrabex.UI.ScreenOrientation;

	public abstract class ActivityBase : AppCompatActivity, IMessageSubscriber<ThemePropertyChangedMessage>, IProvider<IRootViewModel>
	{
		CustomViewModel viewModel;
		ISynchronizationContext synchronizationContext;
		int actionBarHeight;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			// Registered before anything else so that code run during creation resolves this
			// activity; OnResume registers it again after another activity may have taken its
			// place.
			Dependency.Register<Activity>(this);
			Dependency.Register<Context>(this);

			AppSettings.Instance.InitializeUICultureForActivity(this);

			Theme theme = AppSettings.Instance.Theme;

			// Only the Industrial theme swaps the style; it must be set before base.OnCreate
			// inflates any views, or the style would not apply to them.
			if (theme.ThemeType == ThemeType.Industrial)
			{
				this.SetTheme(Resource.Style.IndustrialTheme);
			}

			this.RefreshStatusBarColor(theme);

			bool windowSecure = AppSettings.Instance.WindowSecure;
			this.Window.SetWindowSecurity(windowSecure);

			base.OnCreate(savedInstanceState);

			Dependency.Resolve<IMessenger>().Subscribe(this);
		}

		protected virtual void SetThemeProperties(Theme theme)
		{
			this.SupportActionBar?.SetBackgroundDrawable(new ColorDrawable(theme.BrowserTabFillColor.Color));
		}

		/// <summary>
		/// Yields null when the current view model does not implement IRootViewModel.
		/// </summary>
		IRootViewModel IProvider<IRootViewModel>.ProvidedItem => this.viewModel as IRootViewModel;

		public virtual CustomViewModel ViewModel
		{
			get => this.viewModel;

			set
			{
				// Assigning the same instance does nothing; otherwise the old view model's handler
				// is removed first so it stops updating the title.
				if (this.viewModel != value)
				{
					if (this.viewModel != null)
						this.DetachViewModel();

					this.viewModel = value;
					this.AttachViewModel();
				}
			}
		}

		void AttachViewModel()
		{
			this.viewModel.PropertyChanged += this.HandleViewModelPropertyChanged;
		}

		void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.viewModel == null)
				return;

			// Only Title is mirrored, and a null Title clears the activity title.
			if (e.PropertyName == nameof(CustomViewModel.Title))
				this.Title = this.viewModel.Title?.ToString();
		}

		void DetachViewModel()
		{
			if (this.viewModel == null)
				return;

			this.viewModel.PropertyChanged -= this.HandleViewModelPropertyChanged;
		}

		/// <summary>
		/// Resolved on first access and then cached for the life of the activity.
		/// </summary>
		ISynchronizationContext SynchronizationContext => 
			this.synchronizationContext ?? (this.synchronizationContext = Dependency.Resolve<ISynchronizationContext>());

		/// <summary>
		/// Posts the action to the UI context without awaiting it, so it runs after the current
		/// call returns; pushCount is passed on unchanged.
		/// </summary>
		protected void BeginInvoke(Action action, uint pushCount = 0)
		{
			UIContext.Instance.PostWithDeferralAsync(action, pushCount);
		}

		protected virtual void HandleOrientationChanged(ScreenOrientation newOrientation) { }

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);

			Android.Content.Res.Orientation newOrientation = newConfig.Orientation;

			AppConfiguration appConfig = Dependency.Resolve<AppConfiguration>();
			ScreenOrientation newScreenOrientation = newOrientation.ToScreenOrientation();

			// The mapped orientation is compared with the stored application-wide value, so the
			// subclass hook and the published message happen only on a real change, not on every
			// configuration change.
			if (appConfig.ScreenOrientation != newScreenOrientation)
			{
				appConfig.ScreenOrientation = newScreenOrientation;
				this.HandleOrientationChanged(newScreenOrientation);
				Dependency.Resolve<IMessenger>().PublishAsync(new ScreenOrientationChangedMessage(this, newScreenOrientation));
			}
		}

		/// <summary>
		/// The whole theme is reapplied whatever property changed, and the work finishes
		/// synchronously.
		/// </summary>
		public Task ReceiveMessageAsync(ThemePropertyChangedMessage message)
		{
			string propertyName = message.Payload;
			this.SetThemeProperties(message.Theme);

			return Task.CompletedTask;
		}

		/// <summary>
		/// Every options item, including the Up arrow, closes the activity with an Ok result.
		/// </summary>
		public override bool OnOptionsItemSelected(MenuItem item)
		{
			this.SetResult(Result.Ok);
			this.Finish();
			return true;
		}

		public override void OnBackPressed()
		{
			var args = new BackKeyPressedEvent(this);
			// Subscribers can set Cancel, but the publish is not awaited, so only a Cancel set
			// before PublishAsync returns keeps the activity open.
			Dependency.Resolve<IMessenger>().PublishAsync(args);

			if (!args.Cancel)
			{
				this.SetResult(Result.Ok);
				this.Finish();
			}
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			// Results are passed on as a message so any subscriber, not just this activity, can
			// handle them.
			var message = new ActivityResultMessage(requestCode, resultCode, data);
			Dependency.Resolve<IMessenger>().PublishAsync(message, true);
		}

		protected override void OnPause()
		{
			((INavigationAware)this.ViewModel)?.HandleNavigatingFrom(
				new NavigatingArgs(new Uri("unknown://unknown"), NavigationType.New, false, true));

			// Deferred until bootstrapping completes: it reapplies the secure-window setting and
			// hides the keyboard.
			BootstrapperCompletionSignaler.Instance.BootstrappingComplete += (a, b) =>
			{
				bool windowSecure = AppSettings.Instance.WindowSecure;
				this.Window.SetWindowSecurity(windowSecure);
				Dependency.Resolve<IKeyboardService>().HideKeyboard();
			};

			SafeExecutor.ExecuteSafely(() => this.ViewModel?.HandlePaused());

			// A view model marked NoHistory makes the activity finish as soon as it leaves the
			// foreground.
			if (this.viewModel?.NoHistory ?? false)
				this.Finish();

			base.OnPause();
		}

		protected override void OnResume()
		{
			Dependency.Register<Activity>(this);
			Dependency.Register<Context>(this);

			Theme theme = Dependency.Resolve<Theme>();
			this.SetThemeProperties(theme);

			// Sets the background of the first child under the window's content root, that is, the
			// activity's inflated layout.
			var view = (ViewGroup)this.FindViewById(Android.Views.Window.IdAndroidContent);
			view.GetChildAt(0).SetBackgroundColor(theme.BackgroundColor.Color);

			((INavigationAware)this.ViewModel)?.HandleNavigatedTo(new NavigatedArgs(null,
				new Uri("unknown://unknown"), NavigationType.New, true));

			base.OnResume();
		}

		void RefreshStatusBarColor(Theme theme)
		{
			this.Window.SetStatusBarColor(theme.SystemTrayColor.Color);
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

			// The permission result is published only once bootstrapping has completed.
			BootstrapperCompletionSignaler.Instance.BootstrappingComplete += (a, b) =>
			{
				var message = new PermissionRequestResultMessage(requestCode, permissions, grantResults);
				Dependency.Resolve<IMessenger>().PublishAsync(message);
			};
		}

		protected int GetActionBarHeightInPixels()
		{
			// A cached value above zero is returned directly; if the attribute cannot be resolved
			// the value stays 0 and the lookup is retried on the next call.
			if (this.actionBarHeight > 0)
				return this.actionBarHeight;

            TypedValue tv = new TypedValue();
			if (this.Theme.ResolveAttribute(Android.Resource.Attribute.ActionBarSize, tv, true))
				this.actionBarHeight = TypedValue.ComplexToDimensionPixelSize(tv.Data, this.Resources.DisplayMetrics);

			return this.actionBarHeight;
        }

		protected override void OnDestroy()
		{
			// Removes the Title handler before teardown so the view model keeps no reference to
			// this destroyed activity.
			this.DetachViewModel();
			base.OnDestroy();
		}
	}
}
