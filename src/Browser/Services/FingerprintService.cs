/*
 * Runs fingerprint authentication through FingerprintManagerCompat. Each AuthenticateAsync call
 * cancels any earlier request and returns a fresh task. The nested Callback sends success or error
 * into Complete, which resolves that task once, clears AwaitingFingerprint (raising
 * PropertyChanged) and, only on success, publishes FingerprintAuthenticatedMessage.
 * CanAuthenticate requires reader hardware, the granted permission, enrolled fingerprints and a
 * secure lock screen, and LaunchFingerprintRequired also needs the app setting turned on.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Hardware.Fingerprint;
using Calcium;
using Calcium.Services;
using Lanrabex.Browser.Views.Options;
using CancellationSignal = Android.Support.V4.OS.CancellationSignal;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Fingerprint sign-in through the device's fingerprint reader: authentication completes
	/// AuthenticateAsync and publishes a FingerprintAuthenticatedMessage.
	/// </summary>
	class FingerprintService : IFingerprintService
	{
		const string UseFingerprintPermission = "android.permission.USE_FINGERPRINT";
		/// <summary>
		/// This code is passed with RequestPermissions so the permission result can be matched to
		/// this request.
		/// </summary>
		const int permissionRequestCode = 19253;

		/// <summary>
		/// Only success and error are overridden. A finger that is not recognised therefore leaves
		/// the task pending while the reader keeps listening.
		/// </summary>
		class Callback : FingerprintManagerCompat.AuthenticationCallback
		{
			readonly FingerprintService service;

			public Callback(FingerprintService service) => this.service = service;

			public override void OnAuthenticationSucceeded(FingerprintManagerCompat.AuthenticationResult result) => service.Complete(true);

			public override void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString) => service.Complete(false);
		}

		CancellationSignal cancellationSignal;
		/// <summary>
		/// This is null whenever no request is pending. Complete relies on that to act only once
		/// per request.
		/// </summary>
		TaskCompletionSource<object> authentication;
		bool awaitingFingerprint;

		public event PropertyChangedEventHandler PropertyChanged;

		static Context Context => Dependency.Resolve<Context>();

		static FingerprintManagerCompat Manager => FingerprintManagerCompat.From(Context);

		public bool FingerprintHardwareAvailable() => Manager.IsHardwareDetected;

		public bool HasEnrolledFingerprints() => Manager.HasEnrolledFingerprints;

		/// <summary>
		/// A missing keyguard service yields false rather than throwing.
		/// </summary>
		public bool HasLockscreen() => ((KeyguardManager)Context.GetSystemService(Context.KeyguardService))?.IsKeyguardSecure == true;

		public bool HasPermission() => ContextCompat.CheckSelfPermission(Context, UseFingerprintPermission) == Permission.Granted;

		public void RequestPermission() => ActivityCompat.RequestPermissions(Dependency.Resolve<Activity>(), new[] { UseFingerprintPermission }, permissionRequestCode);

		public bool LaunchFingerprintRequired => AppSettings.Instance.FingerprintReaderEnabled && CanAuthenticate;

		public bool AwaitingFingerprint
		{
			get => awaitingFingerprint;
			private set
			{
				awaitingFingerprint = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AwaitingFingerprint)));
			}
		}

		public bool CanAuthenticate => FingerprintHardwareAvailable() && HasPermission() && HasEnrolledFingerprints() && HasLockscreen();

		/// <summary>
		/// The returned task is discarded, so callers learn the outcome only through
		/// AwaitingFingerprint and the published message.
		/// </summary>
		public void Authenticate() => _ = AuthenticateAsync();

		/// <summary>
		/// Completes with true when the fingerprint is recognised, false on an error or cancel.
		/// </summary>
		public Task<object> AuthenticateAsync()
		{
			// Any earlier request is completed with false first, so only one task is ever
			// outstanding.
			CancelAuthenticate();
			authentication = new TaskCompletionSource<object>();
			cancellationSignal = new CancellationSignal();
			AwaitingFingerprint = true;
			Manager.Authenticate(new CryptoObjectHelper().BuildCryptoObject(), 0, cancellationSignal, new Callback(this), null);
			return authentication.Task;
		}

		public void CancelAuthenticate()
		{
			cancellationSignal?.Cancel();
			cancellationSignal = null;
			Complete(false);
		}

		/// <summary>
		/// Completion can arrive twice for one request. For example, Cancel can trigger
		/// OnAuthenticationError after CancelAuthenticate has already called Complete(false). The
		/// second call finds authentication null and only clears AwaitingFingerprint again.
		/// </summary>
		void Complete(bool succeeded)
		{
			var completion = authentication;
			// The field is cleared before the task is resolved, so continuations that start a new
			// request do not have it overwritten here.
			authentication = null;
			AwaitingFingerprint = false;
			if (completion == null)
				return;
			// The bool is boxed because the completion source is typed object.
			completion.TrySetResult(succeeded);
			if (succeeded)
				Dependency.Resolve<IMessenger>().PublishAsync(new FingerprintAuthenticatedMessage(this));
		}
	}
}
