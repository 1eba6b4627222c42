// Stand-in for Android's activity manager: creates activities for intents, runs their lifecycle on the main loop,
// keeps the back stack, delivers results and new intents, and records intents meant for other apps (a file picker waits for the user).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
	public static class ActivityThread
	{
		/// <summary>The back stack, bottom first.</summary>
		public static readonly List<Activity> Activities = new List<Activity>();
		/// <summary>Intents no activity of the app handles (other apps, choosers, system screens).</summary>
		public static readonly List<Intent> ExternalIntents = new List<Intent>();
		/// <summary>Intents passed to StartService.</summary>
		public static readonly List<Intent> Started = new List<Intent>();
		/// <summary>Sticky broadcasts by action (returned by RegisterReceiver), e.g. battery state.</summary>
		public static readonly Dictionary<string, Intent> Sticky = new Dictionary<string, Intent>();
		/// <summary>Raised when the app asks for its process to end (after its activities are destroyed).</summary>
		public static event EventHandler ProcessKilled;

		public static Activity Current => Activities.LastOrDefault();

		static Handler Main => new Handler(Looper.MainLooper);

		/// <summary>Creates the app's Application (its own subclass if it has one), calling OnCreate.</summary>
		public static Application CreateApplication(Type applicationType = null)
		{
			Application.ResetInstance();
			var app = applicationType == null ? new Application()
				: (Application)(applicationType.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(applicationType, true)
					: Activator.CreateInstance(applicationType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer }, null));
			Application.Instance = app;
			app.OnCreate();
			return app;
		}

		/// <summary>Starts an activity of the given type now: OnCreate, OnStart, OnResume (the previous top is paused, then stopped).</summary>
		public static Activity Launch(Type activityType, Intent intent, Bundle savedState = null)
		{
			var previous = Current;
			if (previous != null && previous.resumed)
				previous.DoPause();
			var activity = (Activity)Activator.CreateInstance(activityType, true);
			activity.Intent = intent ?? new Intent(Application.Context, activityType);
			activity.Title = Application.Context.Resources.ResolveReference(activityType.GetCustomAttribute<ActivityAttribute>()?.Label);
			Activities.Add(activity);
			activity.DoCreate(savedState);
			activity.DoStart();
			if (savedState != null)
				activity.OnRestoreInstanceStateInternal(savedState);
			activity.DoResume();
			if (previous != null && previous.started)
				previous.DoStop();
			return activity;
		}

		public static T Launch<T>(Intent intent = null) where T : Activity => (T)Launch(typeof(T), intent);

		static IEnumerable<Type> ActivityTypes => System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(Activity).Assembly).Assemblies.Where(a => !a.IsDynamic)
			.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
			.Where(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>() != null);

		/// <summary>The activity an intent names: its component, else (for an intent aimed at this app's package) the
		/// launcher activity for MAIN, or the activity whose intent filter takes the action and data scheme.</summary>
		static Type Resolve(Intent intent)
		{
			if (intent.Component?.Type != null)
				return intent.Component.Type;
			if (intent.Component != null)
				return System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(Activity).Assembly).Assemblies.Select(a => a.GetType(intent.Component.ClassName, false, true)).FirstOrDefault(t => t != null);
			if (intent.Package != HostSettings.PackageName)
				return null;
			if (intent.Action == Intent.ActionMain)
				return ActivityTypes.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>().MainLauncher);
			return ActivityTypes.FirstOrDefault(t => t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)
				&& (f.DataSchemes ?? (f.DataScheme == null ? new string[0] : new[] { f.DataScheme })).DefaultIfEmpty(intent.Data?.Scheme).Contains(intent.Data?.Scheme)));
		}

		/// <summary>The system's file picker an activity started for a result, open until the user picks a file or cancels (AnswerPicker).</summary>
		public static (Activity Caller, int RequestCode, Intent Intent)? Picker { get; private set; }

		/// <summary>The user's answer to the open file picker: the picked file (its file: URI as the result's data), or none (cancelled).</summary>
		public static void AnswerPicker(string path)
		{
			if (Picker is not var (caller, code, _)) return;
			Picker = null;
			caller.DoActivityResult(code, path == null ? Result.Canceled : Result.Ok, path == null ? null : new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(System.IO.Path.GetFullPath(path)))));
		}

		/// <summary>StartActivity: an activity of the app starts on the main loop; any other intent is recorded in ExternalIntents (one for a
		/// result is cancelled, except a file picker, which waits for the user).</summary>
		public static void StartActivity(Context from, Intent intent, int requestCode, Bundle options)
		{
			var type = Resolve(intent);
			if (type == null || !typeof(Activity).IsAssignableFrom(type))
			{
				lock (ExternalIntents) ExternalIntents.Add(intent);
				if (from is Activity picking && requestCode >= 0 && (intent.Action == Intent.ActionGetContent || intent.Action == Intent.ActionOpenDocument))
					Picker = (picking, requestCode, intent);
				else if (from is Activity caller && requestCode >= 0)
					Main.Post(() => caller.DoActivityResult(requestCode, Result.Canceled, null));
				return;
			}
			Main.Post(() => Deliver(type, intent, from as Activity, requestCode));
		}

		/// <summary>Sends an intent to an activity type: a running single-instance/single-task/single-top one gets OnNewIntent, else a new one starts.</summary>
		public static Activity Deliver(Type type, Intent intent, Activity caller = null, int requestCode = -1)
		{
			var mode = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode ?? LaunchMode.Multiple;
			var existing = Activities.LastOrDefault(a => a.GetType() == type);
			bool reuse = existing != null && (mode == LaunchMode.SingleInstance || mode == LaunchMode.SingleTask
				|| (mode == LaunchMode.SingleTop || (intent.Flags & ActivityFlags.SingleTop) != 0) && existing == Current
				|| (intent.Flags & (ActivityFlags.ClearTop | ActivityFlags.ReorderToFront)) != 0);
			if (!reuse)
			{
				var a = Launch(type, intent);
				a.caller = caller;
				a.requestCode = requestCode;
				return a;
			}
			if (existing != Current)
			{
				if (Current.resumed) Current.DoPause();
				foreach (var above in Activities.SkipWhile(a => a != existing).Skip(1).ToList())
					if ((intent.Flags & ActivityFlags.ReorderToFront) == 0) Destroy(above); else { Activities.Remove(above); Activities.Insert(Activities.IndexOf(existing), above); if (above.started) above.DoStop(); }
				Activities.Remove(existing);
				Activities.Add(existing);
			}
			else if (existing.resumed)
				existing.DoPause();
			existing.DoNewIntent(intent);
			if (!existing.started) { existing.DoRestart(); existing.DoStart(); }
			existing.DoResume();
			return existing;
		}

		static void Destroy(Activity a)
		{
			if (a.resumed) a.DoPause();
			if (a.started) a.DoStop();
			Activities.Remove(a);
			if (!a.IsDestroyed) a.DoDestroy();
		}

		/// <summary>Finish: on the main loop the activity is paused, the one below resumes (with the result if it asked), then it stops and is destroyed.</summary>
		public static void Finish(Activity activity)
		{
			if (activity.IsFinishing)
				return;
			activity.IsFinishing = true;
			Main.Post(() => FinishNow(activity));
		}

		static void FinishNow(Activity activity)
		{
			bool wasTop = activity == Current;
			if (activity.resumed) activity.DoPause();
			Activities.Remove(activity);
			var below = Current;
			if (wasTop && below != null)
			{
				if (!below.started) { below.DoRestart(); below.DoStart(); }
				if (activity.caller == below && activity.requestCode >= 0)
					below.DoActivityResult(activity.requestCode, activity.resultCode, activity.resultData);
				if (!below.resumed) below.DoResume();
			}
			else if (activity.caller != null && activity.requestCode >= 0)
				activity.caller.DoActivityResult(activity.requestCode, activity.resultCode, activity.resultData);
			if (activity.started) activity.DoStop();
			if (!activity.IsDestroyed) activity.DoDestroy();
		}

		/// <summary>The Back key: the top activity's OnBackPressed.</summary>
		public static void Back() => Current?.OnBackPressed();

		/// <summary>The task goes to the background (Home): the top activity pauses and stops.</summary>
		public static void MoveTaskToBack()
		{
			var a = Current;
			if (a == null) return;
			if (a.resumed) a.DoPause();
			var state = new Bundle();
			a.DoSaveInstanceState(state);
			if (a.started) a.DoStop();
		}

		/// <summary>The task comes back to the front: the top activity restarts and resumes.</summary>
		public static void BringToFront()
		{
			var a = Current;
			if (a == null) return;
			if (!a.started) { a.DoRestart(); a.DoStart(); }
			if (!a.resumed) a.DoResume();
		}

		public static void Recreate(Activity activity)
		{
			Main.Post(() =>
			{
				int index = Activities.IndexOf(activity);
				var state = new Bundle();
				activity.DoSaveInstanceState(state);
				Destroy(activity);
				var a = Launch(activity.GetType(), activity.Intent, state);
				Activities.Remove(a);
				Activities.Insert(Math.Min(Math.Max(index, 0), Activities.Count), a);
			});
		}

		/// <summary>Ends every activity (top first): pause, stop, destroy.</summary>
		public static void DestroyAll()
		{
			while (Current != null)
				Destroy(Current);
		}

		internal static void KillProcess()
		{
			DestroyAll();
			ProcessKilled?.Invoke(null, EventArgs.Empty);
		}

		internal static Intent StickyIntent(IntentFilter filter)
		{
			lock (Sticky)
				return Sticky.Values.FirstOrDefault(filter.Match);
		}

		/// <summary>Forgets all activities and recorded intents (for a fresh start).</summary>
		public static void Reset()
		{
			Activities.Clear();
			lock (ExternalIntents) ExternalIntents.Clear();
			Picker = null;
			Started.Clear();
			lock (Sticky) Sticky.Clear();
			Context.ResetState();
		}
	}
}
