// Stand-in for java.util.zip ZipOutputStream/ZipInputStream/ZipEntry over System.IO.Compression.
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace Java.Util.Zip
{
	/// <summary>
	/// Zip streams over ZipArchive. The writer keeps one entry stream open at a time and closes it
	/// on the next PutNextEntry. The reader copies unseekable input into memory, opens entries in
	/// order, and Read gives -1 at each entry's end.
	/// </summary>
	public class ZipEntry : Java.Lang.Object
	{
		public ZipEntry(string name) { Name = name; }
		public string Name { get; }
		public long Size { get; set; } = -1;
		public bool IsDirectory => Name.EndsWith("/");
	}

	public class ZipOutputStream : Java.Lang.Object
	{
		readonly ZipArchive archive;
		Stream entry;

		public ZipOutputStream(Stream stream) { archive = new ZipArchive(stream, ZipArchiveMode.Create, false); }

		public void PutNextEntry(ZipEntry e) { CloseEntry(); entry = archive.CreateEntry(e.Name).Open(); }
		public Task PutNextEntryAsync(ZipEntry e) { PutNextEntry(e); return Task.CompletedTask; }
		public void Write(byte[] buffer) => entry.Write(buffer, 0, buffer.Length);
		public void Write(byte[] buffer, int offset, int count) => entry.Write(buffer, offset, count);
		public Task WriteAsync(byte[] buffer) => entry.WriteAsync(buffer, 0, buffer.Length);
		public Task WriteAsync(byte[] buffer, int offset, int count) => entry.WriteAsync(buffer, offset, count);
		public void CloseEntry() { entry?.Dispose(); entry = null; }
		public void Close() => Dispose();
		protected override void Dispose(bool disposing) { CloseEntry(); archive.Dispose(); }
	}

	public class ZipInputStream : Java.Lang.Object
	{
		readonly ZipArchive archive;
		int next;
		Stream entry;

		public ZipInputStream(Stream stream)
		{
			if (!stream.CanSeek) { var m = new MemoryStream(); stream.CopyTo(m); m.Position = 0; stream = m; }
			archive = new ZipArchive(stream, ZipArchiveMode.Read, false);
		}

		public ZipEntry NextEntry
		{
			get
			{
				entry?.Dispose();
				entry = null;
				if (next >= archive.Entries.Count) return null;
				var e = archive.Entries[next++];
				entry = e.Open();
				return new ZipEntry(e.FullName) { Size = e.Length };
			}
		}

		public int Read(byte[] buffer, int offset, int count) { if (entry == null) return -1; int n = entry.Read(buffer, offset, count); return n == 0 ? -1 : n; }
		public void CloseEntry() { entry?.Dispose(); entry = null; }
		public void Close() => Dispose();
		protected override void Dispose(bool disposing) { entry?.Dispose(); archive.Dispose(); }
	}
}
