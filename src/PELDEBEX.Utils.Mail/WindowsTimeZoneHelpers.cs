using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.Utils.Mail.Extensions
{
    /// <summary>
    /// Windows time zone ids and the Olson (IANA) ids of each, after the CLDR windowsZones table; the first
    /// Olson id of a zone is the one its Windows id maps to.
    /// </summary>
    public static class WindowsTimeZoneHelpers
    {
        private const string Table =
            "Dateline Standard Time=Etc/GMT+12|UTC-11=Etc/GMT+11 Pacific/Pago_Pago|Hawaiian Standard Time=Pacific/Honolulu|" +
            "Alaskan Standard Time=America/Anchorage America/Juneau|Pacific Standard Time=America/Los_Angeles America/Vancouver|" +
            "US Mountain Standard Time=America/Phoenix|Mountain Standard Time=America/Denver America/Edmonton America/Boise|" +
            "Central America Standard Time=America/Guatemala America/Costa_Rica|Central Standard Time=America/Chicago America/Winnipeg|" +
            "Central Standard Time (Mexico)=America/Mexico_City|Canada Central Standard Time=America/Regina|" +
            "SA Pacific Standard Time=America/Bogota America/Lima|Eastern Standard Time=America/New_York America/Toronto America/Detroit|" +
            "Venezuela Standard Time=America/Caracas|Atlantic Standard Time=America/Halifax Atlantic/Bermuda|" +
            "SA Western Standard Time=America/La_Paz|Pacific SA Standard Time=America/Santiago|Newfoundland Standard Time=America/St_Johns|" +
            "E. South America Standard Time=America/Sao_Paulo|Argentina Standard Time=America/Buenos_Aires America/Argentina/Buenos_Aires|" +
            "Greenland Standard Time=America/Godthab America/Nuuk|UTC-02=Etc/GMT+2 America/Noronha|Azores Standard Time=Atlantic/Azores|" +
            "Cape Verde Standard Time=Atlantic/Cape_Verde|UTC=Etc/UTC Etc/GMT UTC|GMT Standard Time=Europe/London Europe/Dublin Europe/Lisbon|" +
            "Greenwich Standard Time=Atlantic/Reykjavik Africa/Abidjan|" +
            "W. Europe Standard Time=Europe/Berlin Europe/Amsterdam Europe/Rome Europe/Stockholm Europe/Vienna Europe/Zurich|" +
            "Central Europe Standard Time=Europe/Budapest Europe/Prague Europe/Belgrade|Romance Standard Time=Europe/Paris Europe/Brussels Europe/Madrid Europe/Copenhagen|" +
            "Central European Standard Time=Europe/Warsaw Europe/Zagreb|W. Central Africa Standard Time=Africa/Lagos|" +
            "GTB Standard Time=Europe/Bucharest Europe/Athens|FLE Standard Time=Europe/Kiev Europe/Helsinki Europe/Riga Europe/Vilnius|" +
            "Egypt Standard Time=Africa/Cairo|Israel Standard Time=Asia/Jerusalem|South Africa Standard Time=Africa/Johannesburg|" +
            "Turkey Standard Time=Europe/Istanbul|Arabic Standard Time=Asia/Baghdad|Arab Standard Time=Asia/Riyadh|" +
            "Russian Standard Time=Europe/Moscow|E. Africa Standard Time=Africa/Nairobi|Iran Standard Time=Asia/Tehran|" +
            "Arabian Standard Time=Asia/Dubai|Afghanistan Standard Time=Asia/Kabul|Pakistan Standard Time=Asia/Karachi|" +
            "West Asia Standard Time=Asia/Tashkent|India Standard Time=Asia/Calcutta Asia/Kolkata|Nepal Standard Time=Asia/Katmandu Asia/Kathmandu|" +
            "Bangladesh Standard Time=Asia/Dhaka|Myanmar Standard Time=Asia/Rangoon|SE Asia Standard Time=Asia/Bangkok Asia/Jakarta Asia/Saigon|" +
            "China Standard Time=Asia/Shanghai Asia/Hong_Kong Asia/Macau|Singapore Standard Time=Asia/Singapore Asia/Kuala_Lumpur Asia/Manila|" +
            "Taipei Standard Time=Asia/Taipei|W. Australia Standard Time=Australia/Perth|Tokyo Standard Time=Asia/Tokyo|" +
            "Korea Standard Time=Asia/Seoul|Cen. Australia Standard Time=Australia/Adelaide|AUS Central Standard Time=Australia/Darwin|" +
            "E. Australia Standard Time=Australia/Brisbane|AUS Eastern Standard Time=Australia/Sydney Australia/Melbourne|" +
            "Tasmania Standard Time=Australia/Hobart|West Pacific Standard Time=Pacific/Port_Moresby Pacific/Guam|" +
            "Central Pacific Standard Time=Pacific/Guadalcanal|New Zealand Standard Time=Pacific/Auckland|UTC+12=Etc/GMT-12|" +
            "Fiji Standard Time=Pacific/Fiji|Tonga Standard Time=Pacific/Tongatapu";

        public static readonly IDictionary<string, IList<string>> WindowsToOlson = Table.Split('|')
            .Select(entry => entry.Split('='))
            .ToDictionary(pair => pair[0], pair => (IList<string>)pair[1].Split(' ').ToList(), StringComparer.OrdinalIgnoreCase);

        public static readonly IDictionary<string, string> OlsonToWindows = WindowsToOlson
            .SelectMany(zone => zone.Value.Select(olson => new KeyValuePair<string, string>(olson, zone.Key)))
            .ToDictionary(pair => pair.Key, pair => pair.Value, StringComparer.OrdinalIgnoreCase);
    }
}
