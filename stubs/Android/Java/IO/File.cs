// Stand-in for java.io.File over the local file system.
using System.IO;
using System.Linq;

namespace Java.IO
{
	public class File : Java.Lang.Object, ISerializable
	{
		readonly string path;

		public File(string path) { this.path = path; }
		public File(string parent, string child) { path = System.IO.Path.Combine(parent ?? "", child); }
		public File(File parent, string child) : this(parent?.path, child) { }

		public static readonly string Separator = "/";
		public string Path => path;
		public string AbsolutePath => System.IO.Path.GetFullPath(path);
		public string CanonicalPath => AbsolutePath;
		public File AbsoluteFile => new File(AbsolutePath);
		public string Name => System.IO.Path.GetFileName(path.TrimEnd('/'));
		public string Parent => System.IO.Path.GetDirectoryName(path.TrimEnd('/'));
		public File ParentFile => Parent == null ? null : new File(Parent);
		public bool IsDirectory => Directory.Exists(path);
		public bool IsFile => System.IO.File.Exists(path);
		public bool Exists() => IsFile || IsDirectory;
		/// <summary>
		/// Unlike Java, which checks access permissions, CanRead and CanWrite here only test
		/// whether the path exists.
		/// </summary>
		public bool CanRead() => Exists();
		public bool CanWrite() => Exists();
		public long Length() => IsFile ? new FileInfo(path).Length : 0;
		public long LastModified() => Exists() ? new System.DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(path)).ToUnixTimeMilliseconds() : 0;
		public long FreeSpace => new DriveInfo(AbsolutePath).AvailableFreeSpace;
		public long TotalSpace => new DriveInfo(AbsolutePath).TotalSize;
		public long UsableSpace => FreeSpace;
		/// <summary>
		/// Directory.CreateDirectory also creates any missing parents, so Mkdir succeeds where
		/// Java's mkdir would return false, and Mkdirs behaves the same as Mkdir.
		/// </summary>
		public bool Mkdir() { if (Exists()) return false; Directory.CreateDirectory(path); return true; }
		public bool Mkdirs() => Mkdir();
		public bool CreateNewFile() { if (Exists()) return false; System.IO.File.WriteAllBytes(path, new byte[0]); return true; }
		public bool Delete()
		{
			if (IsFile) { System.IO.File.Delete(path); return true; }
			if (IsDirectory && !Directory.EnumerateFileSystemEntries(path).Any()) { Directory.Delete(path); return true; }
			return false;
		}
		public bool RenameTo(File dest)
		{
			if (IsFile) System.IO.File.Move(path, dest.path, true);
			else if (IsDirectory) Directory.Move(path, dest.path);
			else return false;
			return true;
		}
		public string[] List() => IsDirectory ? Directory.GetFileSystemEntries(path).Select(System.IO.Path.GetFileName).ToArray() : null;
		public File[] ListFiles() => IsDirectory ? Directory.GetFileSystemEntries(path).Select(p => new File(p)).ToArray() : null;
		public Java.Net.URI ToURI() => new Java.Net.URI("file://" + AbsolutePath);
		public override string ToString() => path;
		public override bool Equals(object obj) => obj is File f && f.path == path;
		public override int GetHashCode() => path.GetHashCode();
		public static File CreateTempFile(string prefix, string suffix, File directory = null)
		{
			// Java throws when the prefix is shorter than three characters; this stub accepts any
			// prefix, and a null suffix becomes ".tmp" as in Java.
			var p = System.IO.Path.Combine(directory?.path ?? System.IO.Path.GetTempPath(), prefix + System.Guid.NewGuid().ToString("N") + (suffix ?? ".tmp"));
			System.IO.File.WriteAllBytes(p, new byte[0]);
			return new File(p);
		}
	}

	public class IOException : Java.Lang.Exception
	{
		public IOException() { }
		public IOException(string message) : base(message) { }
		public IOException(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException() { }
		public FileNotFoundException(string message) : base(message) { }
	}
}

namespace Java.IO
{
	public class FileOutputStream : Java.Lang.Object
	{
		readonly System.IO.FileStream stream;
		public FileOutputStream(File file) : this(file.Path, false) { }
		public FileOutputStream(File file, bool append) : this(file.Path, append) { }
		public FileOutputStream(string path, bool append = false) { stream = new System.IO.FileStream(path, append ? System.IO.FileMode.Append : System.IO.FileMode.Create); }
		public void Write(byte[] buffer) => stream.Write(buffer, 0, buffer.Length);
		public void Write(byte[] buffer, int offset, int count) => stream.Write(buffer, offset, count);
		public void Flush() => stream.Flush();
		public void Close() => stream.Dispose();
		protected override void Dispose(bool disposing) => stream.Dispose();
	}
}
