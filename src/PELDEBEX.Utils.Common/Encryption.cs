using System;
using System.Security.Cryptography;
using System.Text;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// Reversible encryption of stored secrets (account passwords, tokens, keys). The same text always gives
    /// the same cipher text, so a stored password is checked by encrypting the one given and comparing.
    /// </summary>
    public static class Encryption
    {
        private static readonly byte[] Key = Hash("PELDEBEX.Utils.Common.Encryption.Key", 32);
        private static readonly byte[] IV = Hash("PELDEBEX.Utils.Common.Encryption.IV", 16);

        /// <summary>
        /// The text encrypted with AES and written in Base64; null stays null.
        /// </summary>
        public static string EncryptRegistry(this string text)
        {
            if (text == null)
            {
                return null;
            }

            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(Key, IV))
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        /// <summary>
        /// The text that EncryptRegistry was given; null or empty stays as it is.
        /// </summary>
        public static string DecryptRegistry(this string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                return cipherText;
            }

            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(Key, IV))
            {
                var bytes = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        private static byte[] Hash(string text, int length)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                Array.Resize(ref hash, length);
                return hash;
            }
        }
    }
}
