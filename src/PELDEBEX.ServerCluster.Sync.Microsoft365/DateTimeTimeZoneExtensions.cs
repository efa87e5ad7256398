/*
 * Parses the wall-clock text of a Graph DateTimeTimeZone with a fixed invariant-culture format,
 * ignoring the TimeZone part entirely.
 */
using Microsoft.Graph.Models;
using System;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public static class DateTimeTimeZoneExtensions
    {
		public static DateTime ToDateTime(this DateTimeTimeZone dateTimeTimeZone)
        {
			return DateTime.ParseExact(dateTimeTimeZone.DateTime, "yyyy-MM-ddTHH:mm:ss.FFFFFFF", System.Globalization.CultureInfo.InvariantCulture);
        }
	}
}
