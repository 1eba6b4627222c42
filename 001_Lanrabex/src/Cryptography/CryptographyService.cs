using System;
using System.Security.Cryptography;
using System.Text;

namespace Lanrabex.Cryptography
{
	/// <summary>
	/// AES with a key derived from the password and salt (by default this device's id and the app's
	/// package name), output as Base64 text; hashes are salted SHA-256.
	/// </summary>
	class CryptographyService : ICryptographyService
	{
		static Aes CreateAes(string password, string salt)
		{
			password = password ?? Licensing.UserIdentifiers.GetDeviceId() ?? Android.App.Application.Context.PackageName;
			salt = salt ?? Android.App.Application.Context.PackageName;
			var key = Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), Encoding.UTF8.GetBytes(salt), 10000, HashAlgorithmName.SHA256, 48);
			var aes = Aes.Create();
			aes.Key = key.AsSpan(0, 32).ToArray();
			aes.IV = key.AsSpan(32, 16).ToArray();
			return aes;
		}

		/// <summary>
		/// Base64 is ASCII text, so EncodeAsAscii needs nothing further.
		/// </summary>
		public string EncryptString(string plainText, string password = null, string salt = null, EncryptionOptions options = EncryptionOptions.None)
		{
			using (var aes = CreateAes(password, salt))
			{
				var bytes = Encoding.UTF8.GetBytes(plainText);
				return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
			}
		}

		public string DecryptString(string cipherText, string password = null, string salt = null)
		{
			using (var aes = CreateAes(password, salt))
			{
				var bytes = Convert.FromBase64String(cipherText);
				return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length));
			}
		}

		public byte[] GenerateHash(byte[] plainText, byte[] salt)
		{
			var bytes = new byte[(salt?.Length ?? 0) + plainText.Length];
			salt?.CopyTo(bytes, 0);
			plainText.CopyTo(bytes, salt?.Length ?? 0);
			return SHA256.HashData(bytes);
		}

		public bool HashesAreEqual(byte[] array1, byte[] array2)
			=> array1 != null && array2 != null && CryptographicOperations.FixedTimeEquals(array1, array2);

		public byte[] GenerateHash(string plainText, string salt)
			=> GenerateHash(Encoding.UTF8.GetBytes(plainText), salt == null ? null : Encoding.UTF8.GetBytes(salt));

		public void PopulateHash(IHashableSignature hashable)
			=> hashable.Hash = GenerateHash(hashable.GetHashableSignature(), hashable.GetHashSalt());

		public bool VerifyHash(IHashableSignature hashable)
			=> HashesAreEqual(hashable.Hash, GenerateHash(hashable.GetHashableSignature(), hashable.GetHashSalt()));

		static byte[] Hash(string text, HashAlgorithmType hashAlgorithm)
		{
			var bytes = Encoding.UTF8.GetBytes(text);
			return hashAlgorithm == HashAlgorithmType.Sha1 ? SHA1.HashData(bytes) : SHA256.HashData(bytes);
		}

		public string GenerateHexHash(string text, HashAlgorithmType hashAlgorithm) => Convert.ToHexString(Hash(text, hashAlgorithm)).ToLowerInvariant();

		public string GenerateBase64Hash(string text, HashAlgorithmType hashAlgorithmType) => Convert.ToBase64String(Hash(text, hashAlgorithmType));
	}
}
