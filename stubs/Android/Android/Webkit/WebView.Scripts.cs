// Page scripts in the WebView stand-in (see WebView.cs): each HTML page loaded becomes an AngleSharp document whose scripts
// AngleSharp.Js (Jint) runs, with the AddJavascriptInterface objects as globals, as on Android. Scripts run off the main thread,
// one job at a time per WebView, as Android's renderer does; what they ask of the app goes to the main looper: alert/confirm/prompt
// to the WebChromeClient (the script waits for the answer), window.open (and a target=_blank link, with multiple windows on) to OnCreateWindow,
// other link clicks and location changes through ShouldOverrideUrlLoading (FollowLink), a tapped file input to OnShowFileChooser, timers are posted on the main looper. Filled in plainly
// where AngleSharp leaves them out: navigator (its geolocation asks OnGeolocationPermissionsShowPrompt and gives DevicePosition), history,
// console (to OnConsoleMessage), a layout-less getBoundingClientRect, and document.all, which browsers treat as false.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using AngleSharp;
using AngleSharp.Browser;
using AngleSharp.Dom;
using AngleSharp.Io;
using AngleSharp.Scripting;
using Jint.Native;
using Jint;
using Jint.Native.Json;

namespace Android.Webkit
{
	public partial class WebView
	{
		const string Prelude = @"(function (h) {
	function def(o, n, v) { try { Object.defineProperty(o, n, { value: v, configurable: true, writable: true }); } catch (e) { } }
	var w = window, slice = Array.prototype.slice;
	def(w, 'navigator', { userAgent: h.UserAgent, appName: 'Netscape', appVersion: h.UserAgent.replace(/^Mozilla\//, ''), platform: 'Linux armv8l',
		vendor: 'Google Inc.', language: 'en-US', languages: ['en-US'], onLine: true, cookieEnabled: true, maxTouchPoints: 5,
		geolocation: { getCurrentPosition: function (ok, fail) { h.Locate(function (code, lat, lon) {
			if (!code) { if (ok) ok({ coords: { latitude: lat, longitude: lon, accuracy: 0, altitude: null, altitudeAccuracy: null, heading: null, speed: null }, timestamp: Date.now() }); }
			else if (fail) fail({ code: code, message: code == 1 ? 'User denied Geolocation' : 'Position unavailable', PERMISSION_DENIED: 1, POSITION_UNAVAILABLE: 2, TIMEOUT: 3 });
		}); } } });
	def(document, 'all', undefined);
	if (!Element.prototype.getBoundingClientRect) def(Element.prototype, 'getBoundingClientRect', function () { return { x: 0, y: 0, left: 0, top: 0, right: 0, bottom: 0, width: 0, height: 0 }; });
	def(w, 'history', { get length() { return h.HistoryLength; }, state: null, go: function (n) { h.Go(n | 0); },
		back: function () { h.Go(-1); }, forward: function () { h.Go(1); }, pushState: function () { }, replaceState: function () { } });
	def(w, 'alert', function (m) { h.Alert(m === undefined ? '' : String(m)); });
	def(w, 'confirm', function (m) { return h.Confirm(m === undefined ? '' : String(m)); });
	def(w, 'prompt', function (m, d) { return h.Prompt(m === undefined ? '' : String(m), d === undefined || d === null ? null : String(d)); });
	def(w, 'open', function (u) { h.Open(u === undefined || u === null ? null : String(u)); return null; });
	function timer(repeat) {
		return function (f, ms) {
			var args = slice.call(arguments, 2);
			return h.Timer(typeof f === 'function' ? function () { f.apply(w, args); } : function () { (0, eval)(String(f)); }, +ms || 0, repeat);
		};
	}
	def(w, 'setTimeout', timer(false));
	def(w, 'setInterval', timer(true));
	def(w, 'clearTimeout', function (id) { h.ClearTimer(id | 0); });
	def(w, 'clearInterval', function (id) { h.ClearTimer(id | 0); });
	function log(level) { return function () { h.Console(level, slice.call(arguments).join(' ')); }; }
	def(w, 'console', { log: log(1), info: log(1), warn: log(2), error: log(3), debug: log(4), trace: log(4), dir: log(1) });
})(__android);
delete window.__android;
(document.currentScript || document.scripts[document.scripts.length - 1]).remove();";

