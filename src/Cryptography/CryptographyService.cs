/*
 * Encrypts text with AES-CBC under a key derived from a password and salt, and hashes text, bytes
 * and IHashableSignature objects with SHA-256 or SHA-1. CreateAes runs on every call, so
 * decryption only works with the same password and salt that encryption used, and null for either
 * means the built-in default. PopulateHash stores a hash that VerifyHash later recomputes and
 * compares.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Lanrabex.Cryptography
{
	/// <summary>
	/// AES encryption of text with a key derived from a password and salt (the output is Base64,
	/// with the IV first), and SHA hashes of text and of signatures.
	/// </summary>
	class CryptographyService : ICryptographyService
	{
		const string defaultPassword = "Lanrabex.Cryptography", defaultSalt = "CryptographyService";
		const int iterations = 1000;

		static Aes CreateAes(string password, string salt)
		{
			var aes = Aes.Create();
			// PBKDF2 with SHA-256 and 1000 iterations yields 32 bytes, an AES-256 key; the IV
			// stays the random one Aes.Create made.
			aes.Key = Rfc2898DeriveBytes.Pbkdf2(password ?? defaultPassword, Encoding.UTF8.GetBytes(salt ?? defaultSalt), iterations, HashAlgorithmName.SHA256, 32);
			return aes;
		}

		public string EncryptString(string plainText, string password = null, string salt = null, EncryptionOptions options = EncryptionOptions.None)
		{
			using var aes = CreateAes(password, salt);
			var plainBytes = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
			var cipherBytes = aes.EncryptCbc(plainBytes, aes.IV);
			// The output is the 16-byte IV followed by the ciphertext: 5 bytes of text pad to one
			// 16-byte block, 32 bytes in all, 44 Base64 characters.
			return Convert.ToBase64String(aes.IV.Concat(cipherBytes).ToArray());
		}

		public string DecryptString(string cipherText, string password = null, string salt = null)
		{
			using var aes = CreateAes(password, salt);
			var bytes = Convert.FromBase64String(cipherText);
			// BlockSize is 128 bits, so the first 16 bytes are the IV and the rest is decrypted; a
			// wrong password or salt usually fails the padding check and throws.
			var iv = bytes.AsSpan(0, aes.BlockSize / 8).ToArray();
			return Encoding.UTF8.GetString(aes.DecryptCbc(bytes.AsSpan(iv.Length), iv));
		}

		public byte[] GenerateHash(byte[] plainText, byte[] salt)
		{
			return SHA256.HashData((salt ?? Array.Empty<byte>()).Concat(plainText ?? Array.Empty<byte>()).ToArray());
		}

		public bool HashesAreEqual(byte[] array1, byte[] array2)
		{
			return array1 != null && array2 != null && CryptographicOperations.FixedTimeEquals(array1, array2);
		}

		public byte[] GenerateHash(string plainText, string salt)
		{
			return GenerateHash(Encoding.UTF8.GetBytes(plainText ?? string.Empty), Encoding.UTF8.GetBytes(salt ?? string.Empty));
		}

		public void PopulateHash(IHashableSignature hashable)
		{
			hashable.Hash = GenerateHash(hashable.GetHashableSignature(), hashable.GetHashSalt());
		}

		public bool VerifyHash(IHashableSignature hashable)
		{
			return HashesAreEqual(hashable.Hash, GenerateHash(hashable.GetHashableSignature(), hashable.GetHashSalt()));
		}

		static byte[] Hash(string text, HashAlgorithmType hashAlgorithm)
		{
			var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
			return hashAlgorithm == HashAlgorithmType.Sha1 ? SHA1.HashData(bytes) : SHA256.HashData(bytes);
		}

		public string GenerateHexHash(string text, HashAlgorithmType hashAlgorithm)
		{
			return Convert.ToHexString(Hash(text, hashAlgorithm)).ToLowerInvariant();
		}

		public string GenerateBase64Hash(string text, HashAlgorithmType hashAlgorithmType)
		{
			return Convert.ToBase64String(Hash(text, hashAlgorithmType));
		}
	}
}
