/*
 * Encrypts and decrypts byte payloads with AES-GCM through BouncyCastle, keeping the 12-byte nonce
 * in front of the ciphertext and tag inside one Base64 string. Encrypt draws a fresh random nonce
 * on each call and prepends it, and DecryptMessage splits that same layout apart again, so both
 * sides need the same key and layout. Failures are logged and turned into null or an empty string
 * instead of being thrown.
 */
namespace Telemetry
{
    using System;
    using Org.BouncyCastle.Crypto;
    using Org.BouncyCastle.Crypto.Engines;
    using Org.BouncyCastle.Crypto.Modes;
    using Org.BouncyCastle.Crypto.Parameters;
    using Org.BouncyCastle.Security;

    public static class AesGcmCipher
    {
        public static byte[] DecryptMessage(byte[] key, string encrypted)
        {

            int NONCE_SIZE = 12;
            try
            {
                byte[] all = Convert.FromBase64String(encrypted);
                byte[] nonce = new byte[NONCE_SIZE];
                // What follows the nonce is the ciphertext plus the 16-byte tag, so a 40-byte
                // decoded input gives 28 bytes here and 12 bytes of plaintext.
                byte[] cipher = new byte[all.Length - NONCE_SIZE];
                Buffer.BlockCopy(all, 0, nonce, 0, nonce.Length);
                Buffer.BlockCopy(all, nonce.Length, cipher, 0, cipher.Length);
                
                var aes = new GcmBlockCipher(new AesEngine());
                // 128 is the tag length in bits and must match the value used in Encrypt.
                var parameters = new AeadParameters(new KeyParameter(key), 128, nonce);
                aes.Init(false, parameters);
                
                byte[] output = new byte[aes.GetOutputSize(cipher.Length)];
                int len = aes.ProcessBytes(cipher, 0, cipher.Length, output, 0);
                // DoFinal verifies the tag, so altered data or a wrong key throws here and the
                // method returns null from the catch.
                aes.DoFinal(output, len);
                return output;
            }
            catch (Exception ex)
            {
                DebugLogger.ReportErrorNote(b.AdText.aXJ7Xn2I() + ex.Message);
                return null;
            }
        }
        public static string Encrypt(byte[] key, byte[] plain)
        {
            try
            {
                byte[] nonce = new byte[12];
                // A new random nonce per call keeps GCM from reusing a nonce under the same key.
                new SecureRandom().NextBytes(nonce);
                
                var aes = new GcmBlockCipher(new AesEngine());
                var parameters = new AeadParameters(new KeyParameter(key), 128, nonce);
                aes.Init(true, parameters);
                
                byte[] output = new byte[aes.GetOutputSize(plain.Length)];
                int len = aes.ProcessBytes(plain, 0, plain.Length, output, 0);
                aes.DoFinal(output, len);
                
                byte[] result = new byte[nonce.Length + output.Length];
                Buffer.BlockCopy(nonce, 0, result, 0, nonce.Length);
                Buffer.BlockCopy(output, 0, result, nonce.Length, output.Length);
                
                return Convert.ToBase64String(result);
            }
            catch (Exception ex)
            {
                DebugLogger.ReportErrorNote(b.AdText.EyphF7YK() + ex.Message);
                return string.Empty;
            }
        }
    }
}
