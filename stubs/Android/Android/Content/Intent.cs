// Stand-in for android.content.Intent, IntentFilter and BroadcastReceiver.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Android.Content
{
	public class Intent : Java.Lang.Object, IParcelable
	{
		public const string ActionMain = "android.intent.action.MAIN", ActionView = "android.intent.action.VIEW", ActionSend = "android.intent.action.SEND",
			ActionSendMultiple = "android.intent.action.SEND_MULTIPLE", ActionDial = "android.intent.action.DIAL", ActionCall = "android.intent.action.CALL",
			ActionSendto = "android.intent.action.SENDTO", ActionEdit = "android.intent.action.EDIT", ActionPick = "android.intent.action.PICK",
			ActionGetContent = "android.intent.action.GET_CONTENT", ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT",
			ActionCreateDocument = "android.intent.action.CREATE_DOCUMENT", ActionChooser = "android.intent.action.CHOOSER",
			ActionWebSearch = "android.intent.action.WEB_SEARCH", ActionSearch = "android.intent.action.SEARCH",
			ActionMediaButton = "android.intent.action.MEDIA_BUTTON", ActionBootCompleted = "android.intent.action.BOOT_COMPLETED",
			ActionBatteryChanged = "android.intent.action.BATTERY_CHANGED", ActionBatteryLow = "android.intent.action.BATTERY_LOW",
			ActionBatteryOkay = "android.intent.action.BATTERY_OKAY", ActionPowerConnected = "android.intent.action.ACTION_POWER_CONNECTED",
			ActionPowerDisconnected = "android.intent.action.ACTION_POWER_DISCONNECTED", ActionScreenOn = "android.intent.action.SCREEN_ON",
			ActionScreenOff = "android.intent.action.SCREEN_OFF", ActionUserPresent = "android.intent.action.USER_PRESENT",
			ActionCloseSystemDialogs = "android.intent.action.CLOSE_SYSTEM_DIALOGS", ActionDelete = "android.intent.action.DELETE",
			ActionInstallPackage = "android.intent.action.INSTALL_PACKAGE", ActionPackageAdded = "android.intent.action.PACKAGE_ADDED",
			ActionPackageRemoved = "android.intent.action.PACKAGE_REMOVED", ActionApplicationPreferences = "android.intent.action.APPLICATION_PREFERENCES",
			ActionTimeTick = "android.intent.action.TIME_TICK", ActionShutdown = "android.intent.action.ACTION_SHUTDOWN",
			ActionHeadsetPlug = "android.intent.action.HEADSET_PLUG", ActionAirplaneModeChanged = "android.intent.action.AIRPLANE_MODE",
			ActionDockEvent = "android.intent.action.DOCK_EVENT", ActionLocaleChanged = "android.intent.action.LOCALE_CHANGED",
			ActionConfigurationChanged = "android.intent.action.CONFIGURATION_CHANGED", ActionAssist = "android.intent.action.ASSIST",
			ActionVoiceCommand = "android.intent.action.VOICE_COMMAND", ActionInsert = "android.intent.action.INSERT",
			ActionAllApps = "android.intent.action.ALL_APPS", ActionInstallFailure = "android.intent.action.INSTALL_FAILURE",
			ActionMediaMounted = "android.intent.action.MEDIA_MOUNTED", ActionOpenDocumentTree = "android.intent.action.OPEN_DOCUMENT_TREE",
			ActionProcessText = "android.intent.action.PROCESS_TEXT", ActionQuickClock = "android.intent.action.QUICK_CLOCK";
		public const string CategoryDefault = "android.intent.category.DEFAULT", CategoryLauncher = "android.intent.category.LAUNCHER",
			CategoryBrowsable = "android.intent.category.BROWSABLE", CategoryHome = "android.intent.category.HOME",
			CategoryOpenable = "android.intent.category.OPENABLE", CategoryAlternative = "android.intent.category.ALTERNATIVE",
			CategoryAppBrowser = "android.intent.category.APP_BROWSER", CategoryLeanbackLauncher = "android.intent.category.LEANBACK_LAUNCHER",
			CategoryInfo = "android.intent.category.INFO", CategoryMonkey = "android.intent.category.MONKEY";
		public const string ExtraText = "android.intent.extra.TEXT", ExtraSubject = "android.intent.extra.SUBJECT", ExtraStream = "android.intent.extra.STREAM",
			ExtraEmail = "android.intent.extra.EMAIL", ExtraTitle = "android.intent.extra.TITLE", ExtraIntent = "android.intent.extra.INTENT",
			ExtraKeyEvent = "android.intent.extra.KEY_EVENT", ExtraHtmlText = "android.intent.extra.HTML_TEXT",
			ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE", ExtraMimeTypes = "android.intent.extra.MIME_TYPES",
			ExtraPackageName = "android.intent.extra.PACKAGE_NAME", ExtraLocalOnly = "android.intent.extra.LOCAL_ONLY",
			ExtraShortcutIntent = "android.intent.extra.shortcut.INTENT", ExtraShortcutName = "android.intent.extra.shortcut.NAME",
			ExtraShortcutIcon = "android.intent.extra.shortcut.ICON", ExtraShortcutIconResource = "android.intent.extra.shortcut.ICON_RESOURCE",
			ExtraInitialIntents = "android.intent.extra.INITIAL_INTENTS", ExtraChosenComponent = "android.intent.extra.CHOSEN_COMPONENT",
			ExtraReferrer = "android.intent.extra.REFERRER", ExtraDockState = "android.intent.extra.DOCK_STATE",
			ExtraReturnResult = "android.intent.extra.RETURN_RESULT", ExtraUid = "android.intent.extra.UID",
			ExtraReplacing = "android.intent.extra.REPLACING", ExtraPhoneNumber = "android.intent.extra.PHONE_NUMBER",
			ExtraProcessText = "android.intent.extra.PROCESS_TEXT", ExtraCc = "android.intent.extra.CC", ExtraBcc = "android.intent.extra.BCC";
		public const int UriIntentScheme = 1;

		public Intent() { }
		public Intent(string action) { Action = action; }
		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }
		public Intent(Context packageContext, Java.Lang.Class type) { Component = new ComponentName(packageContext, type); }
		public Intent(string action, Android.Net.Uri uri, Context packageContext, Type type) : this(packageContext, type) { Action = action; Data = uri; }
		/// <summary>
		/// Unlike Android's copy constructor, this one does not copy ClipData, so the copy starts
		/// with none.
		/// </summary>
		public Intent(Intent o)
		{
			Action = o.Action; Data = o.Data; Type = o.Type; Component = o.Component; Flags = o.Flags; Package = o.Package;
			categories.AddRange(o.categories);
			if (o.extras != null) extras = new Bundle(o.extras);
		}

		readonly List<string> categories = new List<string>();
		Bundle extras;

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string DataString => Data?.ToString();
		public string Type { get; set; }
		public string Scheme => Data?.Scheme;
		public ComponentName Component { get; set; }
		public ActivityFlags Flags { get; set; }
		public string Package { get; set; }
		public ICollection<string> Categories => categories.Count == 0 ? null : categories;
		public Bundle Extras => extras == null ? null : new Bundle(extras);
		public ClipData ClipData { get; set; }
		Bundle E => extras ??= new Bundle();

		public Intent SetAction(string action) { Action = action; return this; }
		public Intent SetData(Android.Net.Uri data) { Data = data; Type = null; return this; }
		public Intent SetType(string type) { Type = type; Data = null; return this; }
		public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
		public Intent SetPackage(string package) { Package = package; return this; }
		public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
		public Intent SetComponent(ComponentName component) { Component = component; return this; }
		public Intent SetClass(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); return this; }
		public Intent SetClassName(string packageName, string className) { Component = new ComponentName(packageName, className); return this; }
		public Intent SetClassName(Context packageContext, string className) { Component = new ComponentName(packageContext, className); return this; }
		public Intent AddCategory(string category) { if (!categories.Contains(category)) categories.Add(category); return this; }
		public bool HasCategory(string category) => categories.Contains(category);
		public void RemoveCategory(string category) => categories.Remove(category);
		public string GetType() => Type;

		public Intent PutExtra(string name, string value) { E.PutString(name, value); return this; }
		public Intent PutExtra(string name, int value) { E.PutInt(name, value); return this; }
		public Intent PutExtra(string name, long value) { E.PutLong(name, value); return this; }
		public Intent PutExtra(string name, bool value) { E.PutBoolean(name, value); return this; }
		public Intent PutExtra(string name, double value) { E.PutDouble(name, value); return this; }
		public Intent PutExtra(string name, float value) { E.PutFloat(name, value); return this; }
		public Intent PutExtra(string name, sbyte value) { E.PutByte(name, value); return this; }
		public Intent PutExtra(string name, byte[] value) { E.PutByteArray(name, value); return this; }
		public Intent PutExtra(string name, string[] value) { E.PutStringArray(name, value); return this; }
		public Intent PutExtra(string name, int[] value) { E.PutIntArray(name, value); return this; }
		public Intent PutExtra(string name, bool[] value) { E.PutBooleanArray(name, value); return this; }
		public Intent PutExtra(string name, Bundle value) { E.PutBundle(name, value); return this; }
		public Intent PutExtra(string name, IParcelable value) { E.PutParcelable(name, value); return this; }
		public Intent PutExtra(string name, IParcelable[] value) { E.map[name] = value; return this; }
		public Intent PutExtra(string name, Java.IO.ISerializable value) { E.PutSerializable(name, value); return this; }
		/// <summary>
		/// Only the string text is stored, not the char sequence object as Android keeps it.
		/// </summary>
		public Intent PutExtra(string name, Java.Lang.ICharSequence value) { E.PutString(name, value?.ToString()); return this; }
		public Intent PutExtras(Bundle extras) { E.PutAll(extras); return this; }
		public Intent PutExtras(Intent src) { if (src.extras != null) E.PutAll(src.extras); return this; }
		public Intent PutStringArrayListExtra(string name, IList<string> value) { E.PutStringArrayList(name, value); return this; }
		public Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) { E.map[name] = value; return this; }
		public void RemoveExtra(string name) => extras?.Remove(name);
		public bool HasExtra(string name) => extras?.ContainsKey(name) == true;

		public string GetStringExtra(string name) => extras?.GetString(name);
		public int GetIntExtra(string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt(name, defaultValue);
		public long GetLongExtra(string name, long defaultValue) => extras == null ? defaultValue : extras.GetLong(name, defaultValue);
		public bool GetBooleanExtra(string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean(name, defaultValue);
		public double GetDoubleExtra(string name, double defaultValue) => extras == null ? defaultValue : extras.GetDouble(name, defaultValue);
		public float GetFloatExtra(string name, float defaultValue) => extras == null ? defaultValue : extras.GetFloat(name, defaultValue);
		public sbyte GetByteExtra(string name, sbyte defaultValue) => extras?.ContainsKey(name) == true ? extras.GetByte(name) : defaultValue;
		public byte[] GetByteArrayExtra(string name) => extras?.GetByteArray(name);
		public string[] GetStringArrayExtra(string name) => extras?.GetStringArray(name);
		public int[] GetIntArrayExtra(string name) => extras?.GetIntArray(name);
		public IList<string> GetStringArrayListExtra(string name) => extras?.GetStringArrayList(name);
		public Bundle GetBundleExtra(string name) => extras?.GetBundle(name);
		public Java.Lang.Object GetParcelableExtra(string name) => extras?.GetParcelable(name);
		public IParcelable[] GetParcelableArrayExtra(string name) => extras?.map.TryGetValue(name, out var v) == true ? v as IParcelable[] : null;
		public Java.IO.ISerializable GetSerializableExtra(string name) => extras?.GetSerializable(name);
		public Java.Lang.ICharSequence GetCharSequenceExtra(string name) => extras?.GetString(name) is string s ? new Java.Lang.String(s) : null;

		/// <summary>
		/// Unlike Android, a null title is still stored under the title extra, and the target's
		/// clip data and grant flags are not moved onto the chooser.
		/// </summary>
		public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);
		public static Intent CreateChooser(Intent target, Java.Lang.ICharSequence title) => CreateChooser(target, title?.ToString());
		/// <summary>
		/// The flags argument is ignored. Only intent: URIs with an #Intent; section get more than
		/// the view action and parsed data. Of their keys, only scheme, package, action, category,
		/// component and S. string extras are read, so other typed extras and launch flags are
		/// dropped, unlike Android.
		/// </summary>
		public static Intent ParseUri(string uri, int flags)
		{
			var i = new Intent(ActionView, Android.Net.Uri.Parse(uri));
			int hash = uri.IndexOf("#Intent;", StringComparison.Ordinal);
			if (uri.StartsWith("intent:") && hash >= 0)
			{
				var rest = uri.Substring(0, hash);
				i.Data = Android.Net.Uri.Parse(rest.Substring(7).StartsWith("//") ? "http:" + rest.Substring(7) : rest.Substring(7));
				foreach (var part in uri.Substring(hash + 8).Split(';'))
				{
					int eq = part.IndexOf('=');
					if (eq < 0) continue;
					var (k, v) = (part.Substring(0, eq), Uri.UnescapeDataString(part.Substring(eq + 1)));
					if (k == "scheme") i.Data = Android.Net.Uri.Parse(v + ":" + rest.Substring(7));
					else if (k == "package") i.Package = v;
					else if (k == "action") i.Action = v;
					else if (k == "category") i.AddCategory(v);
					else if (k == "component") i.Component = new ComponentName(v.Split('/')[0], v.Split('/').Last());
					else if (k.StartsWith("S.")) i.PutExtra(k.Substring(2), v);
				}
			}
			return i;
		}

		/// <summary>
		/// Unlike Android, which copies only the filter fields, this copies everything, including
		/// extras and flags.
		/// </summary>
		public Intent CloneFilter() => new Intent(this);
		/// <summary>
		/// The package manager is ignored and the set component comes back as is, or null if none
		/// is set. Android resolves through the package manager.
		/// </summary>
		public ComponentName ResolveActivity(PM.PackageManager pm) => Component;
		/// <summary>
		/// Flags are ignored and only the data string, or an empty string, is returned rather than
		/// an intent: URI as in Android.
		/// </summary>
		public string ToUri(int flags) => Data?.ToString() ?? "";
		public override string ToString() => $"Intent {{ act={Action} dat={Data} typ={Type} cmp={Component?.FlattenToString()} }}";
	}

	public class IntentFilter : Java.Lang.Object
	{
		readonly List<string> actions = new List<string>();
		readonly List<string> categories = new List<string>();
		readonly List<string> schemes = new List<string>();

		public IntentFilter() { }
		public IntentFilter(string action) { AddAction(action); }
		/// <summary>
		/// The data type is dropped.
		/// </summary>
		public IntentFilter(string action, string dataType) { AddAction(action); }

		public int Priority { get; set; }
		public void AddAction(string action) => actions.Add(action);
		public void AddCategory(string category) => categories.Add(category);
		public void AddDataScheme(string scheme) => schemes.Add(scheme);
		public void AddDataType(string type) { }
		public bool HasAction(string action) => actions.Contains(action);
		public int CountActions() => actions.Count;
		public string GetAction(int index) => actions[index];

		internal bool Match(Intent intent)
			=> actions.Contains(intent.Action) && (schemes.Count == 0 || schemes.Contains(intent.Data?.Scheme));
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		protected BroadcastReceiver() { }
		protected BroadcastReceiver(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public abstract void OnReceive(Context context, Intent intent);
		/// <summary>
		/// Broadcasts are never reported as ordered here, and aborting, or finishing a pending
		/// result, does nothing.
		/// </summary>
		public bool IsOrderedBroadcast => false;
		public void AbortBroadcast() { }
		public int ResultCode { get; set; }
		public string ResultData { get; set; }
		public PendingResult GoAsync() => new PendingResult();

		public sealed class PendingResult : Java.Lang.Object
		{
			public void Finish() { }
		}
	}
	public class ActivityNotFoundException : Java.Lang.RuntimeException
	{
		public ActivityNotFoundException() { }
		public ActivityNotFoundException(string message) : base(message) { }
	}
}
