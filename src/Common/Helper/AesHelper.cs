/*
 * Checks and decrypts a message sealed with a password. Two keys come from the same password
 * through PBKDF2, each with its own salt read from the message: one keys the HMAC-SHA256 tag and
 * the other AES. The tag is checked over everything before it first, and decryption runs only when
 * it matches.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace Common.Helper
{
    /// <summary>
    /// AES-256-CBC with an HMAC-SHA256 tag, keys derived from a password (PBKDF2, 10000 rounds).
    /// A message is: [non-secret payload][crypt salt 8][auth salt 8][IV 16][cipher text][tag 32].
    /// </summary>
    public static class AesHelper
    {
        private const int SaltBytes = 8;
        private const int KeyBytes = 32;
        private const int Iterations = 10000;
        private const int MinPasswordLength = 12;

        /// <summary>
        /// Returns null when the tag does not match, that is when the password is wrong or the
        /// message was changed.
        /// </summary>
        public static byte[] SimpleDecryptWithPassword(byte[] encryptedMessage, string password, int nonSecretPayloadLength = 0)
        {
            if (string.IsNullOrWhiteSpace(password) || password.Length < MinPasswordLength)
                throw new ArgumentException($"Must have a password of at least {MinPasswordLength} characters!", nameof(password));
            if (encryptedMessage == null || encryptedMessage.Length == 0)
                throw new ArgumentException("Encrypted Message Required!", nameof(encryptedMessage));

            byte[] cryptKey, authKey;
            // With no payload the crypt salt is bytes 0–7 and the auth salt bytes 8–15; a payload
            // shifts both by its length.
            using (var generator = new Rfc2898DeriveBytes(password, encryptedMessage.Skip(nonSecretPayloadLength).Take(SaltBytes).ToArray(), Iterations))
                cryptKey = generator.GetBytes(KeyBytes);
            using (var generator = new Rfc2898DeriveBytes(password, encryptedMessage.Skip(nonSecretPayloadLength + SaltBytes).Take(SaltBytes).ToArray(), Iterations))
                authKey = generator.GetBytes(KeyBytes);

            // Example: payload 0 gives a header of 16, so the IV is bytes 16–31 and the cipher
            // text starts at 32.
            int headerLength = nonSecretPayloadLength + 2 * SaltBytes;
            using (var hmac = new HMACSHA256(authKey))
            {
                int tagLength = hmac.HashSize / 8;
                int ivLength = 16;
                // Tag 32, header 16 and IV 16 give a 64-byte minimum with no payload; shorter
                // input returns null rather than throwing.
                if (encryptedMessage.Length < tagLength + headerLength + ivLength)
                    return null;

                var calcTag = hmac.ComputeHash(encryptedMessage, 0, encryptedMessage.Length - tagLength);
                int compare = 0;
                // Every tag byte is compared and the differences ORed together, so the loop never
                // stops at the first mismatch.
                for (int i = 0; i < tagLength; i++)
                    compare |= calcTag[i] ^ encryptedMessage[encryptedMessage.Length - tagLength + i];
                if (compare != 0)
                    return null;

                using (var aes = new AesManaged { KeySize = KeyBytes * 8, Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 })
                using (var decrypter = aes.CreateDecryptor(cryptKey, encryptedMessage.Skip(headerLength).Take(ivLength).ToArray()))
                using (var plainText = new MemoryStream())
                {
                    // Disposing the CryptoStream flushes the final block and strips the PKCS7
                    // padding, so ToArray has to come after it.
                    using (var decrypterStream = new CryptoStream(plainText, decrypter, CryptoStreamMode.Write))
                        decrypterStream.Write(encryptedMessage, headerLength + ivLength, encryptedMessage.Length - headerLength - ivLength - tagLength);
                    return plainText.ToArray();
                }
            }
        }
    }
}
