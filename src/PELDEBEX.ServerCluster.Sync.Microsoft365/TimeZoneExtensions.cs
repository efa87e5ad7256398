/*
 * Maps a time zone name to a Windows id: "UTC" becomes TimeZoneInfo.Utc.Id, names in
 * OlsonToWindows are mapped, and any other name is returned unchanged.
 */
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public static class TimeZoneExtensions
    {
        public static string ToWindowsTimeZone(this string timeZone)
        {
            if (timeZone.EqualsInvariant("UTC"))
                return System.TimeZoneInfo.Utc.Id;
            string windowsTimeZone;
            return !CalendarUtils.OlsonToWindows.TryGetValue(timeZone, out windowsTimeZone) ? timeZone : windowsTimeZone;
        }
    }
}
