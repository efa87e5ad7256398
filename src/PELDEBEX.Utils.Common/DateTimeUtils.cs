using System;

namespace PELDEBEX.Utils.Common
{
    public static class DateTimeUtils
    {
        /// <summary>
        /// The same moment without its part under a second, of the same Kind.
        /// </summary>
        public static DateTime TrimMillSeconds(this DateTime dateTime)
        {
            return new DateTime(dateTime.Ticks - dateTime.Ticks % TimeSpan.TicksPerSecond, dateTime.Kind);
        }

        /// <summary>
        /// Whether dateTime1 is later than dateTime2 by a whole second or more, as stored times compare.
        /// </summary>
        public static bool GreatThan(DateTime dateTime1, DateTime dateTime2)
        {
            return dateTime1.TrimMillSeconds() > dateTime2.TrimMillSeconds();
        }

        public static bool LessThan(DateTime dateTime1, DateTime dateTime2)
        {
            return dateTime1.TrimMillSeconds() < dateTime2.TrimMillSeconds();
        }
    }
}
