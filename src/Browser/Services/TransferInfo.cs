/*
 * Holds the state of one file transfer, such as names, sizes, progress, status and flags. It
 * raises property-change notifications so bound views update, including for derived values such as
 * PercentComplete, DisplayName and ExportableToMediaLibrary. It converts to and from two formats:
 * a JSON string built by hand and read back by CreateFromJson, and an XML element used through
 * IXmlConvertible. Both formats store DateModified as text in timeFormat. When JSON written
 * without Path, Url, DisplayName, VisibleToUser or Paused is read, those values keep their
 * defaults.
 */
using Calcium;
using Calcium.Logging;
using Calcium.IO;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Xml.Linq;
using System.Linq;
using Calcium.ComponentModel;
using Newtonsoft.Json.Linq;

namespace Lanrabex.Browser.Services
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class TransferInfo : ObservableBase, IXmlConvertible
	{
		/// <summary>
		/// Shared by every instance; ExportableToMediaLibrary uses only its PlayableExtensions set.
		/// </summary>
		static readonly KnownFileExtensions knownFileExtensions = new KnownFileExtensions();
		/// <summary>
		/// Written as ClassVersion in XML. The JSON FormatVersion comes from formatVersion, which
		/// starts at this value but takes whatever value a JSON read supplies.
		/// </summary>
		private const int classVersion = 1;
		/// <summary>
		/// Whole seconds and no offset. Writing and then reading DateModified drops fractional
		/// seconds, and the parsed value takes the local offset.
		/// </summary>
		const string timeFormat = "yyyy-MM-ddTHH:mm:ss";
		int formatVersion = classVersion;
		private string fileName;
		private string displayName;
		private long fileSizeInBytes;
		private long bytesReceived;
		private bool downloadComplete;
		private string transferStatus;
		private string path;
		private bool paused;
		private bool resumable;
		private long bytesPerSecond;
		/// <summary>
		/// Defaults to true, so new instances and JSON without this key show the transfer.
		/// </summary>
		private bool visibleToUser=true;

		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				// DisplayName falls back to FileName, so it is notified too.
				if (Set(ref fileName, value) == AssignmentResult.Changed)
				{
					OnPropertyChanged(nameof(DisplayName));
				}
			}
		}

		public string DisplayName
		{
			get
			{
				// A null or whitespace-only display name falls back to FileName. The setter raises
				// no change notification.
				if (string.IsNullOrWhiteSpace(this.displayName))
				{
					return this.FileName;
				}
				return displayName;
			}
			set
			{
				this.displayName = value;
			}
		}

		public string TransferFileName { get; set; }

		public string DirectoryUnderTransfers { get; set; }

		public DateTimeOffset DateModified { get; set; }

		public string FileExtension { get; set; }

		public string FileType { get; set; }

		public string Url { get; set; }

		public double PercentComplete
		{
			get
			{
				// A size of zero or less reads as 0% and avoids dividing by zero. For example, 512
				// bytes received of 2048 gives 100.0 / 2048 * 512 = 25.
				if (fileSizeInBytes < 1)
				{
					return 0;
				}
				return 100.0 / fileSizeInBytes * bytesReceived;
			}
		}

		public long FileSizeInBytes
		{
			get
			{
				return this.fileSizeInBytes;
			}
			set
			{
				// PercentComplete is derived from this size, so it is notified too.
				if (Set(ref fileSizeInBytes, value) == AssignmentResult.Changed)
				{
					OnPropertyChanged(nameof(PercentComplete));
				}
			}
		}

		public long BytesReceived
		{
			get
			{
				return this.bytesReceived;
			}
			set
			{
				// PercentComplete is derived from this count, so it is notified too.
				if (Set(ref bytesReceived, value) == AssignmentResult.Changed)
				{
					OnPropertyChanged(nameof(PercentComplete));
				}
			}
		}

		public bool DownloadComplete
		{
			get
			{
				return this.downloadComplete;
			}
			set
			{
				// ExportableToMediaLibrary depends on this flag, so it is notified too.
				if (Set(ref downloadComplete, value) == AssignmentResult.Changed)
				{
					OnPropertyChanged(nameof(ExportableToMediaLibrary));
				}
			}
		}

		public int FormatVersion
		{
			get
			{
				return formatVersion;
			}
			set
			{
				formatVersion = value;
			}
		}

		public string TransferStatus
		{
			get
			{
				return this.transferStatus;
			}
			set
			{
				this.Set(ref transferStatus, value); ;
			}

		}

		public DateTime LastRateUpdateTime{ get; set; }

		public UInt64 LastRateBytesReceived{ get; set; }

		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				Set(ref path, value);
			}
		}

		public string Id { get; set; }

		public bool Paused
		{
			get
			{
				return paused;
			}
			set
			{
				Set(ref paused, value);
			}
		}

		public bool Resumable
		{
			get
			{
				return resumable;
			}
			set
			{
				Set(ref resumable, value);
			}
		}

		/// <summary>
		/// Booleans are lowercased to JSON literals. DownloadComplete is written as a quoted
		/// string, and CreateFromJson's Value&lt;Boolean&gt; converts it back. The displayName
		/// field is written rather than the property, so the FileName fallback is not saved.
		/// </summary>
		public string ToJson()
		{
			// Same timeFormat that ConvertToDateTimeOffset parses on reading.
			string dateModified = ConvertToString(DateModified);
			// String values are JSON-escaped before they are inserted. The keys must match the
			// names CreateFromJson reads, and FileSizeInKB is written but never read back. For
			// example, 1536 bytes gives Math.Round(1.5) = 2 KB.
			string text = String.Format(
			@"{{ ""FormatVersion"": {0}, 
	""FileName"": ""{1}"",
	""DirectoryUnderTransfers"": ""{2}"",
	""DateModified"": ""{3}"",
	""TransferFileName"" : ""{4}"",
	""FileExtension"" : ""{5}"",
	""FileType"" : ""{6}"",
	""FileSizeInBytes"" : {7},
	""BytesReceived"" : {8},
	""DownloadComplete"" : ""{9}"",
	""Id"" : ""{10}"",
	""FileSizeInKB"" : ""{11}"",
	""Path"" : ""{12}"",
	""Url"" : ""{13}"",
	""DisplayName"" : ""{14}"",
	""VisibleToUser"" : {15},
	""Paused"" : {16}
}}",
				formatVersion,
				EscapeJson(FileName),
				EscapeJson(DirectoryUnderTransfers),
				dateModified,
				EscapeJson(TransferFileName),
				EscapeJson(FileExtension),
				EscapeJson(FileType),
				FileSizeInBytes,
				BytesReceived,
				DownloadComplete.ToString().ToLowerInvariant(),
				EscapeJson(Id),
				(int)Math.Round(FileSizeInBytes / 1024.0),
				EscapeJson(Path),
				EscapeJson(Url),
				EscapeJson(this.displayName),
				this.visibleToUser.ToString().ToLowerInvariant(),
				this.Paused.ToString().ToLowerInvariant());

			return text;
		}

		/// <summary>
		/// Uses the library's JSON string quoting and strips the surrounding quotes, so quotes,
		/// backslashes and control characters come out escaped; for example, a"b becomes a\"b. Null
		/// becomes an empty string, so a null property reads back as empty.
		/// </summary>
		static string EscapeJson(string value)
		{
			if (value == null)
			{
				return string.Empty;
			}
			string quoted = Newtonsoft.Json.JsonConvert.ToString(value);
			return quoted.Substring(1, quoted.Length - 2);
		}

		/// <summary>
		/// The first eleven keys are required: a missing key gives a null token, and reading its
		/// value throws. Path, Url and DisplayName are optional. Only VisibleToUser and Paused have
		/// read errors caught and logged, which leaves their defaults. Path and DisplayName are set
		/// through their fields, so they raise no notifications.
		/// </summary>
		public static TransferInfo CreateFromJson(string json)
		{
			Newtonsoft.Json.Linq.JObject rootJObject;
			try
			{
				// DateParseHandling.None keeps DateModified as raw text, so ParseExact sees the
				// stored format rather than a date the reader has already converted.
				rootJObject = ParseJson(json, Newtonsoft.Json.DateParseHandling.None);
			}
			catch (Exception ex)
			{
				// The message includes the whole input text.
				throw new Exception("Problem converting to JSon " + json, ex);
			}

			var root = rootJObject;

			var dateModified = root["DateModified"].Value<string>();

			var transferInfo = new TransferInfo
			{
				formatVersion = root[nameof(FormatVersion)].Value<Int32>(),
				FileName = root[nameof(FileName)].Value<string>(),
				DirectoryUnderTransfers = root[nameof(DirectoryUnderTransfers)].Value<string>(),
				DateModified = ConvertToDateTimeOffset(dateModified),
				TransferFileName = root[nameof(TransferFileName)].Value<string>(),
				FileExtension = root[nameof(FileExtension)].Value<string>(),
				FileType = root[nameof(FileType)].Value<string>(),
				FileSizeInBytes = root[nameof(FileSizeInBytes)].Value<Int64>(),
				BytesReceived = root[nameof(BytesReceived)].Value<Int64>(),
				DownloadComplete = root[nameof(DownloadComplete)].Value<Boolean>(),
				Id = root[nameof(Id)].Value<string>()
			};

			var path = root[nameof(Path)];
			if (path != null)
			{
				transferInfo.path = path.Value<string>();
			}

			var url = root[nameof(Url)];
			if (url != null)
			{
				transferInfo.Url = url.Value<string>();
			}

			var displayName = root[nameof(DisplayName)];
			if (displayName != null)
			{
				transferInfo.displayName = displayName.Value<string>();
			}

			try
			{
				var visibleToUser = root[nameof(VisibleToUser)];
				if (visibleToUser != null)
				{
					transferInfo.visibleToUser = visibleToUser.Value<bool>();
				}
			}
			catch (Exception ex)
			{
				Dependency.Resolve<ILog>().Debug("Unable to parse VisibleToUser", ex);
			}

			try
			{
				var paused = root[nameof(Paused)];
				if (paused != null)
				{
					transferInfo.Paused = paused.Value<bool>();
				}
			}
			catch (Exception ex)
			{
				Dependency.Resolve<ILog>().Debug("Unable to parse 'Paused' value.", ex);
			}

			return transferInfo;
		}

		private static Newtonsoft.Json.Linq.JObject ParseJson(string json, Newtonsoft.Json.DateParseHandling dateParseHandling)
		{
			var reader = new Newtonsoft.Json.JsonTextReader(new System.IO.StringReader(json));
			reader.DateParseHandling = dateParseHandling;
			var jObj = Newtonsoft.Json.Linq.JObject.Load(reader);

			if (reader.Read() && reader.TokenType != Newtonsoft.Json.JsonToken.Comment)
			{
				// Useful for debugging, due to inability to view the results/problem in Visual Studio.
				Newtonsoft.Json.Linq.JObject.Parse(json);
			}

			return jObj;
		}

		static DateTime ConvertToDateTime(string time)
		{
			return DateTime.ParseExact(time, "yyyy-MM-dd HH:mm tt", null);
		}

		static DateTimeOffset ConvertToDateTimeOffset(string time)
		{
			return DateTimeOffset.ParseExact(time, timeFormat, null);
		}

		static string ConvertToString(DateTime time)
		{
			return time.ToString("yyyy-MM-dd HH:mm tt");
		}

		static string ConvertToString(DateTimeOffset time)
		{
			return time.ToString(timeFormat);
		}

		public bool ExportableToMediaLibrary
		{
			get
			{
				// An incomplete transfer is never exportable, whatever its extension.
				return this.downloadComplete
						&& knownFileExtensions.PlayableExtensions.Contains(FileExtension);
			}
		}

		public bool ConvertableToAudio
		{
			get
			{
				return true;
			}
		}

		public long BytesPerSecond
		{
			get
			{
				return bytesPerSecond;
			}
			set
			{
				Set(ref bytesPerSecond, value);
			}
		}

		public bool VisibleToUser
		{
			get
			{
				return visibleToUser;
			}
			set
			{
				Set(ref visibleToUser, value);
			}
		}

		/// <summary>
		/// Element names for the XML form; apart from ClassVersion, they equal the JSON keys.
		/// </summary>
		class XmlNames
		{
			internal const string RootName = "Transfer";
			internal const string ClassVersion = "ClassVersion";
			internal const string FileName = "FileName";
			internal const string DirectoryUnderTransfers = "DirectoryUnderTransfers";
			internal const string DateModified = "DateModified";
			internal const string TransferFileName = "TransferFileName";
			internal const string FileExtension = "FileExtension";
			internal const string FileType = "FileType";
			internal const string FileSizeInBytes = "FileSizeInBytes";
			internal const string BytesReceived = "BytesReceived";
			internal const string DownloadComplete = "DownloadComplete";
			internal const string Id = "Id";
			internal const string Path = "Path";
			internal const string Url = "Url";
			internal const string DisplayName = "DisplayName";
			internal const string VisibleToUser = "VisibleToUser";
			internal const string Paused = "Paused";
		}

		/// <summary>
		/// Loads from XML at construction; property setters run, so change notifications fire
		/// during loading.
		/// </summary>
		public TransferInfo(XElement element)
			: base(true)
		{
			AssertArg.IsNotNull(element, nameof(element));
			FromXElementCore(element);
		}

		public TransferInfo()
			: base(true)
		{
		}

		void IXmlConvertible.FromXElement(XElement element)
		{
			AssertArg.IsNotNull(element, nameof(element));
			FromXElementCore(element);
		}

		void FromXElementCore(XElement element)
		{
			// Accepts either a wrapper that holds a Transfer element or the Transfer element
			// itself.
			var node = element.Element(XmlNames.RootName);
			if (node == null)
			{
				node = element;
			}

			// ClassVersion must be present: the int cast throws on a missing element.
			var classVersion = (int)node.Element(nameof(XmlNames.ClassVersion));

			this.FileName = (string)node.Element(XmlNames.FileName);
			this.DirectoryUnderTransfers = (string)node.Element(XmlNames.DirectoryUnderTransfers);

			var dateModified = (string)node.Element(XmlNames.DateModified);
			// A missing or blank DateModified leaves the current value.
			if (!string.IsNullOrWhiteSpace(dateModified))
				this.DateModified = ConvertToDateTimeOffset(dateModified);

			this.TransferFileName = (string)node.Element(XmlNames.TransferFileName);
			this.FileExtension = (string)node.Element(XmlNames.FileExtension);
			this.FileType = (string)node.Element(XmlNames.FileType);
			// The long and bool casts throw on a missing element, so these fields are required.
			// Missing string elements become null instead.
			this.FileSizeInBytes = (long)node.Element(XmlNames.FileSizeInBytes);
			this.BytesReceived = (long)node.Element(XmlNames.BytesReceived);

			this.DownloadComplete = (bool)node.Element(XmlNames.DownloadComplete);

			this.Id = (string)node.Element(XmlNames.Id);
			this.Path = (string)node.Element(XmlNames.Path);
			this.Url = (string)node.Element(XmlNames.Url);
			// ToXElement writes the DisplayName property, which falls back to FileName. After an
			// XML round trip, the display name holds that file name even when none was set.
			this.DisplayName = (string)node.Element(XmlNames.DisplayName);

			// A missing VisibleToUser or Paused element throws here, while the JSON reader keeps
			// the defaults.
			this.VisibleToUser = (bool)node.Element(XmlNames.VisibleToUser);
			this.Paused = (bool)node.Element(XmlNames.Paused);
		}

		/// <summary>
		/// Longs and booleans use XElement's standard text, for example 1048576 and true, which the
		/// casts in FromXElementCore read back. DateModified uses timeFormat, as in JSON.
		/// </summary>
		XElement IXmlConvertible.ToXElement()
		{
			return new XElement(
				XmlNames.RootName,

				new XElement(
					XmlNames.ClassVersion, classVersion),
				new XElement(
					XmlNames.FileName, this.FileName),
				new XElement(
					XmlNames.DirectoryUnderTransfers, this.DirectoryUnderTransfers),
				new XElement(
					XmlNames.DateModified, ConvertToString(this.DateModified)),
				new XElement(
					XmlNames.TransferFileName, this.TransferFileName),
				new XElement(
					XmlNames.FileExtension, this.FileExtension),
				new XElement(
					XmlNames.FileType, this.FileType),
				new XElement(
					XmlNames.FileSizeInBytes, this.FileSizeInBytes),
				new XElement(
					XmlNames.BytesReceived, this.BytesReceived),
				new XElement(
					XmlNames.DownloadComplete, this.DownloadComplete),
				new XElement(
					XmlNames.Id, this.Id),
				new XElement(
					XmlNames.Path, this.Path),
				new XElement(
					XmlNames.Url, this.Url),
				new XElement(
					XmlNames.DisplayName, this.DisplayName),
				new XElement(
					XmlNames.VisibleToUser, this.VisibleToUser),
				new XElement(
					XmlNames.Paused, this.Paused)
			);
		}
	}
}
