/*
 * Gives callers file and directory operations, runs path-based work on the thread pool, and keeps
 * files open between calls behind numeric handles. OpenFileAsync opens a stream, stores it with
 * its path, mode and owner in openedFiles, and returns a new handle. The read, write, seek, offset
 * and size methods look that handle up and throw IOException once it has been closed or was never
 * issued. CloseFileAsync removes and closes one entry, and CloseOwnedFiles does so for every entry
 * opened with a given owner.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;

namespace Lanrabex.Browser.Enterprise.FileSystem
{
	class JSFileService
	{
		/// <summary>
		/// Open files keyed by handle; an entry lives from OpenFileAsync until CloseFileAsync
		/// removes it.
		/// </summary>
		private readonly ConcurrentDictionary<long, OpenedFile> openedFiles = new ConcurrentDictionary<long, OpenedFile>();
		/// <summary>
		/// Always null; Task&lt;object&gt; methods return it to complete without a value.
		/// </summary>
		private static readonly object Null = default(object);

		public async Task<object> CopyFileAsync(string sourcePath, string destinationPath, bool overwriteIfExists)
		{
			// With overwriteIfExists true an existing destination is truncated (Create); with
			// false an existing destination makes File.Open throw (CreateNew).
			using (var source = File.Open(sourcePath, FileMode.Open, FileAccess.Read))
			using (var destination = File.Open(destinationPath, overwriteIfExists ? FileMode.Create : FileMode.CreateNew))
				await source.CopyToAsync(destination).ConfigureAwait(false);

			return Null;
		}

		public Task<object> DeleteFileAsync(string path)
			=> Task.Run(() => { File.Delete(path); return Null; });

		public Task<object> MoveFileAsync(string sourcePath, string destinationPath)
			=> Task.Run(() => { File.Move(sourcePath, destinationPath); return Null; });

		public Task<bool> FileExistsAsync(string sourcePath)
			=> Task.Run(() => File.Exists(sourcePath));

		public Task<bool> DirectoryExistsAsync(string sourcePath)
			=> Task.Run(() => Directory.Exists(sourcePath));

		public string GetAppFilesDirectory()
			=> Environment.GetFolderPath(Environment.SpecialFolder.Personal);

		public string GetExternalStorageDirectory()
			=> Android.OS.Environment.ExternalStorageDirectory.Path;

		public Task<long> OpenFileAsync(string path, FileMode fileMode, object owner)
		{
			AssertArg.IsNotNull(path, nameof(path));
			// The owner is compared by reference in CloseOwnedFiles, so the caller must pass that
			// same object to release its files.
			AssertArg.IsNotNull(owner, nameof(owner));

			return Task.Run(() =>
			{
				var fileStream = File.Open(path, fileMode);

				// If registering the stream throws, it is disposed before the exception is
				// rethrown, so no stream is left open without a handle.
				try
				{
					// handleCount is static and starts at 0, so the first handle is 1 and handles
					// are unique across all instances in the process.
					var handle = Interlocked.Increment(ref handleCount);
					var openedFile = new OpenedFile(fileStream, path, fileMode, owner);

					openedFiles[handle] = openedFile;
					return handle;
				}
				catch (Exception)
				{
					try { fileStream.Dispose(); }
					catch (Exception) { }

					throw;
				}
			});
		}

		public Task<object> CloseFileAsync(long handle)
			=> Task.Run(() =>
			{
				// Closing an unknown or already closed handle does nothing, so repeated closes are
				// harmless.
				if (openedFiles.TryRemove(handle, out var openedFile))
				{
					try { openedFile.FileStream.Close(); }
					catch (Exception e) { Log.Debug("Unable to close file stream for file. " + openedFile.Path, e); }
				}

				return Null;
			});

		public async Task<byte[]> ReadBytesAsync(long handle, long? offset, long length)
		{
			if (!openedFiles.TryGetValue(handle, out var file))
				throw new IOException("File not open.");

			// The lock keeps this position change from interleaving with Seek or other position
			// changes on the same file.
			lock (file.LockObject)
			{
				// A null offset reads from the current position, continuing after the previous
				// read or write.
				if (offset.HasValue && file.FileStream.Position != offset.Value)
					file.FileStream.Position = offset.Value;
			}

			// With length 10 and 4 bytes left in the file, read is 4 and the array is shrunk to 4
			// bytes; at end of file it becomes empty.
			var result = new byte[length];
			var read = await file.FileStream.ReadAsync(result, 0, (int)length);
			Array.Resize(ref result, read);
			return result;
		}

		public async Task<string> ReadBase64Async(long handle, long? offset, long length)
		{
			var result = await ReadBytesAsync(handle, offset, length);
			return Convert.ToBase64String(result);
		}

		public async Task<string> ReadTextAsync(long handle, long? offset, long length)
		{
			if (!openedFiles.TryGetValue(handle, out var file))
				throw new IOException("File not open.");

			lock (file.LockObject)
			{
				if (offset.HasValue && file.FileStream.Position != offset.Value)
					file.FileStream.Position = offset.Value;
			}
			var result = new byte[length];
			var read = await file.FileStream.ReadAsync(result, 0, (int)length);

			// Only the bytes actually read are decoded; a byte order mark selects its encoding,
			// otherwise UTF-8 is used.
			using (var sr = new StreamReader(new MemoryStream(result, 0, read), Encoding.UTF8, true))
				return await sr.ReadToEndAsync();
		}

		public async Task<string> ReadLineAsync(long handle)
		{
			if (!openedFiles.TryGetValue(handle, out var file))
				throw new IOException("File not open.");

			// The line is taken byte by byte up to its end, so the file is left at the start of the next line.
			var line = new MemoryStream();
			int b;
			// For "ab\r\ncd" this stops at '\r' with "ab", the following '\n' is consumed, and the
			// next call returns "cd".
			while ((b = file.FileStream.ReadByte()) != -1 && b != '\n' && b != '\r')
				line.WriteByte((byte)b);
			if (b == '\r')
			{
				var next = file.FileStream.ReadByte();
				// For "ab\rcd" the byte after '\r' is 'c', so the position steps back one to keep
				// it for the next line.
				if (next != '\n' && next != -1)
					file.FileStream.Position--;
			}
			// Null means end of file only when nothing was read; a last line without a terminator
			// is still returned.
			if (b == -1 && line.Length == 0)
				return null;

			line.Position = 0;
			using (var sr = new StreamReader(line, Encoding.UTF8, true))
				return await sr.ReadToEndAsync();
		}

		public async Task<object> WriteBytesAsync(long handle, byte[] bytes, long? offset)
		{
			AssertArg.IsNotNull(bytes, nameof(bytes));

			if (!openedFiles.TryGetValue(handle, out var file))
				throw new IOException("File not open.");

			lock (file.LockObject)
			{
				if (offset.HasValue && file.FileStream.Position != offset.Value)
					file.FileStream.Position = offset.Value;
			}

			// The stream's position advances past the written bytes, so later writes with a null
			// offset append after them.
			await file.FileStream.WriteAsync(bytes, 0, bytes.Length);
			return Null;
		}

		public Task<object> WriteBase64Async(long handle, string base64Text)
		{
			AssertArg.IsNotNull(base64Text, nameof(base64Text));
			var bytes = Convert.FromBase64String(base64Text);
			// A null offset writes at the current position.
			return WriteBytesAsync(handle, bytes, default(long?));
		}

		public Task<object> WriteTextAsync(long handle, string text)
		{
			// Encoded without a byte order mark and written at the current position.
			var bytes = Encoding.UTF8.GetBytes(text);
			return WriteBytesAsync(handle, bytes, default(long?));
		}

		public long GetFileOffset(long handle)
		{
			if (!openedFiles.TryGetValue(handle, out var file))
				throw new IOException("File not open.");

			return file.FileStream.Position;
		}

		public void Seek(long handle, long offset)
		{
			if (!openedFiles.TryGetValue(handle, out var file))
				throw new IOException("File not open.");

			lock (file.LockObject)
				file.FileStream.Seek(offset, SeekOrigin.Begin);
		}

		public long GetFileSizeBytes(long handle)
		{
			if (!openedFiles.TryGetValue(handle, out var file))
				throw new IOException("File not open.");

			return file.FileStream.Length;
		}

		public Task<JSFileInfo> GetFileInfoAsync(string path)
			=> Task.Run(() =>
			{
				// FileInfo supplies the directory and length; the timestamps are read separately
				// through File.
				var info = new FileInfo(path);

				return new JSFileInfo
				{
					ModifiedTime = File.GetLastWriteTime(path),
					ModifiedTimeUtc = File.GetLastWriteTimeUtc(path),
					CreationTime = File.GetCreationTime(path),
					CreationTimeUtc = File.GetCreationTimeUtc(path),
					AccessedTime = File.GetLastAccessTime(path),
					AccessedTimeUtc = File.GetLastAccessTimeUtc(path),
					Directory = info.DirectoryName,
					SizeBytes = info.Length
				};
			});

		public async Task CloseOwnedFiles(object owner)
		{
			// Matching entries are gathered first and closed afterwards, so the loop over
			// openedFiles does not see entries removed by CloseFileAsync.
			var filesToClose = new Dictionary<long, OpenedFile>();

			foreach (var pair in openedFiles)
			{
				if (pair.Value.Owner == owner)
					filesToClose.Add(pair.Key, pair.Value);
			}

			foreach (var pair in filesToClose)
			{
				// A failure on one file is logged and the loop moves on, so the remaining owned
				// files are still closed.
				try { await CloseFileAsync(pair.Key); }
				catch (Exception e) { Log.Warn("Unable to close file '" + pair.Value.Path + "'", e); }
			}
		}

		public Task<object> CreateDirectoryAsync(string path)
			=> Task.Run(() => { Directory.CreateDirectory(path); return Null; });

		public Task<object> DeleteDirectoryAsync(string path, bool recurse)
			=> Task.Run(() => { Directory.Delete(path, recurse); return Null; });

		public Task<IEnumerable<string>> GetFilesAsync(string directoryPath, string searchPattern, bool recursive)
			=> Task.Run(() =>
			{
				IEnumerable<string> files;

				// A blank or whitespace pattern is replaced by "*", matching every file.
				if (String.IsNullOrWhiteSpace(searchPattern))
					files = Directory.GetFiles(directoryPath, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
				else
					files = Directory.GetFiles(directoryPath, searchPattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);

				return files;
			});

		public Task<IEnumerable<string>> GetDirectoriesAsync(string directoryPath, string searchPattern, bool recursive)
			=> Task.Run(() =>
			{
				IEnumerable<string> directories;

				// Same rule as GetFilesAsync: a blank pattern matches every directory.
				if (String.IsNullOrWhiteSpace(searchPattern))
					directories = Directory.GetDirectories(directoryPath, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
				else
					directories = Directory.GetDirectories(directoryPath, searchPattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);

				return directories;
			});

		public Task<string> ReadAllTextAsync(string filePath)
			=> Task.Run(() => File.ReadAllText(filePath));

		public void Touch(string path)
		{
			// A missing file is created empty; an existing file keeps its contents and only gets
			// its last write time set to now.
			if (!File.Exists(path))
			{
				File.WriteAllText(path, String.Empty);
				return;
			}

			File.SetLastWriteTimeUtc(path, DateTime.UtcNow);
		}

		ILog log;
		/// <summary>
		/// Resolved on first use and then cached.
		/// </summary>
		ILog Log => log ?? (log = Dependency.Resolve<ILog>());

		class OpenedFile
		{
			public OpenedFile(FileStream fileStream, string path, FileMode fileMode, object owner)
			{
				FileStream = fileStream;
				Path = path;
				FileMode = fileMode;
				Owner = owner;
			}

			public FileStream FileStream { get; }
			public string Path { get; }
			public FileMode FileMode { get; }
			public object Owner { get; }
			/// <summary>
			/// One lock per open file, so position changes on different handles do not block each
			/// other.
			/// </summary>
			public object LockObject { get; } = new object();
		}

		static long handleCount;
	}
}
