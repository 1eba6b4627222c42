using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;
using Calcium.Services;

namespace Lanrabex.RemoteConfiguration
{
	/// <summary>
	/// Downloads a remote settings file, decrypts, decompresses and optionally verifies it, then
	/// writes each setting into the settings service.
	/// </summary>
	internal class ConfigApplicator
	{
		/// <summary>
		/// Only Success comes with settings. FileIsNewer is returned when the server's
		/// Last-Modified is at or before ifModifiedAfter.
		/// </summary>
		internal enum ApplySettingsResult
		{
			Unknown = 0,
			Success,
			FileNotFound,
			FileIsNewer,
			/// <summary>
			/// Covers both a failed decryption and a signature that did not verify, since both
			/// surface as CryptographicException.
			/// </summary>
			CryptographicException
		}

		ILog log_UseProperty;
		private ILog Log
		{
			// Resolved on first use, so an ILog is needed only when something is logged.
			get { return log_UseProperty ?? (log_UseProperty = Dependency.Resolve<ILog>()); }
		}

		/// <exception cref="OperationCanceledException">The download timed out.</exception>
		/// <exception cref="HttpRequestException">httpResponseMessage.IsSuccessStatus was false.</exception>
		/// <exception cref="HttpRequestException">The request message was already sent by the HttpClient instance.</exception>
		/// <exception cref="InvalidOperationException">Request URI is null.</exception>
		/// <exception cref="InvalidOperationException"><paramref name="uri"/> has a non-supported scheme </exception>
		/// <exception cref="IOException">The stream could not be read.</exception>
		/// <exception cref="ObjectDisposedException">The stream was disposed.</exception>
		internal async Task<ApplySettingsResult> ApplySettingsIfNewerAsync(Uri uri, string decryptionPassword, string publicKey, DateTimeOffset? ifModifiedAfter = null)
		{
			// publicKey is not checked. Passing null skips signature verification.
			AssertArg.IsNotNull(uri, "uri");
			AssertArg.IsNotNull(decryptionPassword, "decryptionPassword");

			// For results other than Success, Item2 is null.
			var settingsFromFile = await RetrieveSettingsAsync(uri, decryptionPassword, publicKey, ifModifiedAfter);
			var result = settingsFromFile.Item1;

			if (result != ApplySettingsResult.Success)
				return result;

			var settings = settingsFromFile.Item2;

			// Merging happens only after the whole file decoded, so a bad password or signature
			// changes no settings.
			await MergeSettingsAsync(settings);
			return ApplySettingsResult.Success;
		}

		/// <exception cref="OperationCanceledException">The download timed out.</exception>
		/// <exception cref="HttpRequestException">httpResponseMessage.IsSuccessStatus was false.</exception>
		/// <exception cref="HttpRequestException">The request message was already sent by the HttpClient instance.</exception>
		/// <exception cref="InvalidOperationException">Request URI is null.</exception>
		/// <exception cref="InvalidOperationException"><paramref name="uri"/> has a non-supported scheme </exception>
		/// <exception cref="IOException">The stream could not be read.</exception>
		/// <exception cref="ObjectDisposedException">The stream was disposed.</exception>
		private async Task<Tuple<ApplySettingsResult, IEnumerable<Calcium.SettingsModel.SerializableSetting>>> RetrieveSettingsAsync(Uri uri, string decryptionPassword,
			string publicKey, DateTimeOffset? ifModifiedAfter = null)
		{
			var result = await GetSettingsBytesIfNewerAsync(uri, ifModifiedAfter);

			if (result.Item1 != ApplySettingsResult.Success)
				return new Tuple<ApplySettingsResult, IEnumerable<Calcium.SettingsModel.SerializableSetting>>(result.Item1, null);

			var bytes = result.Item2;
			// The configuration is decoded from the downloaded bytes in memory, with no temporary
			// file.
			var configGenerator = new ConfigGenerator();

			using (var ms = new MemoryStream(bytes))
			{
				try
				{
					var settings = await configGenerator.DecompressConfigAsync(ms, decryptionPassword, publicKey);
					return new Tuple<ApplySettingsResult, IEnumerable<Calcium.SettingsModel.SerializableSetting>>(ApplySettingsResult.Success, settings);
				}
				catch (CryptographicException ex)
				{
					Log.Warn("Unable to decrypt remote settings. Please check the password.", exception: ex);
					return new Tuple<ApplySettingsResult, IEnumerable<Calcium.SettingsModel.SerializableSetting>>(ApplySettingsResult.CryptographicException, null);
				}
			}
		}

