// The start: does the Android host's part for the app (see ../../README.md): reads the manifest's launcher activity, creates the
// application, launches the activity with a MAIN intent (a VIEW intent for a url), pumps the main looper and takes typed input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Environment = System.Environment;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
	public static class Host
	{
		static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
		static readonly Assembly App = Assembly.Load("Lanrabex");

		/// <summary>The manifest's launcher activity type (found by name, as Android does).</summary>
		public static Type LauncherActivity { get; private set; }

		/// <summary>Starts the app as Android would, in the given data folder (ANDROID_DATA, else a fresh one); pumps the main loop until it is idle and its pages loaded.</summary>
		public static Activity Launch(string url = null, string dataFolder = null)
		{
			var res = Enumerable.Range(0, 8).Select(i => Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, string.Concat(Enumerable.Repeat("../", i)), "Resources")))
				.FirstOrDefault(Directory.Exists) ?? Path.Combine(AppContext.BaseDirectory, "Resources");
			var manifest = XDocument.Load(Path.Combine(res, "AndroidManifest.xml")).Root;
			string package = (string)manifest.Attribute("package");
			Type TypeOf(string name) => name == null ? null : App.GetType(name.StartsWith(".") ? package + name : name, true, true);
			var launcher = manifest.Descendants("activity").First(a => a.Descendants("category").Any(c => (string)c.Attribute(A + "name") == Intent.CategoryLauncher));
			ActivityThread.Reset();
			HostSettings.ResourceFolder = res;
			HostSettings.ResourceDesignerType = TypeOf(package + ".Resource");
			HostSettings.PackageName = package;
			HostSettings.DataFolder = dataFolder ?? Environment.GetEnvironmentVariable("ANDROID_DATA") ?? Path.Combine(Path.GetTempPath(), "android-host", Environment.ProcessId + "-" + DateTime.UtcNow.Ticks);
			Build.Manufacturer = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER") ?? Build.Manufacturer;
			Looper.PrepareMainLooper();
			ActivityThread.CreateApplication(TypeOf((string)manifest.Element("application")?.Attribute(A + "name")));
			Vendors.DeviceScan.Install();
			LauncherActivity = TypeOf((string)launcher.Attribute(A + "name"));
			var intent = url == null ? new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher) : new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
			var activity = ActivityThread.Launch(LauncherActivity, intent.SetPackage(package));
			// A first run shows the welcome slider over the launcher activity; the user skips it (back).
			Pump(() => WebViews().Any(w => w.Url != null) || ActivityThread.Current != activity);
			if (ActivityThread.Current != activity && ActivityThread.Current != null)
			{
				ActivityThread.Current.OnBackPressed();
				Pump(() => WebViews().Any(w => w.Url != null));
			}
			return activity;
		}

		/// <summary>The WebViews in the top activity's window.</summary>
		public static IEnumerable<Android.Webkit.WebView> WebViews()
		{
			IEnumerable<View> All(View v) => new[] { v }.Concat(v is ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => All(g.GetChildAt(i))) : new View[0]);
			return ActivityThread.Current == null ? new Android.Webkit.WebView[0] : All(ActivityThread.Current.Window.DecorView).OfType<Android.Webkit.WebView>();
		}

		/// <summary>Runs the main loop until it has been idle for a moment with no page loading (and <paramref name="until"/> holds), or the timeout.</summary>
		public static bool Pump(Func<bool> until = null, int timeoutMs = 30000)
		{
			long end = Environment.TickCount64 + timeoutMs, idle = Environment.TickCount64;
			int layouts = 0;
			while (Environment.TickCount64 < end)
			{
				if (Looper.Pump() > 0) idle = Environment.TickCount64;
				// the window is laid out when the loop is idle (again while views ask for it, a few times at most)
				else if ((layouts == 0 || ViewHost.LayoutPending && layouts < 5) && ActivityThread.Current != null) { layouts++; ViewHost.LayOut(ActivityThread.Current); idle = Environment.TickCount64; }
				else if (Environment.TickCount64 - idle > 300 && !WebViews().Any(w => w.IsLoading) && (until?.Invoke() ?? true)) return true;
				Thread.Sleep(5);
			}
			return false;
		}

		/// <summary>A tag with one NDEF text record, as Android hands a tag its reader read to the activity.</summary>
		static Intent NfcTag(string text) => new Intent(Android.Nfc.NfcAdapter.ActionNdefDiscovered).SetType("text/plain")
			.PutExtra(Android.Nfc.NfcAdapter.ExtraId, Guid.NewGuid().ToByteArray().Take(7).ToArray())
			.PutExtra(Android.Nfc.NfcAdapter.ExtraNdefMessages, new Android.OS.IParcelable[] { new Android.Nfc.NdefMessage(Android.Nfc.NdefRecord.CreateTextRecord("en", text)) });

		/// <summary>One line of typed input, as the device's screen and keys would give it; returns what to print (null to quit).
		/// Input goes to the top window (the newest dialog, popup or menu over the activity); a view is named by its id name or, in quotes,
		/// by the text it shows, optionally followed by a class name for the view of that class beside the text (in the row that holds it).</summary>
		public static string Command(string line)
		{
			var p = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			var top = ActivityThread.Current;
			var window = ViewHost.TopWindow(top);
			string rest = p.Length > 1 ? line.Trim().Substring(p[0].Length).Trim() : "", quoted = null, beside = null;
			if (rest.Length > 1 && rest[0] == '"' && rest.IndexOf('"', 1) is int close && close > 0)
			{
				quoted = rest.Substring(1, close - 1);
				var after = rest.Substring(close + 1).Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
				if (after.Length > 0 && LayoutInflater.FindViewType(after[0]) != null) { beside = after[0]; after = after.Skip(1).ToArray(); }
				p = new[] { p[0], rest.Substring(0, close + 1), string.Join(" ", after) };
			}
			View Find() => (quoted == null ? ViewHost.Find(window, p[1]) : beside == null ? ViewHost.FindText(window, quoted) : ViewHost.FindText(window, quoted) is View label ? ViewHost.FindBeside(label, beside) : null)
				?? throw new ArgumentException("no view " + (quoted != null ? (beside != null ? beside + " beside " : "") + "showing \"" + quoted + "\"" : "#" + p[1]));
			switch (p.FirstOrDefault())
			{
				case "tap" or "text" when quoted != null && beside == null && ViewHost.FindText(window, quoted) == null && ViewHost.TouchPage(window, quoted, p[0] == "text" ? p[2] : null): break;
				case "tap": ViewHost.Tap(top, Find()); break;
				case "hold": if (quoted == null || beside != null || ViewHost.FindText(window, quoted) != null) ViewHost.LongPress(Find()); else if (!ViewHost.LongPressPage(window, quoted)) Find(); break;
				case "text": ViewHost.Type((TextView)Find(), p.Length > 2 ? p[2] : ""); break;
				case "slide": beside = "SeekBar"; ((SeekBar)Find()).DragTo(int.Parse(p[2])); break;
				case "key": ViewHost.Key(top, window, Enum.Parse<Keycode>(p[1], true)); break;
				case "back" when ActivityThread.Picker != null: ActivityThread.AnswerPicker(null); break;
				case "pick": if (ActivityThread.Picker == null) return "no file picker is open"; if (!File.Exists(rest.Trim('"'))) return "no file " + rest; ActivityThread.AnswerPicker(rest.Trim('"')); break;
				case "dump" when ActivityThread.Picker is { } picker: return "file picker (" + (picker.Intent.Type ?? "*/*") + "): pick <file> or back";
				case "back": ViewHost.Key(top, window, Keycode.Back); break;
				case "home": ActivityThread.MoveTaskToBack(); break;
				case "open" when p.Length < 2: ActivityThread.BringToFront(); break;
				case "open": ActivityThread.Deliver(LauncherActivity, new Intent(Intent.ActionView, Android.Net.Uri.Parse(p[1])).SetPackage(HostSettings.PackageName)); break;
				case "scan": if (!Vendors.DeviceScan.Simulate(p[1], p.Length > 2 ? p[2] : null)) return "no scanner is open"; break;
				case "finger" when p.ElementAtOrDefault(1) == "enroll": Android.Support.V4.Hardware.Fingerprint.FingerprintManagerCompat.Enroll(); break;
				case "finger" when p.ElementAtOrDefault(1) == "touch": if (!Android.Support.V4.Hardware.Fingerprint.FingerprintManagerCompat.Touch()) return "nothing waits for a finger"; break;
				case "location": Android.Webkit.WebView.DevicePosition = (double.Parse(p[1], CultureInfo.InvariantCulture), double.Parse(p[2], CultureInfo.InvariantCulture)); break;
				case "nfc": ActivityThread.Deliver(LauncherActivity, NfcTag(line.Trim().Substring(3).Trim()).SetPackage(HostSettings.PackageName)); break;
				case "dump": return window == null ? "no activity" : ViewHost.Dump(window);
				case "quit": ActivityThread.DestroyAll(); Looper.Pump(true); return null;
				case null: break;
				default: return "commands: tap <id-name|\"text\" [class]>, hold <id-name|\"text\" [class]>, text <id-name|\"text\" class> <text>, slide \"label\" <value>, key <keycode>, back, home, open [url], scan <data> [symbology], nfc <text>, location <latitude> <longitude>, pick <file>, finger enroll|touch, dump, quit";
			}
			Pump(timeoutMs: 10000);
			return "";
		}
	}

	public static class Program
	{
		public static int Main(string[] args)
		{
			Host.Launch(args.FirstOrDefault());
			Console.WriteLine("started " + Host.LauncherActivity.Name + "; type dump, tap, hold, text, key, back, home, open, scan, nfc, location, pick, finger or quit");
			for (string line; (line = Console.ReadLine()) != null;)
			{
				try
				{
					var output = Host.Command(line);
					if (output == null) return 0;
					if (output.Length > 0) Console.WriteLine(output.TrimEnd());
				}
				catch (Exception e) { Console.WriteLine(e.GetBaseException()); }
			}
			Host.Command("quit");
			return 0;
		}
	}
}
