using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Lanrabex.Storage;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Works out what a download is (name, type, size) and where it goes.
	/// </summary>
	class DownloadUtility
	{
		static readonly KnownFileExtensions knownFileExtensions = new KnownFileExtensions();

		/// <summary>
		/// True when the URI names a file rather than a page, e.g. "http://host/a.pdf".
		/// </summary>
		public bool ShouldDownload(Uri uri, string cookieCrumbs, out RemoteFile remoteFile)
		{
			remoteFile = null;
			if (uri == null || !uri.IsAbsoluteUri || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
				return false;
			string extension = Path.GetExtension(uri.AbsolutePath).ToLowerInvariant();
			if (knownFileExtensions.PageExtensions.Contains(extension))
				return false;
			remoteFile = new RemoteFile(uri, Path.GetFileName(uri.AbsolutePath), extension, extension);
			return true;
		}

		/// <summary>
		/// Asks the server for the file's size (a HEAD request); a failed request leaves it unknown.
		/// </summary>
		public void RetrieveRemoteFileInfo(RemoteFile remoteFile)
		{
			try
			{
				using (var client = new HttpClient())
				using (var response = client.Send(new HttpRequestMessage(HttpMethod.Head, remoteFile.Uri)))
					if (response.IsSuccessStatusCode && response.Content.Headers.ContentLength.HasValue)
						remoteFile.SizeInBytes = response.Content.Headers.ContentLength.Value;
			}
			catch (Exception ex) when (ex is HttpRequestException || ex is InvalidOperationException || ex is TaskCanceledException)
			{
			}
		}

		/// <summary>
		/// The file a download request describes: the name comes from the Content-Disposition
		/// filename, else from the URL's path.
		/// </summary>
		public RemoteFile ConstructRemoteFile(string url, string userAgent, string contentDisposition, long contentLength, string mimeType)
		{
			if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
				throw new ArgumentException("Not an absolute URL: " + url, nameof(url));
			string fileName = contentDisposition?.Split(';').Select(x => x.Trim())
				.Where(x => x.StartsWith("filename=", StringComparison.OrdinalIgnoreCase))
				.Select(x => x.Substring("filename=".Length).Trim('"', '\'', ' ')).FirstOrDefault();
			if (string.IsNullOrWhiteSpace(fileName))
				fileName = Path.GetFileName(uri.AbsolutePath);
			if (string.IsNullOrWhiteSpace(fileName))
				fileName = uri.Host;
			string extension = Path.GetExtension(fileName).ToLowerInvariant();
			return new RemoteFile(uri, fileName, mimeType ?? extension, extension) { SizeInBytes = contentLength };
		}

		public string GenerateUniqueFileNameForTransferDirectory(string fileExtension) => Guid.NewGuid().ToString("N") + fileExtension;

		/// <summary>
		/// The file name, or for a name already in the folder, e.g. "a.pdf", the first free "a (2).pdf".
		/// </summary>
		public Task<string> GetUniqueFileNameForDownloadedFile(string fileName, string directoryPath)
		{
			string name = fileName;
			for (int i = 2; File.Exists(Path.Combine(directoryPath, name)); i++)
				name = Path.GetFileNameWithoutExtension(fileName) + " (" + i + ")" + Path.GetExtension(fileName);
			return Task.FromResult(name);
		}

		/// <summary>
		/// The folder of that name in the app's data folder, created if missing.
		/// </summary>
		public static Task<StorageFolder> EnsureDirectoryExists(string directoryName)
		{
			string path = Path.Combine(global::Windows.Storage.ApplicationData.Current.LocalFolderPath, directoryName);
			Directory.CreateDirectory(path);
			return Task.FromResult(new StorageFolder(path));
		}

		public static Task<StorageFolder> EnsureTransferPathExists(string transfersDirectoryName) => EnsureDirectoryExists(transfersDirectoryName);

		/// <summary>
		/// The localizable tag of an enum value, e.g. "${l:Enum_BackgroundTransferStatus_Running}".
		/// </summary>
		public static string ConvertEnumToLocalizableTag<T>(T value) => "${l:Enum_" + typeof(T).Name + "_" + value + "}";
	}
}