		private HttpClient HttpClient
		{
			// From http://msdn.microsoft.com/en-us/library/system.net.http.httpclient.aspx
			// HttpClient is intended to be instantiated once and re-used throughout the life of an application. Instantiating an HttpClient
			// class for every request will exhaust the number of sockets available under heavy loads. This will result in SocketException
			// errors.
			// I'm using a single instance to avoid issues with socket exhaustion. From what I've read, this isn't ideal because it doesn't
			// fully indicate what's going on in the app and may not honor DNS changes, but it seems to be the most viable solution.
			// An alternate approach is to create a persistent HttpClient but dispose of it after X requests.
			// 256000 B = 256 KB
			get { return httpClient_UseProperty ?? (httpClient_UseProperty = new HttpClient { MaxResponseContentBufferSize = 256000 }); }
		}

		/// <summary>
		/// Created on first use and kept for the life of this ConfigApplicator instance.
		/// </summary>
		HttpClient httpClient_UseProperty;

		/// <exception cref="OperationCanceledException">The download timed out.</exception>
		/// <exception cref="HttpRequestException">httpResponseMessage.IsSuccessStatus was false.</exception>
		/// <exception cref="HttpRequestException">The request message was already sent by the HttpClient instance.</exception>
		/// <exception cref="InvalidOperationException">Request URI is null.</exception>
		/// <exception cref="InvalidOperationException"><paramref name="uri"/> has a non-supported scheme </exception>
		/// <exception cref="IOException">The stream could not be read.</exception>
		/// <exception cref="ObjectDisposedException">The stream was disposed.</exception>
		private async Task<Tuple<ApplySettingsResult, byte[]>> GetSettingsBytesIfNewerAsync(Uri uri, DateTimeOffset? ifModifiedAfter = null)
		{
			// This header is sent with every request made through the shared client.
			HttpClient.DefaultRequestHeaders.Add("user-agent", "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.2; WOW64; Trident/6.0)");

			HttpResponseMessage response = await HttpClient.GetAsync(uri);

			// A 404 is checked before EnsureSuccessStatusCode, so it becomes FileNotFound instead
			// of an exception.
			if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
				return new Tuple<ApplySettingsResult, byte[]>(ApplySettingsResult.FileNotFound, null);

			if (ifModifiedAfter != null)
			{
				// Without a Last-Modified header the file is always downloaded and applied.
				if (response.Content.Headers.LastModified != null)
				{
					DateTimeOffset lastModified = response.Content.Headers.LastModified.Value;
					// Equal timestamps count as not updated. For example, both at 10:00 returns
					// FileIsNewer.
					if (lastModified <= ifModifiedAfter.Value)
					{
						Log.Debug("Remote settings file has not been updated.");
						return new Tuple<ApplySettingsResult, byte[]>(ApplySettingsResult.FileIsNewer, null);
					}
				}
			}

			// Other error statuses throw HttpRequestException here. An error response with an old
			// Last-Modified has already returned above.
			response.EnsureSuccessStatusCode();

			var bytes = await response.Content.ReadAsByteArrayAsync();
			return new Tuple<ApplySettingsResult, byte[]>(ApplySettingsResult.Success, bytes);
		}

		private Task MergeSettingsAsync(IEnumerable<Calcium.SettingsModel.SerializableSetting> settings)
		{
			var settingsService = Dependency.Resolve<ISettingsService>();
			foreach (var s in settings)
			{
				// A null StorageLocation lets the settings service choose its default location.
				if (s.StorageLocation != null)
					settingsService.SetSetting(s.Name, s.SettingValue, s.StorageLocation.Value);
				else // use default value
					settingsService.SetSetting(s.Name, s.SettingValue);
			}
			// All writes are synchronous. The returned task is already complete.
			return Task.CompletedTask;
		}
	}
}
