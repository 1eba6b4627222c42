/*
 * Bitmap helpers for Android: decoding from base64 or a resource, scaling to fit a box, and
 * encoding back to base64.
 */
using System;
using System.IO;
using Android.Content.Res;
using Android.Graphics;

namespace Lanrabex.UI
{
	public static class BitmapUtility
	{
		public static Bitmap CreateBitmapFromBase64String(string base64)
		{
			// Invalid base64 throws here; bytes that aren't an image make DecodeByteArray return
			// null.
			var bytes = Convert.FromBase64String(base64);
			return BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// A new bitmap scaled to fit within the given size, keeping its proportions.
		/// </summary>
		public static Bitmap CreateResizedBitmap(Bitmap bitmap, int maxWidth, int maxHeight)
		{
			ScalingTool.ScaleAndConstrainProportions(bitmap.Width, bitmap.Height, maxWidth, maxHeight, out double width, out double height);
			// Truncated sizes are clamped to at least one pixel, since CreateScaledBitmap rejects
			// zero.
			return Bitmap.CreateScaledBitmap(bitmap, Math.Max(1, (int)width), Math.Max(1, (int)height), true);
		}

		/// <summary>
		/// Decodes an image resource, sampled down so that it is no larger than needed for the screen.
		/// </summary>
		public static Bitmap DecodeSampledBitmapFromResource(Resources resources, int resourceId)
		{
			var metrics = resources.DisplayMetrics;
			var options = new BitmapFactory.Options { InJustDecodeBounds = true };
			using (var stream = resources.OpenRawResource(resourceId))
			{
				BitmapFactory.DecodeStream(stream, null, options);
			}

			int sampleSize = 1;
			// Doubles while both halved sides still cover the screen. For a 4320x7680 image on a
			// 1080x1920 screen, 2 gives 2160x3840 and 4 gives 1080x1920, both covering; 8 would
			// give 540 wide, so 4 is used.
			while (options.OutWidth / (sampleSize * 2) >= metrics.WidthPixels && options.OutHeight / (sampleSize * 2) >= metrics.HeightPixels)
			{
				sampleSize *= 2;
			}

			options = new BitmapFactory.Options { InSampleSize = sampleSize };
			// The stream is opened again because the bounds pass read the first one; the new
			// options decode pixels.
			using (var stream = resources.OpenRawResource(resourceId))
			{
				return BitmapFactory.DecodeStream(stream, null, options);
			}
		}

		public static string ToBase64(this Bitmap bitmap, ImageFormat format, int quality)
		{
			// Any format other than Png or Webp is written as JPEG.
			var compressFormat = format == ImageFormat.Png ? Bitmap.CompressFormat.Png
				: format == ImageFormat.Webp ? Bitmap.CompressFormat.Webp : Bitmap.CompressFormat.Jpeg;
			using (var stream = new MemoryStream())
			{
				bitmap.Compress(compressFormat, quality, stream);
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		public static byte[] ToBytes(this Stream stream)
		{
			using (var memoryStream = new MemoryStream())
			{
				stream.CopyTo(memoryStream);
				return memoryStream.ToArray();
			}
		}
	}
}
