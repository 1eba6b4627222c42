// Stands in for Calcium's cryptography: password-based stream encryption, RSA signing of text,
// and embedding a signature in the text it signs.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Calcium.InversionOfControl;

namespace Calcium.Cryptography
{
	/// <summary>Encrypts a stream with a password; the output starts with the salt and IV.</summary>
	[DefaultType(typeof(Implementation.AesEncryptor), Singleton = true)]
	public interface IEncryptor
	{
		/// <summary>
		/// Encryption writes a random 16-byte salt and the IV ahead of the AES ciphertext, with the
		/// key derived by PBKDF2-SHA256 from the password and salt, and decryption reads them back
		/// in that order. Signing uses RSA keys given as XML. SignatureEmbedment appends the Base64
		/// signature as a trailing XML comment, which verification finds by the last prefix and
		/// strips.
		/// </summary>
		Task EncryptAsync(Stream input, string password, Stream output);
		Task DecryptAsync(Stream input, string password, Stream output);
	}

	/// <summary>Signs text with a private key and checks a signature with the public key (RSA keys as XML).</summary>
	public interface ISigner
	{
		Task<string> SignAsync(string text, string privateKey);
		Task<bool> VerifyAsync(string text, string signature, string publicKey);
	}

	public class SignatureVerificationResult
	{
		public bool SignatureVerified { get; set; }
		public string TextWithoutSignature { get; set; }
	}

	/// <summary>Appends the signature to the text as a trailing XML comment, and checks and strips it.</summary>
	public class SignatureEmbedment
	{
		const string prefix = "<!--Signature:", suffix = "-->";

		public async Task<string> EmbedSignatureAsync(ISigner signer, string text, string privateKey)
			=> text + prefix + await signer.SignAsync(text, privateKey) + suffix;

		public async Task<SignatureVerificationResult> VerifySignatureAsync(ISigner signer, string text, string publicKey)
		{
			int start = text.LastIndexOf(prefix, StringComparison.Ordinal);
			if (start < 0 || !text.EndsWith(suffix, StringComparison.Ordinal))
			{
				return new SignatureVerificationResult { TextWithoutSignature = text };
			}
			var body = text.Substring(0, start);
			var signature = text.Substring(start + prefix.Length, text.Length - start - prefix.Length - suffix.Length);
			return new SignatureVerificationResult
			{
				SignatureVerified = await signer.VerifyAsync(body, signature, publicKey),
				TextWithoutSignature = body
			};
		}
	}
}

namespace Calcium.Cryptography.Implementation
{
	public class AesEncryptor : IEncryptor
	{
		const int saltLength = 16, iterations = 10000;

		static Aes Create(string password, byte[] salt)
		{
			var aes = Aes.Create();
			aes.Key = Rfc2898DeriveBytes.Pbkdf2(password ?? string.Empty, salt, iterations, HashAlgorithmName.SHA256, 32);
			return aes;
		}

		public async Task EncryptAsync(Stream input, string password, Stream output)
		{
			var salt = RandomNumberGenerator.GetBytes(saltLength);
			using var aes = Create(password, salt);
			aes.GenerateIV();
			await output.WriteAsync(salt);
			await output.WriteAsync(aes.IV);
			using var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write, leaveOpen: true);
			await input.CopyToAsync(crypto);
			await crypto.FlushFinalBlockAsync();
		}

		public async Task DecryptAsync(Stream input, string password, Stream output)
		{
			var salt = new byte[saltLength];
			var iv = new byte[16];
			await input.ReadExactlyAsync(salt);
			await input.ReadExactlyAsync(iv);
			using var aes = Create(password, salt);
			aes.IV = iv;
			using var crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read, leaveOpen: true);
			await crypto.CopyToAsync(output);
		}
	}

	public class RsaSigner : ISigner
	{
		public Task<string> SignAsync(string text, string privateKey)
		{
			using var rsa = RSA.Create();
			rsa.FromXmlString(privateKey);
			var signature = rsa.SignData(Encoding.UTF8.GetBytes(text), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			return Task.FromResult(Convert.ToBase64String(signature));
		}

		public Task<bool> VerifyAsync(string text, string signature, string publicKey)
		{
			using var rsa = RSA.Create();
			rsa.FromXmlString(publicKey);
			try
			{
				return Task.FromResult(rsa.VerifyData(Encoding.UTF8.GetBytes(text), Convert.FromBase64String(signature),
					HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
			}
			catch (FormatException)
			{
				return Task.FromResult(false);
			}
		}
	}
}
