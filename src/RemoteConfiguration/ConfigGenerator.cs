/*
 * Turns a dictionary of named values into a password-encrypted, gzipped settings file, and reads
 * such data back as SerializableSetting objects. Writing builds one XML element per entry under a
 * DocumentRootName root, optionally embeds a signature, serializes the text through
 * IBinarySerializer, compresses it in memory and then encrypts it. Reading reverses these steps:
 * decrypt, decompress, deserialize, check and strip any signature, then parse. The encryptor,
 * serializer and signer come from Dependency.Resolve, so the writer and the reader must resolve
 * matching implementations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Xml.Linq;
using Calcium;
using Calcium.Cryptography;
using Calcium.IO;
using Calcium.SettingsModel;

namespace Lanrabex.RemoteConfiguration
{
	internal class ConfigGenerator
	{
		public string DocumentRootName { get; set; } = "Options";

		internal async Task<IEnumerable<SerializableSetting>> DecompressConfigAsync(Stream compressedInputStream, string password, string publicKey)
		{
			// The decompressed copy is held in memory and disposed once the settings have been
			// read from it.
			using (var decompressedStream = await GetDecompressedStreamAsync(compressedInputStream, password))
			{
				return await DeserializeSettingsAsync(decompressedStream, publicKey);
			}
		}

		private async Task GenerateBinaryConfigAsync(IDictionary<string, object> keyValues, Stream compressedOutputStream, string password, string privateKey)
		{
			var xml = GenerateXmlConfig(keyValues).ToString();

			// A signature is embedded only when a private key is given. The reader checks
			// signatures only when it is given a public key.
			if (privateKey != null)
				xml = await new SignatureEmbedment().EmbedSignatureAsync(Dependency.Resolve<ISigner>(), xml, privateKey);

			byte[] xmlBytes = Dependency.Resolve<IBinarySerializer>().Serialize(xml);
			var encryptor = Dependency.Resolve<IEncryptor>();

			using (var zippedStream = new MemoryStream())
			{
				using (var inputStream = new MemoryStream(xmlBytes))
				using (var writer = new GZipStream(zippedStream, CompressionLevel.Optimal, leaveOpen: true))
				{
					await inputStream.CopyToAsync(writer);
				}

				// Rewinds so the encryptor reads the compressed data from the start.
				zippedStream.Position = 0;
				await encryptor.EncryptAsync(zippedStream, password, compressedOutputStream);
			}
		}

		/// <summary>
		/// Caller is responsible for calling Close and Dispose on the returned stream
		/// </summary>
		private async Task<MemoryStream> GetDecompressedStreamAsync(Stream compressedInputStream, string password)
		{
			var encryptor = Dependency.Resolve<IEncryptor>();
			var resultStream = new MemoryStream();

			using (var decryptedStream = new MemoryStream())
			{
				await encryptor.DecryptAsync(compressedInputStream, password, decryptedStream);

				decryptedStream.Position = 0;

				// leaveOpen is false, so disposing the gzip stream also disposes decryptedStream.
				using (var zippedStream = new GZipStream(decryptedStream, CompressionMode.Decompress, leaveOpen: false))
				{
					await zippedStream.CopyToAsync(resultStream);
					zippedStream.Close();
					// The caller's input stream is also closed here and cannot be read again after
					// this method returns.
					compressedInputStream.Close();
					decryptedStream.Close();
				}
			}

			// Rewinds so the caller reads the decompressed data from the start.
			resultStream.Position = 0;

			return resultStream;
		}

		private async Task<IEnumerable<SerializableSetting>> DeserializeSettingsAsync(Stream uncompressedInputStream, string publicKey)
		{
			var root = await DeserializeElementAsync(uncompressedInputStream, publicKey);

			return SerializableSetting.GetChildrenFromElement(root);
		}

		private async Task<XElement> DeserializeElementAsync(Stream uncompressedInputStream, string publicKey)
		{
			string xml = Dependency.Resolve<IBinarySerializer>().Deserialize<string>(uncompressedInputStream);

			if (publicKey != null)
			{
				var result = await new SignatureEmbedment().VerifySignatureAsync(Dependency.Resolve<ISigner>(), xml, publicKey);

				// ConfigApplicator catches this exception and reports it as the
				// CryptographicException result, so a bad signature is handled the same way as a
				// wrong password.
				if (!result.SignatureVerified)
					throw new CryptographicException("Signature was not verified.");

				// The signature is removed before parsing so that only the settings XML reaches
				// XElement.Parse.
				xml = result.TextWithoutSignature;
			}

			return XElement.Parse(xml);
		}

		private XElement GenerateXmlConfig(IDictionary<string, object> keyValues)
		{
			var optionsXml = new List<XElement>();

			foreach (var keyValue in keyValues)
			{
				var element = CreateXElementForObject(keyValue.Key, keyValue.Value);
				optionsXml.Add(element);
			}

			var root = new XElement(DocumentRootName, optionsXml);

			return root;
		}

		private XElement CreateXElementForObject(string optionName, object settingValue)
		{
			var s = new SerializableSetting(optionName, settingValue);
			return s.ToXElement();
		}

		/// <summary>
		/// File.Create truncates any existing file at outputFilePath.
		/// </summary>
		internal async Task GenerateBinaryConfigAsync(IDictionary<string, object> keyValues, string outputFilePath, string password, string privateKey)
		{
			using (var outputStream = File.Create(outputFilePath))
			{
				await GenerateBinaryConfigAsync(keyValues, outputStream, password, privateKey);
			}
		}


		/// <exception cref="CryptographicException" />
		/// <exception cref="IOException"/>
		internal async Task<IEnumerable<SerializableSetting>> GetSettingsFromFile(string filePath, string password, string publicKey)
		{
			var root = await DeserializeElementAsync(filePath, password, publicKey);

			return SerializableSetting.GetChildrenFromElement(root);
		}

		/// <summary>
		/// The file is opened read-only and allows other readers while it is decrypted.
		/// </summary>
		private async Task<MemoryStream> DecompressFileAsync(string inputFile, string password)
		{
			using (var inputStream = File.Open(inputFile, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return await GetDecompressedStreamAsync(inputStream, password);
			}
		}

		private async Task<XElement> DeserializeElementAsync(string filePath, string password, string publicKey)
		{
			using (var inputStream = await DecompressFileAsync(filePath, password))
			{
				return await DeserializeElementAsync(inputStream, publicKey);
			}
		}
	}
}
