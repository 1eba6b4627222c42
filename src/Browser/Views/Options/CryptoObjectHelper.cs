/*
 * Produces a fingerprint CryptoObject around an AES/CBC/PKCS7 cipher whose key lives in the
 * Android Keystore and requires user authentication. BuildCryptoObject calls CreateCipher, which
 * gets the key through GetKey. GetKey generates the key with CreateKey only when no entry exists
 * under KeyId, so one key is reused across calls and app runs.
 */
namespace Lanrabex.Browser.Views.Options
{
    using Android.Security.Keystore;
    using Android.Support.V4.Hardware.Fingerprint;
    using Java.Security;
    using Javax.Crypto;

    public class CryptoObjectHelper
    {
        private static readonly string KeyId = "com.lanrabex.browser.fingerprint_authentication_key";
        private static readonly string KeystoreName = "AndroidKeyStore";
        private static readonly string KeyAlgorithm = "AES";
        private static readonly string BlockMode = "CBC";
        private static readonly string EncryptionPadding = "PKCS7Padding";
        private static readonly string Transformation = KeyAlgorithm + "/" + BlockMode + "/" + EncryptionPadding;
        private readonly KeyStore keystore;

        public CryptoObjectHelper()
        {
            keystore = KeyStore.GetInstance(KeystoreName);
            // The Android Keystore must be loaded before any entry can be read, and it takes no
            // load parameter, hence null.
            keystore.Load(null);
        }

        public FingerprintManagerCompat.CryptoObject BuildCryptoObject()
        {
            return new FingerprintManagerCompat.CryptoObject(CreateCipher());
        }
        private Cipher CreateCipher(bool retry = true) {
            var key = GetKey();
            var cipher = Cipher.GetInstance(Transformation);

            try
            {
                // Init throws KeyPermanentlyInvalidatedException once Android invalidates the key,
                // for example after the enrolled fingerprints change.
                cipher.Init(CipherMode.WrapMode, key);
            }
            catch (KeyPermanentlyInvalidatedException e)
            {
                // If we dont find the key, create a new one and retry. If that fails again, throw the thing.
                this.keystore.DeleteEntry(KeyId);

                if (retry)
                {
                    return CreateCipher(false);
                }
                else
                {
                    throw new System.Exception("Could not create the cipher for fingerprint authentication.", e);
                }
            }

            return cipher;
        }
        private IKey GetKey()
        {
            if (!keystore.IsKeyEntry(KeyId))
            {
                CreateKey();
            }

            // Android Keystore keys have no password, so null is passed.
            return keystore.GetKey(KeyId, null);
        }
        private void CreateKey()
        {
            var keyGen = KeyGenerator.GetInstance(KeyAlgorithm, KeystoreName);
            // The block mode and padding here must match Transformation, or Cipher.Init rejects
            // the key; requiring user authentication is what ties the key to the fingerprint
            // prompt.
            var keyGenSpec = new KeyGenParameterSpec.Builder(KeyId, KeyStorePurpose.Encrypt | KeyStorePurpose.Decrypt)
                .SetBlockModes(BlockMode)
                .SetEncryptionPaddings(EncryptionPadding)
                .SetUserAuthenticationRequired(true)
                .Build();
            keyGen.Init(keyGenSpec);
            keyGen.GenerateKey();
        }
    }
}
