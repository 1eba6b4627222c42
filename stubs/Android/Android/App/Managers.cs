// Stand-in for android.app PendingIntent, AlarmManager (fires on the main loop), DownloadManager (downloads with
// HttpClient into the run's external storage and broadcasts completion) android.app.job.JobInfo and KeyguardManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using Android.Content;
using Android.OS;

namespace Android.App
{
	[Flags]
	public enum PendingIntentFlags { OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728, Immutable = 67108864, Mutable = 33554432 }

	public sealed class PendingIntent : Java.Lang.Object, IParcelable
	{
		readonly Context context;
		readonly int kind;
		PendingIntent(Context context, Intent intent, int kind) { this.context = context; Intent = intent; this.kind = kind; }
		public Intent Intent { get; }
		/// <summary>
		/// The request code and flags are ignored and each call returns a new object. Android
		/// instead hands back the existing PendingIntent for an equal intent and request code, and
		/// returns null for NoCreate when there is none.
		/// </summary>
		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, 0);
		public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, 1);
		public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, 2);
		public void Send()
		{
			if (kind == 0) context.StartActivity(intent: Intent);
			else if (kind == 1) context.SendBroadcast(Intent);
			else context.StartService(Intent);
		}
		/// <summary>
		/// Does nothing here, whereas Android's Cancel makes the PendingIntent unusable for later
		/// sends.
		/// </summary>
		public void Cancel() { }
	}

	public enum AlarmType { RtcWakeup = 0, Rtc = 1, ElapsedRealtimeWakeup = 2, ElapsedRealtime = 3 }

	public class AlarmManager : Java.Lang.Object
	{
		public const long IntervalFifteenMinutes = 900000, IntervalHour = 3600000, IntervalDay = 86400000;
		readonly Handler handler = new Handler(Looper.MainLooper);

		/// <summary>
		/// Every alarm type fires exactly at the trigger time on the main loop, and each call adds
		/// another post. Android treats Set as inexact and replaces an alarm already set for an
		/// equal PendingIntent.
		/// </summary>
		public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
		{
			long now = type == AlarmType.Rtc || type == AlarmType.RtcWakeup ? DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() : SystemClock.ElapsedRealtime();
			handler.PostDelayed(operation.Send, Math.Max(0, triggerAtMillis - now));
		}
		public void SetExact(AlarmType type, long triggerAtMillis, PendingIntent operation) => Set(type, triggerAtMillis, operation);
		public void SetExactAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation) => Set(type, triggerAtMillis, operation);
		public void Cancel(PendingIntent operation) => handler.RemoveCallbacks(operation.Send);
	}

	[Flags]
	public enum DownloadNetwork { Mobile = 1, Wifi = 2 }

	public enum DownloadStatus { Pending = 1, Running = 2, Paused = 4, Successful = 8, Failed = 16 }

	public enum DownloadVisibility { Visible = 0, VisibleNotifyCompleted = 1, Hidden = 2, VisibleNotifyOnlyCompletion = 3 }

	public class DownloadManager : Java.Lang.Object
	{
		public const string ActionDownloadComplete = "android.intent.action.DOWNLOAD_COMPLETE", ActionViewDownloads = "android.intent.action.VIEW_DOWNLOADS",
			ActionNotificationClicked = "android.intent.action.DOWNLOAD_NOTIFICATION_CLICKED", ExtraDownloadId = "extra_download_id",
			ColumnId = "_id", ColumnStatus = "status", ColumnReason = "reason", ColumnLocalFilename = "local_filename", ColumnLocalUri = "local_uri",
			ColumnTitle = "title", ColumnUri = "uri", ColumnTotalSizeBytes = "total_size", ColumnBytesDownloadedSoFar = "bytes_so_far", ColumnMediaType = "media_type";

		/// <summary>The HTTP client downloads use (a test may swap it).</summary>
		public static HttpClient Http { get; set; } = new HttpClient();
		static readonly Dictionary<long, Dictionary<string, object>> rows = new Dictionary<long, Dictionary<string, object>>();
		static long nextId;

		/// <summary>
		/// The request's network, roaming, header and visibility settings are ignored. The local
		/// URI and bytes-so-far columns are never filled, so the cursor reads them as null or zero,
		/// unlike Android.
		/// </summary>
		public long Enqueue(Request request)
		{
			long id;
			var row = new Dictionary<string, object> { [ColumnStatus] = (int)DownloadStatus.Pending, [ColumnReason] = 0, [ColumnLocalFilename] = request.Destination, [ColumnTitle] = request.Title, [ColumnUri] = request.Uri.ToString() };
			lock (rows) { id = ++nextId; row[ColumnId] = id; rows[id] = row; }
			var context = Application.Context;
			System.Threading.Tasks.Task.Run(async () =>
			{
				try
				{
					row[ColumnStatus] = (int)DownloadStatus.Running;
					var url = request.Uri.ToString();
					Directory.CreateDirectory(Path.GetDirectoryName(request.Destination));
					if (request.Uri.Scheme == "file") File.Copy(request.Uri.Path, request.Destination, true);
					else
					{
						using var response = await Http.GetAsync(url);
						response.EnsureSuccessStatusCode();
						await File.WriteAllBytesAsync(request.Destination, await response.Content.ReadAsByteArrayAsync());
					}
					row[ColumnTotalSizeBytes] = new FileInfo(request.Destination).Length;
					row[ColumnStatus] = (int)DownloadStatus.Successful;
				}
				catch (Exception e)
				{
					row[ColumnStatus] = (int)DownloadStatus.Failed;
					row[ColumnReason] = e is HttpRequestException h && h.StatusCode != null ? (int)h.StatusCode : 1000;
				}
				context.SendBroadcast(new Intent(ActionDownloadComplete).PutExtra(ExtraDownloadId, id));
			});
			return id;
		}

		/// <summary>Lists a file the app wrote itself as a finished download.</summary>
		public long AddCompletedDownload(string title, string description, bool isMediaScannerScannable, string mimeType, string path, long length, bool showNotification)
		{
			lock (rows)
			{
				long id = ++nextId;
				rows[id] = new Dictionary<string, object> { [ColumnId] = id, [ColumnStatus] = (int)DownloadStatus.Successful, [ColumnReason] = 0, [ColumnLocalFilename] = path, [ColumnTitle] = title, [ColumnMediaType] = mimeType, [ColumnTotalSizeBytes] = length };
				return id;
			}
		}

		public Android.Database.ICursor InvokeQuery(Query query)
		{
			lock (rows)
				return new Cursor(rows.Where(r => query.Ids == null || query.Ids.Contains(r.Key)).Select(r => new Dictionary<string, object>(r.Value)).ToList());
		}

		public int Remove(params long[] ids) { lock (rows) return ids.Count(rows.Remove); }

		public class Request : Java.Lang.Object
		{
			public Request(Android.Net.Uri uri) { Uri = uri; Destination = Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).Path, uri.LastPathSegment ?? "download"); }
			internal Android.Net.Uri Uri { get; }
			internal string Destination { get; private set; }
			internal string Title { get; private set; }
			public Request SetAllowedNetworkTypes(DownloadNetwork flags) => this;
			public Request SetAllowedOverRoaming(bool allowed) => this;
			public Request SetAllowedOverMetered(bool allowed) => this;
			public Request SetTitle(string title) { Title = title; return this; }
			public Request SetDescription(string description) => this;
			public Request SetMimeType(string mimeType) => this;
			public Request AddRequestHeader(string header, string value) => this;
			public Request SetNotificationVisibility(DownloadVisibility visibility) => this;
			public Request SetVisibleInDownloadsUi(bool isVisible) => this;
			public Request SetDestinationInExternalPublicDir(string dirType, string subPath) { Destination = Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(dirType).Path, subPath); return this; }
			public Request SetDestinationInExternalFilesDir(Context context, string dirType, string subPath) { Destination = Path.Combine(context.GetExternalFilesDir(dirType).Path, subPath); return this; }
			public Request SetDestinationUri(Android.Net.Uri uri) { Destination = uri.Path; return this; }
		}

		public class Query : Java.Lang.Object
		{
			internal long[] Ids;
			public Query SetFilterById(params long[] ids) { Ids = ids; return this; }
			/// <summary>
			/// Ignores the status filter, unlike Android, so a query returns rows of every status.
			/// </summary>
			public Query SetFilterByStatus(DownloadStatus flags) => this;
		}

		sealed class Cursor : Java.Lang.Object, Android.Database.ICursor
		{
			readonly List<Dictionary<string, object>> data;
			readonly List<string> columns = new List<string> { ColumnId, ColumnStatus, ColumnReason, ColumnLocalFilename, ColumnLocalUri, ColumnTitle, ColumnUri, ColumnTotalSizeBytes, ColumnBytesDownloadedSoFar, ColumnMediaType };
			int position = -1;
			public Cursor(List<Dictionary<string, object>> data) { this.data = data; }
			public int Count => data.Count;
			public bool MoveToFirst() { position = 0; return data.Count > 0; }
			public bool MoveToNext() => ++position < data.Count;
			public int GetColumnIndex(string columnName) => columns.IndexOf(columnName);
			object Value(int i) => data[position].TryGetValue(columns[i], out var v) ? v : null;
			public string GetString(int columnIndex) => Value(columnIndex)?.ToString();
			public int GetInt(int columnIndex) => Convert.ToInt32(Value(columnIndex) ?? 0);
			public long GetLong(int columnIndex) => Convert.ToInt64(Value(columnIndex) ?? 0);
			public void Close() { }
		}
	}
	/// <summary>The lock screen: secure when the host says the device has a PIN, pattern or password, or a finger is enrolled (which needs one).</summary>
	public class KeyguardManager : Java.Lang.Object
	{
		public static bool Secure { get; set; }
		public bool IsKeyguardSecure => Secure || new Android.Support.V4.Hardware.Fingerprint.FingerprintManagerCompat().HasEnrolledFingerprints;
	}
}

