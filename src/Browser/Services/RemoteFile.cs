using System;
using System.ComponentModel;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// A file offered for download: where it is, its name, type and size. DisplayName is the file
	/// name until a custom one is set.
	/// </summary>
	public class RemoteFile : INotifyPropertyChanged
	{
		string displayName;
		long sizeInBytes;

		public RemoteFile(Uri uri, string fileName, string fileType, string fileExtension)
		{
			Uri = uri;
			FileName = fileName;
			FileType = fileType;
			FileExtension = fileExtension;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public Uri Uri { get; }

		public string FileName { get; }

		public string FileType { get; }

		public string FileExtension { get; }

		public long SizeInBytes
		{
			get => sizeInBytes;
			set { sizeInBytes = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SizeInBytes))); }
		}

		public bool HasCustomDisplayName => displayName != null;

		public string DisplayName
		{
			get => displayName ?? FileName;
			set { displayName = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DisplayName))); }
		}
	}
}
