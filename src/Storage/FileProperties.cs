/*
 * Size and last write time of a file, read once from a FileInfo.
 */
using System;
using System.IO;
using Calcium;

namespace Lanrabex.Storage
{
	public class FileProperties
	{
		public FileProperties(FileInfo info)
		{
			AssertArg.IsNotNull(info, nameof(info));
			Size = info.Length;
			// Marked as UTC, so the conversion to DateTimeOffset gives an offset of zero.
			DateModified = DateTime.SpecifyKind(info.LastWriteTimeUtc, DateTimeKind.Utc);
		}

		public long Size { get; private set; }

		public DateTimeOffset DateModified { get; private set; }
	}
}
