// Stand-in for android.app.Activity: lifecycle driven by ActivityThread. Its view members (SetContentView,
// FindViewById, Window, menus, keys) are added by the views stand-in in another part of this partial class.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
	/// <summary>
	/// The internal Do methods run the lifecycle: each sets the resumed, started or destroyed
	/// state, calls the overridable hooks and then every callback registered on Application,
	/// copying that list first. Finish, Recreate, task moves and starts for a result go to
	/// ActivityThread, and Application keeps one static instance that ResetInstance clears together
	/// with the callbacks.
	/// </summary>
	public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

	public partial class Activity : ContextWrapper
	{
		public Activity() { }
		protected Activity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		internal int requestCode = -1;
		internal Activity caller;
		internal Result resultCode = Result.Canceled;
		internal Intent resultData;
		internal bool resumed, started, created;

		public virtual Intent Intent { get; set; }
		public Application Application => Application.Instance;
		public bool IsFinishing { get; internal set; }
		public bool IsDestroyed { get; internal set; }
		public bool IsChangingConfigurations => false;
		public bool HasWindowFocus => resumed;
		public virtual string Title { get; set; }
		public Java.Lang.ICharSequence TitleFormatted { get => Title == null ? null : new Java.Lang.String(Title); set => Title = value?.ToString(); }
		public virtual ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
		public ComponentName CallingActivity => caller == null ? null : new ComponentName(caller, caller.GetType());
		public string CallingPackage => caller?.PackageName;
		public ComponentName ComponentName => new ComponentName(this, GetType());
		public int TaskId => 1;
		public bool IsTaskRoot => ActivityThread.Activities.Count > 0 && ActivityThread.Activities[0] == this;
		public override Context ApplicationContext => Application.Context;
		public Activity Parent => null;
		public bool IsInMultiWindowMode => false;
		public bool IsInPictureInPictureMode => false;

		protected virtual void OnCreate(Bundle savedInstanceState) => created = true;
		protected virtual void OnPostCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnRestart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPostResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnNewIntent(Intent intent) { }
		protected virtual void OnSaveInstanceState(Bundle outState) { }
		protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
		protected virtual void OnUserLeaveHint() { }
		public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
		public virtual void OnBackPressed() => Finish();
		public virtual void OnLowMemory() { }
		public virtual void OnTrimMemory(TrimMemory level) { }
		public virtual void OnWindowFocusChanged(bool hasFocus) { }
		public virtual void OnAttachedToWindow() { }
		public virtual void OnDetachedFromWindow() { }
		public virtual void OnUserInteraction() { }
		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

		// Called by ActivityThread to run the lifecycle.
		void Each(Action<Application.IActivityLifecycleCallbacks> call) { foreach (var c in Application.Callbacks.ToArray()) call(c); }
		/// <summary>
		/// OnPostCreate follows OnCreate at once here, whereas Android calls it after OnStart and
		/// OnRestoreInstanceState.
		/// </summary>
		internal void DoCreate(Bundle state) { OnCreate(state); OnPostCreate(state); Each(c => c.OnActivityCreated(this, state)); }
		internal void DoStart() { started = true; OnStart(); Each(c => c.OnActivityStarted(this)); }
		internal void DoRestart() => OnRestart();
		internal void DoResume() { resumed = true; OnResume(); OnPostResume(); Each(c => c.OnActivityResumed(this)); }
		/// <summary>
		/// OnUserLeaveHint runs on every pause here, whereas Android calls it only when the user
		/// leaves the activity, for example by pressing Home.
		/// </summary>
		internal void DoPause() { resumed = false; OnUserLeaveHint(); OnPause(); Each(c => c.OnActivityPaused(this)); }
		internal void DoStop() { started = false; OnStop(); Each(c => c.OnActivityStopped(this)); }
		// As on Android, the window leaves the screen after OnDestroy: its views get OnDetachedFromWindow.
		internal void DoDestroy() { IsDestroyed = true; OnDestroy(); Each(c => c.OnActivityDestroyed(this)); window?.Detach(); }
		internal void DoNewIntent(Intent intent) => OnNewIntent(intent);
		internal void DoActivityResult(int code, Result result, Intent data) => OnActivityResult(code, result, data);
		internal void DoSaveInstanceState(Bundle b) { OnSaveInstanceState(b); Each(c => c.OnActivitySaveInstanceState(this, b)); }
		internal void OnRestoreInstanceStateInternal(Bundle b) => OnRestoreInstanceState(b);

		public virtual void Finish() => ActivityThread.Finish(this);
		/// <summary>
		/// Every listed activity is finished, not only this one and those below it with the same
		/// affinity, as on Android.
		/// </summary>
		public virtual void FinishAffinity() { foreach (var a in ActivityThread.Activities.ToArray()) a.Finish(); }
		public virtual void FinishAndRemoveTask() => FinishAffinity();
		public void FinishActivity(int requestCode) { foreach (var a in ActivityThread.Activities.ToArray()) if (a.caller == this && a.requestCode == requestCode) a.Finish(); }
		public virtual bool MoveTaskToBack(bool nonRoot) { ActivityThread.MoveTaskToBack(); return true; }
		public virtual void Recreate() => ActivityThread.Recreate(this);

		public void SetResult(Result resultCode) => SetResult(resultCode, null);
		public void SetResult(Result resultCode, Intent data) { this.resultCode = resultCode; resultData = data; }

		public virtual void StartActivityForResult(Intent intent, int requestCode) => ActivityThread.StartActivity(this, intent, requestCode, null);
		public virtual void StartActivityForResult(Intent intent, int requestCode, Bundle options) => StartActivityForResult(intent, requestCode);
		public virtual void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);

		/// <summary>Runs the action at once on the main thread, else posts it to the main loop.</summary>
		public void RunOnUiThread(Action action)
		{
			if (Looper.MainLooper.IsCurrentThread) action();
			else new Handler(Looper.MainLooper).Post(action);
		}

		public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);

		/// <summary>
		/// Every permission is granted without asking, and the result comes on the next pass of the
		/// main loop.
		/// </summary>
		public void RequestPermissions(string[] permissions, int requestCode)
			=> new Handler(Looper.MainLooper).Post(() => OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, p => Permission.Granted)));
		public bool ShouldShowRequestPermissionRationale(string permission) => false;
		public void SetTitle(int titleId) => Title = GetString(titleId);
		public void SetFinishOnTouchOutside(bool finish) { }
		public void OverridePendingTransition(int enterAnim, int exitAnim) { }
		public void SetShowWhenLocked(bool showWhenLocked) { }
		public void SetTurnScreenOn(bool turnScreenOn) { }
		public override void SetTheme(int resid) { }
		public virtual void InvalidateOptionsMenu() { }
		public void StartLockTask() { }
		public void StopLockTask() { }
		public ISharedPreferences GetPreferences(FileCreationMode mode) => GetSharedPreferences(GetType().Name, mode);
	}

	public enum TrimMemory { Complete = 80, Moderate = 60, Background = 40, UiHidden = 20, RunningCritical = 15, RunningLow = 10, RunningModerate = 5 }

	public class Application : ContextWrapper
	{
		internal static Application Instance;

		public Application() { Instance ??= this; }
		protected Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { Instance ??= this; }

		/// <summary>The application context (created on first use when the host made none).</summary>
		public static Context Context => Instance ??= new Application();

		public override Context ApplicationContext => this;
		public virtual void OnCreate() { }
		public virtual void OnTerminate() { }
		public virtual void OnLowMemory() { }
		public virtual void OnTrimMemory(TrimMemory level) { }
		public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
		public static string ProcessName => HostSettings.PackageName;

		public static System.Threading.SynchronizationContext SynchronizationContext { get; } = new SynchronizationContextShim();

		public sealed class SynchronizationContextShim : System.Threading.SynchronizationContext
		{
			public override void Post(System.Threading.SendOrPostCallback d, object state) => new Handler(Looper.MainLooper).Post(() => d(state));
			public override void Send(System.Threading.SendOrPostCallback d, object state)
			{
				if (Looper.MainLooper.IsCurrentThread) d(state); else { using var e = new System.Threading.ManualResetEventSlim(); Post(s => { try { d(s); } finally { e.Set(); } }, state); e.Wait(); }
			}
		}

		public static void ResetInstance() { Instance = null; Callbacks.Clear(); }

		internal static readonly System.Collections.Generic.List<IActivityLifecycleCallbacks> Callbacks = new System.Collections.Generic.List<IActivityLifecycleCallbacks>();
		public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => Callbacks.Add(callback);
		public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => Callbacks.Remove(callback);

		public interface IActivityLifecycleCallbacks : Android.Runtime.IJavaObject
		{
			void OnActivityCreated(Activity activity, Bundle savedInstanceState);
			void OnActivityDestroyed(Activity activity);
			void OnActivityPaused(Activity activity);
			void OnActivityResumed(Activity activity);
			void OnActivitySaveInstanceState(Activity activity, Bundle outState);
			void OnActivityStarted(Activity activity);
			void OnActivityStopped(Activity activity);
		}
	}
}
