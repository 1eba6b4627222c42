// Stand-in for Android.Print: PrintManager keeps each job it is given (name, adapter, attributes); nothing is printed.
using System.Collections.Generic;

namespace Android.Print
{
	public class PrintDocumentAdapter : Java.Lang.Object
	{
		public PrintDocumentAdapter() { }
		internal PrintDocumentAdapter(string name, string content) { DocumentName = name; Content = content; }
		public string DocumentName { get; }
		/// <summary>What would be printed (a WebView's page source).</summary>
		public string Content { get; }
	}
	public enum PrintJobState { Created = 1, Queued = 2, Started = 3, Blocked = 4, Completed = 5, Failed = 6, Canceled = 7 }
	public class PrintAttributes : Java.Lang.Object
	{
		public class Builder : Java.Lang.Object { public PrintAttributes Build() => new PrintAttributes(); public Builder SetMediaSize(MediaSize m) => this; public Builder SetColorMode(int c) => this; }
		public class MediaSize : Java.Lang.Object { public static readonly MediaSize IsoA4 = new MediaSize(), NaLetter = new MediaSize(); public MediaSize AsLandscape() => this; public MediaSize AsPortrait() => this; }
	}
	public class PrintJobInfo : Java.Lang.Object { internal PrintJobInfo(string label) { Label = label; } public string Label { get; } public PrintJobState State { get; internal set; } = PrintJobState.Queued; }
	public class PrintJob : Java.Lang.Object
	{
		internal PrintJob(string name, PrintDocumentAdapter adapter) { Info = new PrintJobInfo(name); Adapter = adapter; }
		public PrintJobInfo Info { get; }
		public PrintDocumentAdapter Adapter { get; }
		public bool IsQueued => Info.State == PrintJobState.Queued;
		public bool IsCompleted => Info.State == PrintJobState.Completed;
		public bool IsCancelled => Info.State == PrintJobState.Canceled;
		public bool IsFailed => Info.State == PrintJobState.Failed;
		public void Cancel() => Info.State = PrintJobState.Canceled;
	}
	public class PrintManager : Java.Lang.Object
	{
		public static readonly PrintManager Instance = new PrintManager();
		public readonly List<PrintJob> PrintJobs = new List<PrintJob>();
		/// <summary>
		/// The attributes are ignored and the adapter is never called, while Android drives the
		/// adapter's start, layout and write callbacks; the job stays queued here until it is
		/// cancelled.
		/// </summary>
		public PrintJob Print(string printJobName, PrintDocumentAdapter documentAdapter, PrintAttributes attributes) { var j = new PrintJob(printJobName, documentAdapter); PrintJobs.Add(j); return j; }
	}
}