namespace Android.App.Job
{
	public enum NetworkType { None = 0, Any = 1, Unmetered = 2, NotRoaming = 3, Cellular = 4 }

	public class JobInfo : Java.Lang.Object
	{
		JobInfo(int id, Android.Content.ComponentName service) { Id = id; Service = service; }
		public int Id { get; }
		public Android.Content.ComponentName Service { get; }
		public bool IsPeriodic => IntervalMillis > 0;
		public long IntervalMillis { get; private set; }
		public long MinLatencyMillis { get; private set; }
		public Android.OS.PersistableBundle Extras { get; private set; }

		public class Builder : Java.Lang.Object
		{
			readonly JobInfo job;
			public Builder(int jobId, Android.Content.ComponentName jobService) { job = new JobInfo(jobId, jobService); }
			public Builder SetPeriodic(long intervalMillis) { job.IntervalMillis = intervalMillis; return this; }
			public Builder SetMinimumLatency(long minLatencyMillis) { job.MinLatencyMillis = minLatencyMillis; return this; }
			public Builder SetOverrideDeadline(long maxExecutionDelayMillis) => this;
			public Builder SetRequiredNetworkType(NetworkType networkType) => this;
			public Builder SetRequiresCharging(bool requiresCharging) => this;
			public Builder SetRequiresDeviceIdle(bool requiresDeviceIdle) => this;
			public Builder SetPersisted(bool isPersisted) => this;
			public Builder SetExtras(Android.OS.PersistableBundle extras) { job.Extras = extras; return this; }
			/// <summary>
			/// Returns the same object on each call, so builder calls made after Build still change
			/// the job, while Android builds a new JobInfo.
			/// </summary>
			public JobInfo Build() => job;
		}
	}
}

namespace Android.OS
{
	public sealed class PersistableBundle : BaseBundle { }
}
