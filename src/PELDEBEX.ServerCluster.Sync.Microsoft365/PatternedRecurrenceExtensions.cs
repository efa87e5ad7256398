/*
 * Translates a Graph PatternedRecurrence into the domain Recurrence that GetOccurrenceDates steps
 * through. ToRecurrence fills either an instance the caller supplies or a new one. It copies
 * interval, occurrence count, day of month and month, each set to 0 when null, and gets UTC start
 * and end times from Microsoft365ApiUtils. It maps the Graph enums through private helpers that
 * fall back to a default for null or unlisted values, and passes the time zone through
 * ToWindowsTimeZone before use.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Graph.Models;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.Utils.Common;
using Recurrence = PELDEBEX.ServerCluster.Calendar.Recurrence;
using RecurrenceFrequency = PELDEBEX.ServerCluster.Calendar.RecurrenceFrequency;
using RecurrenceRange = PELDEBEX.ServerCluster.Calendar.RecurrenceRange;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public static class PatternedRecurrenceExtensions
    {
        /// <summary>
        /// Returns null only when the rule itself is null. Pattern and Range are then read without
        /// checks, so both must be set. A supplied recurrence is overwritten in place and returned.
        /// </summary>
        public static Recurrence? ToRecurrence(this PatternedRecurrence patternedRecurrence, bool? isAllDay,
            DateTimeTimeZone eventStartTime, DateTimeTimeZone eventEndTime, Recurrence? recurrence = null)
        {
            if (patternedRecurrence == null)
                return null;
            RecurrencePattern pattern = patternedRecurrence.Pattern;
            Microsoft.Graph.Models.RecurrenceRange range = patternedRecurrence.Range;
            if (recurrence == null)
                recurrence = new Recurrence();
            recurrence.Periodicity = pattern.Interval ?? 0;
            recurrence.TimeZoneInfoId = range.RecurrenceTimeZone.ToWindowsTimeZone();
            recurrence.OccurrenceCount = range.NumberOfOccurrences ?? 0;
            recurrence.AllDay = isAllDay ?? false;
            recurrence.DayOfMonth = pattern.DayOfMonth ?? 0;
            recurrence.StartTime = Microsoft365ApiUtils.GetUtcTimeOfCurrentDate(isAllDay, eventStartTime,
                range.RecurrenceTimeZone.ToWindowsTimeZone(), range.StartDate);
            // The end comes from the range's end date only for EndDate ranges; open-ended and
            // numbered series use the event's own end.
            recurrence.EndTime = range.Type == RecurrenceRangeType.EndDate
                ? Microsoft365ApiUtils.GetUtcTimeOfCurrentDate(isAllDay, eventEndTime,
                    range.RecurrenceTimeZone.ToWindowsTimeZone(), range.EndDate)
                : eventEndTime.ToDateTime();
            recurrence.RecurrenceFrequency = ToRecurrenceFrequency(patternedRecurrence.Pattern.Type);
            recurrence.Range = ToRecurrenceRange(range.Type);
            recurrence.DayOfWeek = ToDayOfWeek(pattern.DaysOfWeek);
            RecurrencePatternType? type = pattern.Type;
            // A daily rule, or one with no type, that names no weekdays gets all seven days. A
            // daily rule that names weekdays keeps them, so Monday and Wednesday stay
            // Monday|Wednesday.
            if (!type.HasValue || type.GetValueOrDefault() == RecurrencePatternType.Daily)
            {
                RecurrencePattern pattern1 = patternedRecurrence.Pattern;
                if ((pattern1 != null ? pattern1.DaysOfWeek : null) == null ||
                    !patternedRecurrence.Pattern.DaysOfWeek.Any())
                {
                    recurrence.DayOfWeek = PELDEBEX.ServerCluster.Calendar.DayOfWeek.Monday |
                                           PELDEBEX.ServerCluster.Calendar.DayOfWeek.Tuesday |
                                           PELDEBEX.ServerCluster.Calendar.DayOfWeek.Wednesday |
                                           PELDEBEX.ServerCluster.Calendar.DayOfWeek.Thursday |
                                           PELDEBEX.ServerCluster.Calendar.DayOfWeek.Friday |
                                           PELDEBEX.ServerCluster.Calendar.DayOfWeek.Saturday |
                                           PELDEBEX.ServerCluster.Calendar.DayOfWeek.Sunday;
                }
            }

            type = pattern.Type;
            // Only relative monthly and yearly patterns take a week index. Every other type sets
            // WeekOfMonth.Zero even when Graph sent an Index.
            if (type.GetValueOrDefault() == RecurrencePatternType.RelativeMonthly ||
                type.GetValueOrDefault() == RecurrencePatternType.RelativeYearly)
            {
                recurrence.WeekOfMonth = ToWeekOfMonth(pattern.Index);
            }
            else
            {
                recurrence.WeekOfMonth = WeekOfMonth.Zero;
            }

            recurrence.MonthOfYear = pattern.Month ?? 0;

            return recurrence;
        }

        /// <summary>
        /// Null, Daily and any unlisted type map to Daily.
        /// </summary>
        private static RecurrenceFrequency ToRecurrenceFrequency(RecurrencePatternType? patternType)
        {
            switch (patternType)
            {
                case RecurrencePatternType.Weekly:
                    return RecurrenceFrequency.Weekly;
                case RecurrencePatternType.AbsoluteMonthly:
                case RecurrencePatternType.RelativeMonthly:
                    return RecurrenceFrequency.Monthly;
                case RecurrencePatternType.AbsoluteYearly:
                case RecurrencePatternType.RelativeYearly:
                    return RecurrenceFrequency.Yearly;
                default:
                    return RecurrenceFrequency.Daily;
            }
        }

        /// <summary>
        /// Any type other than NoEnd or Numbered, null included, maps to EndDate.
        /// </summary>
        private static RecurrenceRange ToRecurrenceRange(RecurrenceRangeType? rangeType)
        {
            switch (rangeType)
            {
                case RecurrenceRangeType.NoEnd:
                    return RecurrenceRange.NoEndDate;
                case RecurrenceRangeType.Numbered:
                    return RecurrenceRange.SeriesLength;
                default:
                    return RecurrenceRange.EndDate;
            }
        }

        private static WeekOfMonth ToWeekOfMonth(WeekIndex? weekIndex)
        {
            switch (weekIndex)
            {
                case WeekIndex.First:
                    return WeekOfMonth.First;
                case WeekIndex.Second:
                    return WeekOfMonth.Second;
                case WeekIndex.Third:
                    return WeekOfMonth.Third;
                case WeekIndex.Fourth:
                    return WeekOfMonth.Fourth;
                case WeekIndex.Last:
                    return WeekOfMonth.Last;
                default:
                    return WeekOfMonth.Zero;
            }
        }

        /// <summary>
        /// Combines the days into one flag value by parsing each Graph day's name as a domain
        /// DayOfWeek member, so the two enums must share member names. Monday and Friday give
        /// Monday|Friday. A null list gives 0, while a null entry throws InvalidOperationException
        /// at Value.
        /// </summary>
        private static PELDEBEX.ServerCluster.Calendar.DayOfWeek ToDayOfWeek(IList<DayOfWeekObject?> daysOfWeek)
        {
            PELDEBEX.ServerCluster.Calendar.DayOfWeek result = 0;
            foreach (DayOfWeekObject? dayOfWeek in daysOfWeek ?? System.Array.Empty<DayOfWeekObject?>())
            {
                DayOfWeekObject day = dayOfWeek.Value;
                result |= EquatableUtils.ParseEnum<PELDEBEX.ServerCluster.Calendar.DayOfWeek>(day.ToString(), false);
            }

            return result;
        }
    }
}
