// Stands in for the Calcium launchers: compose an email, share a link, choose a photo, each through an Android intent.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;

namespace Calcium.LauncherModel.Launchers
{
	public enum LauncherResult { OK, Cancelled }

	public interface IEmailComposeLauncher
	{
		string Subject { get; set; }
		string Body { get; set; }
		IList<string> ToList { get; }
		IList<string> CCList { get; }
		void Show();
	}

	public class EmailComposeLauncher : IEmailComposeLauncher
	{
		public string Subject { get; set; }
		public string Body { get; set; }
		public IList<string> ToList { get; } = new List<string>();
		public IList<string> CCList { get; } = new List<string>();

		public virtual void Show()
		{
			var intent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:"));
			intent.PutExtra(Intent.ExtraEmail, new List<string>(ToList).ToArray());
			intent.PutExtra(Intent.ExtraCc, new List<string>(CCList).ToArray());
			intent.PutExtra(Intent.ExtraSubject, Subject ?? string.Empty);
			intent.PutExtra(Intent.ExtraText, Body ?? string.Empty);
			Dependency.Resolve<Context>().StartActivity(intent);
		}
	}

	/// <summary>For emulators, which have no mail app: records what would have been sent.</summary>
	public class MockEmailComposeLauncher : EmailComposeLauncher
	{
		public static IEmailComposeLauncher LastShown { get; private set; }
		public override void Show() => LastShown = this;
	}

	public interface IShareLinkLauncher
	{
		Uri LinkUri { get; set; }
		string Title { get; set; }
		string Description { get; set; }
		void Show();
	}

	public class ShareLinkLauncher : IShareLinkLauncher
	{
		public Uri LinkUri { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }

		public void Show()
		{
			var intent = new Intent(Intent.ActionSend);
			intent.SetType("text/plain");
			intent.PutExtra(Intent.ExtraSubject, Title ?? string.Empty);
			intent.PutExtra(Intent.ExtraText, (Description == null ? string.Empty : Description + " ") + LinkUri);
			Dependency.Resolve<Context>().StartActivity(Intent.CreateChooser(intent, Title));
		}
	}

	public interface IPhotoResult
	{
		LauncherResult LauncherResult { get; }
		Stream ChosenPhoto { get; }
		string OriginalFileName { get; }
	}

	public interface IPhotoLauncher
	{
		int PixelWidth { get; set; }
		int PixelHeight { get; set; }
		event EventHandler<IPhotoResult> Completed;
		void Show();
	}

	/// <summary>Asks the system's picker for an image; Completed is raised with the picked image.</summary>
	public class PhotoLauncher : IPhotoLauncher
	{
		public const int RequestCode = 0x4C41;

		public int PixelWidth { get; set; }
		public int PixelHeight { get; set; }
		public event EventHandler<IPhotoResult> Completed;

		public void Show()
		{
			var intent = new Intent(Intent.ActionGetContent);
			intent.SetType("image/*");
			Dependency.Resolve<Android.App.Activity>().StartActivityForResult(intent, RequestCode);
		}

		/// <summary>Called with the picker's answer.</summary>
		public void HandleResult(bool picked, string filePath)
		{
			var result = new PhotoResult(picked ? LauncherResult.OK : LauncherResult.Cancelled,
				picked ? File.OpenRead(filePath) : null, filePath);
			Completed?.Invoke(this, result);
		}

		class PhotoResult : IPhotoResult
		{
			public PhotoResult(LauncherResult result, Stream photo, string fileName)
			{
				LauncherResult = result;
				ChosenPhoto = photo;
				OriginalFileName = fileName;
			}

			public LauncherResult LauncherResult { get; }
			public Stream ChosenPhoto { get; }
			public string OriginalFileName { get; }
		}
	}
}
