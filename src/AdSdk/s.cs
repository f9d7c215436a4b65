/*
 * AES-GCM encryption puts a random 12-byte nonce in front of the ciphertext and its 16-byte tag,
 * then Base64-encodes the result. Decryption splits that same layout back apart, so both methods
 * must agree on it. Both catch every exception, pass the message to AdLogger.QfQYL2nx and return
 * an empty string or null instead of throwing. A separate dictionary helper finds entries by
 * comparing normalized keys.
 */
using System;
using System.Collections.Generic;
using OPS.Obfuscator.Attribute;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace AdSdk
{
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public static class AesGcmCipher
    {
        public static string SealBytesToBase64(byte[] key, byte[] plainText)
        {
            try
            {
                // Each call draws a fresh random nonce, because reusing a GCM nonce under the same
                // key breaks both secrecy and authentication.
                byte[] nonce = new byte[12];
                new SecureRandom().NextBytes(nonce);

                GcmBlockCipher cipher = new GcmBlockCipher(new AesEngine());
                // 128 is the tag length in bits. The key must be 16, 24 or 32 bytes; any other
                // length makes Init throw, so the method returns an empty string.
                AeadParameters parameters = new AeadParameters(new KeyParameter(key), 128, nonce);
                cipher.Init(true, parameters);

                // GetOutputSize adds the 16-byte tag. A 20-byte plaintext gives 36 bytes, which
                // packs to 48 bytes and encodes to 64 Base64 characters.
                byte[] cipherText = new byte[cipher.GetOutputSize(plainText.Length)];
                int length = cipher.ProcessBytes(plainText, 0, plainText.Length, cipherText, 0);
                cipher.DoFinal(cipherText, length);

                byte[] packed = new byte[nonce.Length + cipherText.Length];
                System.Buffer.BlockCopy(nonce, 0, packed, 0, nonce.Length);
                System.Buffer.BlockCopy(cipherText, 0, packed, nonce.Length, cipherText.Length);

                return Convert.ToBase64String(packed);
            }
            catch (Exception ex)
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages._wzP0vM3() + ex.Message);
                return string.Empty;
            }
        }

        public static byte[] UnsealFrame(byte[] key, string data)
        {
            try
            {
                byte[] packed = Convert.FromBase64String(data);
                byte[] nonce = new byte[12];
                // Input shorter than 12 bytes makes this length negative, which throws, so the
                // method returns null.
                byte[] cipherText = new byte[packed.Length - 12];
                System.Buffer.BlockCopy(packed, 0, nonce, 0, nonce.Length);
                System.Buffer.BlockCopy(packed, nonce.Length, cipherText, 0, cipherText.Length);
                GcmBlockCipher cipher = new GcmBlockCipher(new AesEngine());
                AeadParameters parameters = new AeadParameters(new KeyParameter(key), 128, nonce);
                cipher.Init(false, parameters);

                // For a 48-byte frame, cipherText is 36 bytes and this allocates 20, because the
                // tag is not part of the output.
                byte[] plainText = new byte[cipher.GetOutputSize(cipherText.Length)];
                int length = cipher.ProcessBytes(cipherText, 0, cipherText.Length, plainText, 0);
                // DoFinal checks the tag, so a wrong key or altered data throws here and yields
                // null rather than unverified plaintext.
                cipher.DoFinal(plainText, length);

                return plainText;
            }
            catch (Exception ex)
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.zbnbLzCT() + ex.Message);
                return null;
            }
        }
    }

    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public static class DictionaryExtensions
    {
        private static string NormalizeKey(string s)
        {
            // Both the searched key and every stored key pass through this, so matching ignores
            // case and the replacement.
            return s.Replace(LocalizedStrings.Messages.MZK4MmF9(), LocalizedStrings.Messages.WeAIugnm()).ToLowerInvariant();
        }

        public static bool ZIosm6k0(this Dictionary<string, object> dictionary, string key, out object value) => TryGetCanonicalValue(dictionary, key, out value);
        public static bool TryGetEntry(this Dictionary<string, object> dictionary, string key, out object value) => TryGetCanonicalValue(dictionary, key, out value);

        /// <summary>
        /// Stored keys are not normalized, so this scans every entry rather than hashing. If
        /// several keys normalize alike, the one the enumeration reaches first wins.
        /// </summary>
        public static bool TryGetCanonicalValue(this Dictionary<string, object> dictionary, string key, out object value)
        {
            value = null;

            if (dictionary == null)
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.NHER4OaT());
                return false;
            }

            // Null, empty or whitespace keys return false without logging.
            if (string.IsNullOrWhiteSpace(key))
                return false;

            string normalizedKey = NormalizeKey(key);

            foreach (KeyValuePair<string, object> entry in dictionary)
            {
                if (NormalizeKey(entry.Key) == normalizedKey)
                {
                    value = entry.Value;
                    return true;
                }
            }

            return false;
        }
    }
}
