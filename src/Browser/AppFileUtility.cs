/*
 * Writes a recursive listing of the app's private data directory to the Android error log, one
 * line per entry. Files show their size in whole megabytes, and nested entries are indented two
 * spaces per level. ListDirectoryContents builds the text through ListDirectory, which recurses
 * into subdirectories and calls GetIndent at each level.
 */
using System;
using Android.App;
using Android.Util;
using Java.IO;
using System.Text;

namespace Lanrabex.Browser
{
	class AppFileUtility
	{
		const string logTag = "AppFileUtility";
		static StringBuilder indentBuilder = new StringBuilder();

		public static void ListDirectoryContents(Activity activity)
		{
			try
			{
				File dir = new File(activity.ApplicationInfo.DataDir); // This is private application storage

				var strBuilder = new System.Text.StringBuilder();
				ListDirectory(dir, strBuilder, 0);
				var result = strBuilder.ToString();
				Log.Error(logTag, result);
			}
			catch (System.Exception ex)
			{
				Log.Error(logTag, "Can't get directory listing.", Java.Lang.Throwable.FromException(ex));
			}
		}

		static void ListDirectory(File appsDir, StringBuilder resultBuilder, int indent)
		{
			var files = appsDir.ListFiles();
			var fileCount = files.Length;
			var indentStr = GetIndent(indent);
			for (int i = 0; i < fileCount; i++)
			{
				var file = files[i];
				if (!file.IsDirectory)
				{
					// Integer division truncates, so a 1.5 MB file shows 1 and anything under 1 MB
					// shows 0.
					var length = file.Length() / 1024 / 1024;
					resultBuilder.AppendLine($"{indentStr}{file} {length.ToString()}");
				}
				else
					resultBuilder.AppendLine($"{indentStr}{file}");

				if (file.IsDirectory)
					ListDirectory(file, resultBuilder, indent + 1);
			}
		}

		static string GetIndent(int size)
		{
			indentBuilder.Clear();
			for (int i = 0; i < size; i++)
			{
				indentBuilder.Append("  ");
			}

			return indentBuilder.ToString();
		}
	}
}
