/*
 * Converts Ical.Net date-times to ZonedDateTime and back. Reading resolves the value's time zone
 * name through the Olson-to-Windows table in CalendarUtils before asking the system for the zone;
 * writing emits either a local time tied to a given zone id or a UTC time.
 */
using System;
using System.Reflection;
using Ical.Net.DataTypes;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using IDateTime = Ical.Net.DataTypes.IDateTime;

namespace PELDEBEX.Utils.Mail
{
    public static class DateTimeExtensions
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        #region Public methods

        public static ZonedDateTime ToZonedDateTime(this IDateTime icalDateTime)
        {
            if (icalDateTime == null)
            {
                return null;
            }

            TimeZoneInfo ctz;

            // find the local time zone based on its Windows or Olson id
            try
            {
                string windowsTimezoneName = icalDateTime.TimeZoneName;
                // A name found in the OlsonToWindows table is replaced by its mapped id; any other
                // name goes to the system lookup as given.
                if (CalendarUtils.OlsonToWindows.TryGetValue(windowsTimezoneName, out string newValue))
                {
                    windowsTimezoneName = newValue;
                }

                ctz = TimeZoneInfo.FindSystemTimeZoneById(windowsTimezoneName);
            }
            catch (Exception e)
            {
                // Any failure in the lookup, such as an unknown zone id, falls back to the local
                // zone and is logged rather than thrown.
                Logger.LogError(e, "Failed to extract timezone '{tzname}'. Using local timezone.", icalDateTime.TimeZoneName);
                ctz = TimeZoneInfo.Local;
            }

            // The instant is taken from AsUtc, so the chosen zone only decides how the time is
            // shown locally, never which moment it is.
            return ZonedDateTime.BuildFromUtcDateTime(icalDateTime.AsUtc, ctz);
        }


        public static IDateTime ToICalDateTime(this ZonedDateTime zonedDateTime, bool isLocalTimeZone, string tzId)
        {
            if (zonedDateTime == null)
            {
                return null;
            }

            // Local-zone values keep their wall-clock time tagged with tzId, which should name a
            // VTIMEZONE in the calendar; otherwise the UTC instant is written.
            if (isLocalTimeZone)
            {
                return new CalDateTime(zonedDateTime.LocalSystemDateTime, tzId);
            }
            else
            {
                return new CalDateTime(zonedDateTime.UtcDateTime);
            }
        }

        #endregion
    }
}
