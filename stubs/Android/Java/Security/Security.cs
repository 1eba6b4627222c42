// Stand-in for java.security/javax.crypto and android.security.keystore as the fingerprint sign-in uses them:
// an in-memory key store of AES keys and a cipher holding its key.
using System;
using System.Collections.Generic;

namespace Java.Security
{
	/// <summary>
	/// An in-memory key store. KeyGenerator.GenerateKey makes 32 random bytes and, when Init was
	/// given a spec, files the key under the spec's alias in KeyStore.Keys, which GetKey,
	/// IsKeyEntry and DeleteEntry read under a lock. Cipher.Init only records the mode and key and
	/// encrypts nothing.
	/// </summary>
	public interface IKey : Android.Runtime.IJavaObject
	{
		string Algorithm { get; }
		byte[] GetEncoded();
	}

	public class GeneralSecurityException : Java.Lang.Exception
	{
		public GeneralSecurityException() { }
		public GeneralSecurityException(string message) : base(message) { }
	}

	public class KeyStoreException : GeneralSecurityException
	{
		public KeyStoreException(string message) : base(message) { }
	}

	public class InvalidKeyException : GeneralSecurityException
	{
		public InvalidKeyException() { }
		public InvalidKeyException(string message) : base(message) { }
	}

	public class KeyStore : Java.Lang.Object
	{
		internal static readonly Dictionary<string, IKey> Keys = new Dictionary<string, IKey>();
		KeyStore() { }
		public static KeyStore GetInstance(string type) => type == "AndroidKeyStore" ? new KeyStore() : throw new KeyStoreException(type + " not found");
		public void Load(Java.Lang.Object param) { }
		public bool IsKeyEntry(string alias) { lock (Keys) return Keys.ContainsKey(alias); }
		public bool ContainsAlias(string alias) => IsKeyEntry(alias);
		public IKey GetKey(string alias, char[] password) { lock (Keys) return Keys.TryGetValue(alias, out var k) ? k : null; }
		public void DeleteEntry(string alias) { lock (Keys) Keys.Remove(alias); }
	}
}

namespace Javax.Crypto
{
	using Java.Security;

	public interface ISecretKey : IKey { }

	sealed class SecretKey : Java.Lang.Object, ISecretKey
	{
		readonly byte[] bytes;
		public SecretKey(string algorithm, byte[] bytes) { Algorithm = algorithm; this.bytes = bytes; }
		public string Algorithm { get; }
		public byte[] GetEncoded() => (byte[])bytes.Clone();
	}

	public enum CipherMode { EncryptMode = 1, DecryptMode = 2, WrapMode = 3, UnwrapMode = 4 }

	public class Cipher : Java.Lang.Object
	{
		Cipher(string transformation) { Algorithm = transformation; }
		public string Algorithm { get; }
		public IKey Key { get; private set; }
		public CipherMode Mode { get; private set; }
		public static Cipher GetInstance(string transformation) => new Cipher(transformation);
		public void Init(CipherMode mode, IKey key) { Mode = mode; Key = key ?? throw new InvalidKeyException("null key"); }
	}

	public class KeyGenerator : Java.Lang.Object
	{
		readonly string algorithm;
		Android.Security.Keystore.KeyGenParameterSpec spec;
		KeyGenerator(string algorithm) { this.algorithm = algorithm; }
		public static KeyGenerator GetInstance(string algorithm, string provider) => new KeyGenerator(algorithm);
		public static KeyGenerator GetInstance(string algorithm) => new KeyGenerator(algorithm);
		public void Init(Android.Security.Keystore.KeyGenParameterSpec spec) => this.spec = spec;
		/// <summary>
		/// The size is ignored: keys are always 32 bytes, unlike Java, which makes keys of the
		/// requested size.
		/// </summary>
		public void Init(int keySize) { }
		public ISecretKey GenerateKey()
		{
			var key = new SecretKey(algorithm, System.Security.Cryptography.RandomNumberGenerator.GetBytes(32));
			if (spec != null)
				lock (KeyStore.Keys) KeyStore.Keys[spec.KeystoreAlias] = key;
			return key;
		}
	}
}

namespace Android.Security.Keystore
{
	[Flags]
	public enum KeyStorePurpose { Encrypt = 1, Decrypt = 2, Sign = 4, Verify = 8, WrapKey = 32 }

	public class KeyPermanentlyInvalidatedException : Java.Security.InvalidKeyException
	{
		public KeyPermanentlyInvalidatedException() { }
		public KeyPermanentlyInvalidatedException(string message) : base(message) { }
	}

	public sealed class KeyGenParameterSpec : Java.Lang.Object
	{
		KeyGenParameterSpec(string alias) { KeystoreAlias = alias; }
		public string KeystoreAlias { get; }
		public bool IsUserAuthenticationRequired { get; private set; }

		public sealed class Builder : Java.Lang.Object
		{
			readonly KeyGenParameterSpec spec;
			public Builder(string keystoreAlias, KeyStorePurpose purposes) { spec = new KeyGenParameterSpec(keystoreAlias); }
			public Builder SetBlockModes(params string[] blockModes) => this;
			public Builder SetEncryptionPaddings(params string[] paddings) => this;
			public Builder SetUserAuthenticationRequired(bool required) { spec.IsUserAuthenticationRequired = required; return this; }
			public KeyGenParameterSpec Build() => spec;
		}
	}
}
