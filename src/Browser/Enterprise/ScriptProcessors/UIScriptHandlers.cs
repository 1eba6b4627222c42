/*
 * Carries out UI requests from page script for UI language, full screen, launchpad visibility,
 * orientation lock and the on-screen keyboard. Most changes are requested by publishing messages
 * through the resolved IMessenger. Queries read from resolved services or, for the launchpad, from
 * a message that a subscriber fills in. Orientation state is shared with the extension:
 * SetOrientationLock writes ScriptScreenRotationMode, and GetOrientationLock checks it first.
 */
using Calcium;
using Calcium.Concurrency;
using Calcium.Logging;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Speech;
using Lanrabex.Browser.Views;
using Lanrabex.Browser.Views.Messages;
using Lanrabex.Services;
using Lanrabex.UI;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	class UIScriptHandlers
	{
		EnterpriseExtension extension;
		private BrowserModel.BrowserViewModel VM => extension.BrowserViewModel;
		private ISynchronizationContext SynchronizationContext => Dependency.Resolve<ISynchronizationContext>();
		private readonly Calcium.Services.IMessenger messenger = Dependency.Resolve<Calcium.Services.IMessenger>();

		public UIScriptHandlers(EnterpriseExtension extension)
		{
			this.extension = extension;
		}

		public string GetUILanguage()
		{
			// Returns the culture name of the calling thread, for example "en-US".
			return Thread.CurrentThread.CurrentUICulture.Name;
		}

		internal void SetFullScreen(bool fullScreen)
		{
			// The publish task is not awaited, so the mode change may take effect after this
			// method returns.
			this.messenger.PublishAsync(new FullScreenRequest(this, fullScreen ? FullScreenRequest.ScreenMode.FullScreen : FullScreenRequest.ScreenMode.PartialScreen));
		}

		internal bool IsFullScreen()
		{
			return Dependency.Resolve<IMainViewModel>().FullScreen;
		}

		internal void SetLaunchpadOpen(bool open)
		{
			this.messenger.PublishAsync(new ChangeVisibilityRequest<LaunchpadViewModel>(this, open ? ViewVisibility.Visible : ViewVisibility.Collapsed), true);
		}

		internal bool IsLaunchpadOpen()
		{
			var visibilityMessage = new GetVisibilityMessage<LaunchpadViewModel>(this);
			// Wait blocks until publishing finishes, so any subscriber has had the chance to set
			// Visible before it is read. If no subscriber answers, Visible stays null and false is
			// returned.
			this.messenger.PublishAsync(visibilityMessage).Wait();
			return visibilityMessage.Visible ?? false;
		}

		/// <summary>
		/// Resolves the orientation in this order: a lock set by script, then the extension's
		/// required orientation, then System when the extension is inactive, then the app's
		/// locked-orientation setting, and otherwise Unlocked. For example, with no script lock, no
		/// required orientation, Active true, and LockOrientation true with a landscape
		/// LockedOrientation, the result is LockLandscape.
		/// </summary>
		public ScriptRequestedOrientation GetOrientationLock()
		{
			if (this.extension.ScriptScreenRotationMode != null)
			{
				switch (this.extension.ScriptScreenRotationMode.Value)
				{
					case ScreenRotationMode.Dynamic:
						return ScriptRequestedOrientation.Unlocked;
					case ScreenRotationMode.LockPortrait:
						return ScriptRequestedOrientation.LockPortrait;
					case ScreenRotationMode.LockLandscape:
						return ScriptRequestedOrientation.LockLandscape;
					default:
						throw new Exception("Unknown screen rotation mode: " + this.extension.ScriptScreenRotationMode.Value);
				}
			}

			if (this.extension.RequiredScreenOrientation != null)
			{
				if (this.extension.RequiredScreenOrientation.Value.IsPortrait())
					return ScriptRequestedOrientation.LockPortrait;

				return ScriptRequestedOrientation.LockLandscape;
			}

			if (this.extension.Active == false)
				return ScriptRequestedOrientation.System;

			var appSettings = AppSettings.Instance;
			if (appSettings.LockOrientation == true)
			{
				// Logs an error and falls back to System when the setting says locked but names no
				// orientation.
				if (appSettings.LockedOrientation == null)
				{
					Dependency.Resolve<ILog>().Error("AppSettings.Instance.LockOrientation is true, but AppSettings.Instance.LockedOrientation.HasValue is false.");
					return ScriptRequestedOrientation.System;
				}

				if (appSettings.LockedOrientation.Value.IsPortrait())
					return ScriptRequestedOrientation.LockPortrait;

				return ScriptRequestedOrientation.LockLandscape;
			}

			return ScriptRequestedOrientation.Unlocked;
		}

		public void SetOrientationLock(ScriptRequestedOrientation? mode)
		{
			// Any value not matched below, including null and System, leaves this null. That
			// clears the script's lock, so GetOrientationLock falls through to its other sources.
			ScreenRotationMode? nullableMode = null;

			if (mode != null)
			{
				switch (mode.Value)
				{
					case ScriptRequestedOrientation.Unlocked:
						nullableMode = ScreenRotationMode.Dynamic;
						break;
					case ScriptRequestedOrientation.LockPortrait:
						nullableMode = ScreenRotationMode.LockPortrait;
						break;
					case ScriptRequestedOrientation.LockLandscape:
						nullableMode = ScreenRotationMode.LockLandscape;
						break;
				}
			}

			this.extension.ScriptScreenRotationMode = nullableMode;
			// Subscribers are notified with the extension's RequiredScreenOrientation, not with
			// the mode just stored.
			this.messenger.PublishAsync(new RequiredOrientationChangedMessage(
				this,
				this.extension.RequiredScreenOrientation));
		}

		public void CloseKeyboard()
		{
			var keyboardService = Dependency.Resolve<IKeyboardService>();
			// The task from InvokeIfRequiredAsync is not awaited, so this method returns before
			// the keyboard has been hidden.
			SafeExecutor.InvokeIfRequiredAsync(() => keyboardService.HideKeyboard()).ConfigureAwait(false);
		}

		public void OpenKeyboard()
		{
			var keyboardService = Dependency.Resolve<IKeyboardService>();
			SafeExecutor.InvokeIfRequiredAsync(() => keyboardService.ShowKeyboard()).ConfigureAwait(false);
		}

		public bool IsKeyboardOpen()
		{
			return Dependency.Resolve<IKeyboardService>().IsKeyboardShowing();
		}
	}
}