		IDocument document;
		string reportedTitle;
		JsScriptingService scripting;
		int generation, scriptJobs, timerIds, dialogs;
		Task scriptQueue = Task.CompletedTask;
		readonly object scriptGate = new object();
		readonly HashSet<int> timers = new HashSet<int>();
		// Timer ticks are the page's own clock, not work: the host's idle check does not count them (see Looper.Pump).
		readonly Handler quiet = new Handler(Looper.MainLooper) { Quiet = true };

		/// <summary>The stand-in device's GPS fix, which pages allowed to know the location get (the host's <c>location</c> command sets it); none until then.</summary>
		public static (double Latitude, double Longitude)? DevicePosition { get; set; }

		/// <summary>Whether page scripts are running or queued (not while they wait for the user's answer to a dialog).</summary>
		public bool ScriptsRunning => Volatile.Read(ref scriptJobs) > 0 && Volatile.Read(ref dialogs) == 0;
		bool Gone => IsDestroyed || Context is Android.App.Activity a && a.IsDestroyed;

		/// <summary>Runs a job on this WebView's script queue; the count drops on the main looper, after what the job posted there.</summary>
		void QueueScript(Action job)
		{
			Interlocked.Increment(ref scriptJobs);
			lock (scriptGate)
				scriptQueue = scriptQueue.ContinueWith(_ =>
				{
					try { if (!Gone) job(); }
					catch (Exception e) { var m = e.GetBaseException().Message; handler.Post(() => ConsoleMessage("Uncaught " + m, MessageLevel.Error)); }
					finally { quiet.Post(() => Interlocked.Decrement(ref scriptJobs)); }
				}, TaskScheduler.Default);
		}

		/// <summary>Makes the loaded page's document and runs its scripts (on the script queue), then calls <paramref name="then"/> on the main looper.</summary>
		void OpenDocument(string url, string html, Action<string> then)
		{
			var interfaces = JavascriptInterfaces.ToList();
			var userAgent = Settings.UserAgentString;
			int gen = ++generation;
			QueueScript(() =>
			{
				var js = new JsScriptingService();
				foreach (var kv in interfaces) js.External[kv.Key] = kv.Value;
				js.External["__android"] = new PageHost(this, gen, userAgent);
				var context = BrowsingContext.New(Configuration.Default.With(js).With<INavigationHandler>(c => new PageNavigation(this)));
				try
				{
					var doc = context.OpenAsync(r => r.Content("<script>" + Prelude + "</script>" + html).Address(url)).GetAwaiter().GetResult();
					if (gen != generation) return;
					document = doc; scripting = js; reportedTitle = doc.Title;
				}
				finally { var title = gen == generation ? document?.Title : null; handler.Post(() => then(title)); }
			});
		}

		/// <summary>Evaluates script in the current page (on the script queue) and gives its value as JSON, as Android's EvaluateJavascript does.</summary>
		void RunScript(string script, Action<string> result)
		{
			QueueScript(() =>
			{
				string json = "null";
				try
				{
					if (document == null) return;
					var engine = scripting.GetOrCreateJint(document);
					var value = engine.Evaluate(script);
					var s = new JsonSerializer(engine).Serialize(value);
					if (!s.IsUndefined()) json = s.ToString();
				}
				finally
				{
					if (result != null) handler.Post(() => result(json));
					ReportTitle();
				}
			});
		}

