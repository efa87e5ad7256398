/*
 * Supplies the system clock behind IDateTime, in local and UTC time, plus UTC cut to the whole
 * second.
 */
using System;

namespace PELDEBEX.Utils.Common
{
    public class DateTimeSystem : IDateTime
    {
        public DateTime Now => DateTime.Now;

        public DateTime UtcNow => DateTime.UtcNow;

        public DateTime UtcNowTrimed
        {
            get
            {
                var now = DateTime.UtcNow;
                // Subtracting the remainder drops the part under a second, so 12:00:05.750 becomes
                // 12:00:05.000, marked Utc.
                return new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Utc);
            }
        }
    }
}
