/*
 * Computes the UTC instant of an event's time of day placed on a given calendar date.
 */
using Microsoft.Graph.Models;
using Microsoft.Kiota.Abstractions;
using System;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public static class Microsoft365ApiUtils
    {
        public static DateTime GetUtcTimeOfCurrentDate(bool? isAllDay, DateTimeTimeZone dateTime, string timeZoneInfoId, Date? date)
        {
            Date endDate = date ?? new Date();

            if (isAllDay ?? false)
            {
                // All-day events ignore time and zone: the result is midnight of the date, with an
                // unspecified DateTimeKind.
                return new DateTime(endDate.Year, endDate.Month, endDate.Day);
            }

            var eventZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(timeZoneInfoId);

            DateTime currentTimeOfEvent = TimeZoneInfo.ConvertTimeFromUtc(dateTime.ToDateTime(), eventZoneInfo);

            DateTime eventTime = new DateTime(
                endDate.Year, endDate.Month, endDate.Day,
                currentTimeOfEvent.Hour, currentTimeOfEvent.Minute, currentTimeOfEvent.Second);

            // In a zone at UTC+2, a dateTime of 08:30 UTC reads as 10:30 local time. On date the
            // 5th this becomes 10:30 local on the 5th, returned as 08:30 UTC on the 5th, unless
            // daylight saving shifts the offset.
            return TimeZoneInfo.ConvertTimeToUtc(eventTime, eventZoneInfo);
        }
    }
}