		/// <summary>A finger on the page (on the script queue): taps the button or link that shows <paramref name="text"/>, or, with
		/// <paramref name="typed"/>, types that into the field that <paramref name="text"/> names (its label, placeholder, name or id): it
		/// takes the focus and the value, with the input and change events. False when the page shows no such element.</summary>
		public Task<bool> TouchPage(string text, string typed = null)
		{
			var touched = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
			QueueScript(() =>
			{
				try
				{
					bool Names(string s) => s?.Trim().Equals(text, StringComparison.OrdinalIgnoreCase) == true;
					var e = typed == null
						? document?.QuerySelectorAll("button, input[type=submit], input[type=button], a, label").FirstOrDefault(x => Names(x.TextContent) || Names(x.GetAttribute("value")))
						: document?.QuerySelectorAll("input, textarea").FirstOrDefault(x => new[] { x.GetAttribute("placeholder"), x.GetAttribute("name"), x.Id,
							x.Closest("label")?.TextContent, x.Id == null ? null : document.QuerySelector("label[for='" + x.Id + "']")?.TextContent }.Any(Names));
					if (e is AngleSharp.Html.Dom.IHtmlElement element)
					{
						// The tap is done once the click is dispatched: what its handler then waits for (a dialog) the user answers next.
						if (typed == null)
						{
							touched.TrySetResult(true);
							element.DoClick();
							if ((element is AngleSharp.Html.Dom.IHtmlLabelElement label ? label.Control ?? label.QuerySelector("input") : element) is AngleSharp.Html.Dom.IHtmlInputElement { Type: "file" } file) handler.Post(() => ChooseFiles(file));
						}
						else
						{
							element.DoFocus();
							if (element is AngleSharp.Html.Dom.IHtmlInputElement input) input.Value = typed; else ((AngleSharp.Html.Dom.IHtmlTextAreaElement)element).Value = typed;
							element.Dispatch(new AngleSharp.Dom.Events.Event("input", true, false));
							element.Dispatch(new AngleSharp.Dom.Events.Event("change", true, false));
						}
					}
					touched.TrySetResult(e != null);
				}
				finally { touched.TrySetResult(false); ReportTitle(); }
			});
			return touched.Task;
		}

