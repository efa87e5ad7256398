using System.Security.Cryptography;
using System.Text;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// Random passwords of letters and digits, drawn from a cryptographic source.
    /// </summary>
    public static class RandomPassword
    {
        private const string Characters = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz23456789";

        public static string Generate(int length)
        {
            return Generate(length, length);
        }

        /// <summary>
        /// A password whose length is drawn between minLength and maxLength, both included.
        /// </summary>
        public static string Generate(int minLength, int maxLength)
        {
            using (var random = RandomNumberGenerator.Create())
            {
                var bytes = new byte[maxLength + 1];
                random.GetBytes(bytes);
                var length = minLength + bytes[maxLength] % (maxLength - minLength + 1);
                var password = new StringBuilder(length);
                for (var i = 0; i < length; i++)
                {
                    password.Append(Characters[bytes[i] % Characters.Length]);
                }

                return password.ToString();
            }
        }
    }
}
