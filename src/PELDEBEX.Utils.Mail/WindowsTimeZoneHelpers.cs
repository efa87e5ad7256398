using System;
using System.Collections.Generic;
using System.Linq;
using TimeZoneConverter;

namespace PELDEBEX.Utils.Mail.Extensions
{
    /// <summary>
    /// Windows time zone ids and the Olson (IANA) ids of each, from the CLDR data of the TimeZoneConverter package;
    /// the first Olson id of a zone is the one its Windows id maps to.
    /// </summary>
    public static class WindowsTimeZoneHelpers
    {
        public static readonly IDictionary<string, string> OlsonToWindows = TZConvert.KnownIanaTimeZoneNames
            .Select(olson => TZConvert.TryIanaToWindows(olson, out var windows) ? new KeyValuePair<string, string>(olson, windows) : default)
            .Where(zone => zone.Key != null)
            .ToDictionary(zone => zone.Key, zone => zone.Value, StringComparer.OrdinalIgnoreCase);

        public static readonly IDictionary<string, IList<string>> WindowsToOlson = OlsonToWindows
            .GroupBy(zone => zone.Value, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(zones => zones.Key, zones => (IList<string>)new[] { TZConvert.WindowsToIana(zones.Key) }
                .Concat(zones.Select(zone => zone.Key)).Distinct(StringComparer.OrdinalIgnoreCase).ToList(), StringComparer.OrdinalIgnoreCase);
    }
}
