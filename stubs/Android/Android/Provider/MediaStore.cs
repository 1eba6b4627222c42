// Stand-in for android.provider.MediaStore: images inserted into the media library go to the run's Pictures folder.
using System.IO;

namespace Android.Provider
{
	public sealed class MediaStore : Java.Lang.Object
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE", ExtraOutput = "output";

		public sealed class Images : Java.Lang.Object
		{
			public sealed class Media : Java.Lang.Object
			{
				/// <summary>Saves the bitmap as PNG and returns its content URI (which ContentResolver can open).</summary>
				public static string InsertImage(Android.Content.ContentResolver cr, Android.Graphics.Bitmap source, string title, string description)
				{
					var dir = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures);
					dir.Mkdirs();
					var path = Path.Combine(dir.Path, string.Concat((title ?? "image").Split(Path.GetInvalidFileNameChars())) + ".png");
					using (var stream = File.Create(path))
						source.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, stream);
					var uri = "content://media/external/images/media/" + Path.GetFileNameWithoutExtension(path).GetHashCode().ToString("x");
					lock (Android.Content.ContentResolver.ContentFiles) Android.Content.ContentResolver.ContentFiles[uri] = path;
					return uri;
				}
			}
		}
	}
}
