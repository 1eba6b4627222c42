// Stand-in for android.content.ContentResolver, ClipData/ClipboardManager and ContentValues: file: and content: streams map to local files.
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.Content
{
	public class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Instance = new ContentResolver();

		/// <summary>Content URIs the host or a test makes readable (uri -> local file).</summary>
		public static readonly Dictionary<string, string> ContentFiles = new Dictionary<string, string>();

		string LocalPath(Android.Net.Uri uri)
			=> uri.Scheme == "file" ? uri.Path : ContentFiles.TryGetValue(uri.ToString(), out var p) ? p : throw new Java.IO.FileNotFoundException(uri.ToString());

		public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(LocalPath(uri));
		public Stream OpenOutputStream(Android.Net.Uri uri) => File.Create(LocalPath(uri));
		public Stream OpenOutputStream(Android.Net.Uri uri, string mode) => new FileStream(LocalPath(uri), mode.Contains("a") ? FileMode.Append : FileMode.Create);
		/// <summary>
		/// Always null here, and Query, Insert and Delete below do nothing and return null or zero,
		/// unlike Android, which asks the content provider.
		/// </summary>
		public string GetType(Android.Net.Uri uri) => null;
		public void TakePersistableUriPermission(Android.Net.Uri uri, ActivityFlags modeFlags) { }
		/// <summary>
		/// Observers are never called: registering and notifying are both ignored here, unlike
		/// Android.
		/// </summary>
		public void NotifyChange(Android.Net.Uri uri, Android.Database.ContentObserver observer) { }
		public void RegisterContentObserver(Android.Net.Uri uri, bool notifyForDescendants, Android.Database.ContentObserver observer) { }
		public void UnregisterContentObserver(Android.Net.Uri uri) { }
		public void UnregisterContentObserver(Android.Database.ContentObserver observer) { }
		public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => null;
		public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values) => null;
		public int Delete(Android.Net.Uri url, string where, string[] selectionArgs) => 0;
	}

	public sealed class ContentValues : Java.Lang.Object
	{
		readonly Dictionary<string, object> map = new Dictionary<string, object>();
		public void Put(string key, string value) => map[key] = value;
		public void Put(string key, int value) => map[key] = value;
		public void Put(string key, long value) => map[key] = value;
		public void Put(string key, bool value) => map[key] = value;
		public string GetAsString(string key) => map.TryGetValue(key, out var v) ? v?.ToString() : null;
	}

	public class ClipData : Java.Lang.Object
	{
		/// <summary>
		/// The MIME types are ignored, so the clip keeps no record of what kind of content it
		/// holds.
		/// </summary>
		public ClipData(string label, string[] mimeTypes, Item item) { Label = label; items.Add(item); }
		readonly List<Item> items = new List<Item>();
		public string Label { get; }
		public int ItemCount => items.Count;
		public Item GetItemAt(int index) => items[index];
		public void AddItem(Item item) => items.Add(item);
		public static ClipData NewPlainText(string label, string text) => new ClipData(label, new[] { "text/plain" }, new Item(text));
		public static ClipData NewPlainText(Java.Lang.ICharSequence label, Java.Lang.ICharSequence text) => NewPlainText(label?.ToString(), text?.ToString());
		public static ClipData NewRawUri(string label, Android.Net.Uri uri) => new ClipData(label, new[] { "text/uri-list" }, new Item(uri));
		public static ClipData NewUri(ContentResolver resolver, string label, Android.Net.Uri uri) => NewRawUri(label, uri);

		public class Item : Java.Lang.Object
		{
			public Item(string text) { Text = text; }
			public Item(Java.Lang.ICharSequence text) { Text = text?.ToString(); }
			public Item(Android.Net.Uri uri) { Uri = uri; }
			public string Text { get; }
			public Java.Lang.ICharSequence TextFormatted => Text == null ? null : new Java.Lang.String(Text);
			public Android.Net.Uri Uri { get; }
			public Intent Intent => null;
			public string CoerceToText(Context context) => Text ?? Uri?.ToString() ?? "";
		}
	}

	public class ClipboardManager : Java.Lang.Object
	{
		ClipData clip;
		public ClipData PrimaryClip { get => clip; set { clip = value; PrimaryClipChanged?.Invoke(this, EventArgs.Empty); } }
		public bool HasPrimaryClip => clip != null;
		public Java.Lang.ICharSequence TextFormatted { get => clip?.GetItemAt(0).TextFormatted; set => PrimaryClip = ClipData.NewPlainText(null, value); }
		public string Text { get => clip?.GetItemAt(0).Text; set => PrimaryClip = ClipData.NewPlainText(null, value); }
		public bool HasText => clip?.GetItemAt(0).Text != null;
		public event EventHandler PrimaryClipChanged;
		public void ClearPrimaryClip() => PrimaryClip = null;
		public ClipDescription PrimaryClipDescription => clip == null ? null : new ClipDescription();
	}

	public class ClipDescription : Java.Lang.Object
	{
		public const string MimetypeTextPlain = "text/plain";
		/// <summary>
		/// Answers true only for plain text whatever the clip holds, whereas Android checks the
		/// clip's own MIME types.
		/// </summary>
		public bool HasMimeType(string mimeType) => mimeType == MimetypeTextPlain;
	}
}

namespace Android.Database
{
	public class ContentObserver : Java.Lang.Object
	{
		public ContentObserver(Android.OS.Handler handler) { }
		public virtual void OnChange(bool selfChange) { }
	}

	public interface ICursor : Android.Runtime.IJavaObject
	{
		int Count { get; }
		bool MoveToFirst();
		bool MoveToNext();
		int GetColumnIndex(string columnName);
		string GetString(int columnIndex);
		int GetInt(int columnIndex);
		long GetLong(int columnIndex);
		void Close();
	}
}
