/*
 * Cryptography contract: string encryption and decryption with optional password and salt, salted
 * hashing of bytes or strings, comparison of hash arrays, hex or Base64 hashes by algorithm, and
 * populating and verifying the Hash of an IHashableSignature.
 */
using System;

namespace Lanrabex.Cryptography
{
	/// <summary>
	/// EncodeAsAscii is the only non-zero flag, so options are either None or EncodeAsAscii.
	/// </summary>
	[Serializable]
	[Flags]
	enum EncryptionOptions {
		None = 0x00000000,
		EncodeAsAscii = 0x00000001
	}
	/// <summary>
	/// Implicit values make Sha1 zero and therefore the default algorithm value.
	/// </summary>
	[Serializable]
	enum HashAlgorithmType {
		Sha1,
		Sha256
	}

	interface ICryptographyService
    {
        String EncryptString( String plainText, String password = null, String salt = null, EncryptionOptions options = EncryptionOptions.None );
        String DecryptString( String cipherText, String password = null, String salt = null );

		Byte[] GenerateHash( Byte[] plainText, Byte[] salt );
		Boolean HashesAreEqual( Byte[] array1, Byte[] array2 );

		Byte[] GenerateHash( String plainText, String salt );

        void PopulateHash( IHashableSignature hashable );
        Boolean VerifyHash( IHashableSignature hashable );
		String GenerateHexHash( string text, HashAlgorithmType hashAlgorithm );
		String GenerateBase64Hash( string text, HashAlgorithmType hashAlgorithmType );
	}

	/// <summary>
	/// A hashable item supplies its salt and signature strings and carries the hash bytes in a
	/// settable Hash.
	/// </summary>
	interface IHashableSignature
    {
        Byte[] Hash { get; set; }
        String GetHashSalt();
        String GetHashableSignature();
    }
}
