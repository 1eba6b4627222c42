// Stand-in host settings: where the run's files go and where the app's resources are (set by the host or a test).
using System;
using System.IO;

namespace Android.App
{
	public static class HostSettings
	{
		static string dataFolder;

		/// <summary>The run's folder: shared preferences, files, databases, cache and external storage go below it.</summary>
		public static string DataFolder
		{
			get
			{
				if (dataFolder == null)
					DataFolder = Path.Combine(Path.GetTempPath(), "android-standin", Environment.ProcessId + "-" + DateTime.UtcNow.Ticks);
				return dataFolder;
			}
			set
			{
				dataFolder = value;
				Directory.CreateDirectory(value);
				// As on Android, the app's personal folder (Environment.SpecialFolder.Personal) is its files folder.
				Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Folder("files"));
				// As on Android, local application data (isolated storage's root) is below the files folder; .NET keeps the first root of a process.
				Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder("files", ".local", "share"));
			}
		}

		/// <summary>The run's folder is in place before any app code asks for its personal folder.</summary>
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Initialize() => _ = DataFolder;

		/// <summary>The app's Resources folder (holding values/, layout/ ...).</summary>
		public static string ResourceFolder { get; set; }

		/// <summary>The app's Resource designer type (nested classes String, Id, Layout ... with int fields).</summary>
		public static Type ResourceDesignerType { get; set; }

		public static string PackageName { get; set; } = "lanrabex.browser";

		internal static string Folder(params string[] parts)
		{
			var p = Path.Combine(DataFolder, Path.Combine(parts));
			Directory.CreateDirectory(p);
			return p;
		}
	}
}
