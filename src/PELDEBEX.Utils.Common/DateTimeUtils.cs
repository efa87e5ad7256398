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
        /// Whether dateTime1 is later than dateTime2 by a whole second or more, as stored times compare; no
        /// time (null) is earlier than any time.
        /// </summary>
        public static bool GreatThan(DateTime? dateTime1, DateTime? dateTime2)
        {
            if (dateTime1 == null)
            {
                return false;
            }

            return dateTime2 == null || dateTime1.Value.TrimMillSeconds() > dateTime2.Value.TrimMillSeconds();
        }

        public static bool LessThan(DateTime? dateTime1, DateTime? dateTime2)
        {
            return GreatThan(dateTime2, dateTime1);
        }
    }
}