		/// <summary>A tapped file input asks the chrome client's OnShowFileChooser (with the input's accept types); the files the app's picker gives go to
		/// the input, with its input and change events; none (cancelled) fires its cancel event, as Chrome does.</summary>
		void ChooseFiles(AngleSharp.Html.Dom.IHtmlInputElement input)
		{
			int gen = generation;
			var types = (input.GetAttribute("accept") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			ShowFileChooser(new FilesCallback(value => QueueScript(() =>
			{
				if (gen != generation) return;
				var picked = (value as IEnumerable<Java.Lang.Object>)?.OfType<Android.Net.Uri>().ToList();
				if (picked == null || picked.Count == 0) { input.Dispatch(new AngleSharp.Dom.Events.Event("cancel", true, false)); ReportTitle(); return; }
				input.Files.Clear();
				foreach (var u in picked)
					input.Files.Add(new AngleSharp.Io.Dom.InputFile(Path.GetFileName(u.Path), MimeTypeMap.Singleton.GetMimeTypeFromExtension(MimeTypeMap.GetFileExtensionFromUrl(u.ToString())) ?? "application/octet-stream", File.ReadAllBytes(u.Path)));
				input.Dispatch(new AngleSharp.Dom.Events.Event("input", true, false));
				input.Dispatch(new AngleSharp.Dom.Events.Event("change", true, false));
				ReportTitle();
			})), types, input.IsMultiple ? FileChooserMode.OpenMultiple : FileChooserMode.Open);
		}
		sealed class FilesCallback : Java.Lang.Object, IValueCallback
		{
			readonly Action<Java.Lang.Object> done;
			public FilesCallback(Action<Java.Lang.Object> done) { this.done = done; }
			public void OnReceiveValue(Java.Lang.Object value) => done(value);
		}

		/// <summary>A title set by script reaches the history entry and OnReceivedTitle, as on Android.</summary>
		void ReportTitle()
		{
			var title = document?.Title;
			if (title == reportedTitle) return;
			reportedTitle = title;
			handler.Post(() =>
			{
				var item = history.CurrentItem;
				if (item == null || string.IsNullOrEmpty(title) || title == item.Title) return;
				item.Title = title;
				chrome?.OnReceivedTitle(this, title);
			});
		}

		/// <summary>Shows a page dialog through the chrome client on the main looper; the script waits for the answer.</summary>
		JsResult WaitForDialog(Func<JsResult> show)
		{
			JsResult result = null;
			handler.Post(() => result = show());
			Interlocked.Increment(ref dialogs);
			try { while (!Gone && (Volatile.Read(ref result)?.Confirmed == null)) Thread.Sleep(10); }
			finally { Interlocked.Decrement(ref dialogs); }
			return result ?? new JsResult();
		}

		int StartTimer(JsValue callback, int gen, double delay, bool repeat)
		{
			int id = Interlocked.Increment(ref timerIds);
			lock (timers) timers.Add(id);
			long ms = double.IsNaN(delay) ? 0 : (long)Math.Min(Math.Max(delay, repeat ? 10 : 0), int.MaxValue);
			void Fire()
			{
				lock (timers) if (gen != generation || Gone || !timers.Contains(id)) return;
				// While the page waits on a dialog its timers wait too.
				if (Volatile.Read(ref dialogs) > 0) { quiet.PostDelayed(Fire, 50); return; }
				if (!repeat) lock (timers) timers.Remove(id);
				QueueScript(() => { if (gen == generation) scripting.GetOrCreateJint(document).Invoke(callback); ReportTitle(); });
				if (repeat) quiet.PostDelayed(Fire, ms);
			}
			quiet.PostDelayed(Fire, ms);
			return id;
		}

		/// <summary>What the prelude calls: the page's window functions that go to the app.</summary>
		public sealed class PageHost
		{
			readonly WebView view;
			readonly int gen;
			internal PageHost(WebView view, int gen, string userAgent) { this.view = view; this.gen = gen; UserAgent = userAgent; }
			public string UserAgent { get; }
			public int HistoryLength => view.history.Size;
			public void Alert(string message) => view.WaitForDialog(() => view.JsAlert(message));
			public bool Confirm(string message) => view.WaitForDialog(() => view.JsConfirm(message)).Confirmed == true;
			public string Prompt(string message, string value) => view.WaitForDialog(() => view.JsPrompt(message, value)) is JsPromptResult r && r.Confirmed == true ? r.Value ?? "" : null;
			/// <summary>navigator.geolocation: the app decides (WebView.RequestGeolocation); the page then gets the device's fix (code 0), a refusal (1) or no fix (2).</summary>
			public void Locate(JsValue callback) => view.handler.Post(() =>
			{
				var origin = Uri.TryCreate(view.Url, UriKind.Absolute, out var u) ? u.GetLeftPart(UriPartial.Authority) + "/" : view.Url;
				view.RequestGeolocation(origin, allowed =>
				{
					var fix = allowed ? DevicePosition : null;
					view.QueueScript(() => { if (gen == view.generation) view.scripting.GetOrCreateJint(view.document).Invoke(callback, fix == null ? (allowed ? 2 : 1) : 0, fix?.Latitude ?? 0, fix?.Longitude ?? 0); view.ReportTitle(); });
				});
			});
			public void Open(string url) => view.handler.Post(() => view.OpenWindow(url, false, false));
			public void Go(int steps) => view.handler.Post(() => view.GoBackOrForward(steps));
			public void Console(int level, string message) => view.handler.Post(() => view.ConsoleMessage(message, (MessageLevel)level));
			public int Timer(JsValue callback, double delay, bool repeat) => view.StartTimer(callback, gen, delay, repeat);
			public void ClearTimer(int id) { lock (view.timers) view.timers.Remove(id); }
		}

		/// <summary>Navigation the page starts (link click, location change, form submission) goes to the WebView's loading on the main looper
		/// (a target=_blank link's to OpenWindow when multiple windows are on).</summary>
		sealed class PageNavigation : INavigationHandler
		{
			readonly WebView view;
			public PageNavigation(WebView view) { this.view = view; }
			public bool SupportsProtocol(string protocol) => !string.Equals(protocol, "javascript", StringComparison.OrdinalIgnoreCase);
			public Task<IDocument> NavigateAsync(DocumentRequest request, CancellationToken cancel)
			{
				var url = request.Target.Href;
				byte[] post = null;
				if (request.Method == AngleSharp.Io.HttpMethod.Post) { var m = new MemoryStream(); request.Body?.CopyTo(m); post = m.ToArray(); }
				// A target=_blank link, with multiple windows on, asks OnCreateWindow as on Android, as the focused node while it asks
				// (a script's window.open later finds the focus as before).
				bool blank = post == null && request.Source is IElement { LocalName: "a" } a && a.GetAttribute("target") == "_blank";
				view.handler.Post(() =>
				{
					if (post != null) view.PostUrl(url, post);
					else if (blank && view.Settings.SupportMultipleWindows) { var (hit, href) = (view.hit, view.hitHref); view.SetHitTestResult(Android.Webkit.HitTestResult.SrcAnchorType, url); view.OpenWindow(url); (view.hit, view.hitHref) = (hit, href); }
					else view.FollowLink(url);
				});
				return Task.FromResult(view.document);
			}
		}
	}
}
