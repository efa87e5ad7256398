/*
 * Produces random integers and strings from a System.Random that GetRandom reseeds from the low 32
 * clock-tick bits on each call. Both public methods hold RandomGeneratorLock through TimedLock
 * (10-second timeout) while using it. NextString keeps the lock for the whole string, so all its
 * characters come from one generator.
 */
using System;
using System.Text;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Utils.Common
{
    public static class RandomUtils
    {
        #region Private Members

        private static readonly Microsoft.Extensions.Logging.ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        private static readonly object RandomGeneratorLock = new();

        private static readonly char[] HexCharArray = "0123456789abcdef".ToCharArray();

        #endregion

        #region Private Methods

        // Thread safe random generator
        private static int KeyCheck = 0;
        /// <summary>
        /// GetRandom reads and replaces these fields without locking of its own; both callers enter
        /// RandomGeneratorLock first.
        /// </summary>
        private static Random RandomGenerator;
        private static Random GetRandom()
        {
            if (RandomGenerator == null)
            {
                // The low 32 tick bits are cast to int: ticks ending 0x5678_9ABC give seed
                // 1450744508, and a set bit 31 gives a negative seed.
                KeyCheck = (int)((DateTime.Now.Ticks & 0x0000_0000_FFFF_FFFF));
                RandomGenerator = new Random(KeyCheck);
                Logger.LogInformation("Init randomized number with seed [{key}]", KeyCheck);
                return RandomGenerator;
            }

            var newKeyCheck = (int)((DateTime.Now.Ticks & 0x0000_0000_FFFF_FFFF));
            // A matching seed would make a new Random repeat the same sequence, so the existing
            // generator is reused and continued.
            if (KeyCheck == newKeyCheck)
            {
                Logger.LogInformation("Key collision occurred with seed [{key}]", KeyCheck);
                return RandomGenerator;
            }

            KeyCheck = newKeyCheck;
            RandomGenerator = new Random(KeyCheck);
            Logger.LogInformation("Init randomized number with seed [{key}]", KeyCheck);
            return RandomGenerator;
        }

        #endregion

        #region Public Methods

        public static int Next(int maxValue)
        {
            using var rs = TimedLock.Lock(RandomGeneratorLock);

            return GetRandom().Next(maxValue);
        }

        /// <summary>
        /// The default alphabet is the 16 hex digits. Each character is an independent index in [0,
        /// length), so stringLength 4 yields four hex characters.
        /// </summary>
        public static string NextString(int stringLength, char[] charCollection = null)
        {
            if (stringLength <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(stringLength));
            }

            if (charCollection == null)
            {
                charCollection = HexCharArray;
            }

            if (charCollection.Length == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(charCollection));
            }

            var stringResult = new StringBuilder();
            using var rs = TimedLock.Lock(RandomGeneratorLock);

            var rand = GetRandom();
            var srcArrayLength = charCollection.Length;
            for (var i = 0; i < stringLength; i++)
            {
                var randomPos = rand.Next(srcArrayLength);
                stringResult.Append(charCollection[randomPos]);
            }

            return stringResult.ToString();
        }

        #endregion
    }
}
