/*
 * Gzips a string's UTF-8 bytes and turns such bytes back into the string; DecompressString expects
 * complete gzip data.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Lanrabex.Data
{
	/// <summary>
	/// Gzip of a string's UTF-8 bytes, e.g. for the configuration protocol URL.
	/// </summary>
	public static class StringCompressor
	{
		public static byte[] CompressString(string text)
		{
			using (var output = new MemoryStream())
			{
				using (var zip = new GZipStream(output, CompressionLevel.Optimal))
				{
					byte[] bytes = Encoding.UTF8.GetBytes(text);
					zip.Write(bytes, 0, bytes.Length);
				}

				// This runs after the GZipStream is disposed, because disposal writes the final
				// gzip data; ToArray still works on the closed MemoryStream.
				return output.ToArray();
			}
		}

		public static string DecompressString(byte[] compressed)
		{
			using (var zip = new GZipStream(new MemoryStream(compressed), CompressionMode.Decompress))
			using (var reader = new StreamReader(zip, Encoding.UTF8))
				return reader.ReadToEnd();
		}
	}
}
