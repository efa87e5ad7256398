/*
 * Returns a new array of the requested length, filled by a freshly created cryptographic
 * generator, with every byte in 1–255.
 */
using System.Security.Cryptography;

namespace PELDEBEX.Utils.Common
{
    public class RandomSystem : IRandom
    {
        #region IRandom

        public byte[] GetRandomBytes(int length)
        {
            var bytesResult = new byte[length];
            RandomNumberGenerator.Create().GetNonZeroBytes(bytesResult);
            return bytesResult;
        }

        #endregion
    }
}
