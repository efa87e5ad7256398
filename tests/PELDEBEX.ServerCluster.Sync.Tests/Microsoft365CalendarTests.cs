using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Graph.Models;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Microsoft365;
using Xunit;
using RecurrenceType = PELDEBEX.ServerCluster.Calendar.RecurrenceType;

namespace PELDEBEX.ServerCluster.Sync.Tests
{
    public class Microsoft365CalendarTests
    {
        /// <summary>
        /// Start and end use the same 09:00 UTC instant, giving a zero-length event on that date.
        /// </summary>
        private static DateTimeTimeZone At(string date) => new DateTimeTimeZone { DateTime = date + "T09:00:00", TimeZone = "UTC" };

        [Fact]
        public async System.Threading.Tasks.Task ASeriesWithACancelledOccurrenceKeepsItsPatternThroughTheCrm()
        {
            var convert = new Microsoft365CalendarSyncEngineConvertService();
            await convert.Init(new Microsoft365Account
            {
                OwnerId = Guid.NewGuid(),
                Config = new Microsoft365Config { CalendarSyncConfig = new Microsoft365CalendarSyncConfig { DefaultTimeZone = "UTC" } }
            });
            // Every second month on the second Tuesday, from 13 January to 14 July 2026.
            var series = new Event
            {
                Subject = "Review", Start = At("2026-01-13"), End = At("2026-01-13"),
                Recurrence = new PatternedRecurrence
                {
                    Pattern = new RecurrencePattern { Type = RecurrencePatternType.RelativeMonthly, Interval = 2, Index = WeekIndex.Second, DaysOfWeek = new List<DayOfWeekObject?> { DayOfWeekObject.Tuesday } },
                    Range = new Microsoft.Graph.Models.RecurrenceRange { Type = RecurrenceRangeType.EndDate, RecurrenceTimeZone = "UTC", StartDate = new Microsoft.Kiota.Abstractions.Date(2026, 1, 13), EndDate = new Microsoft.Kiota.Abstractions.Date(2026, 7, 14) }
                }
            };
            // The pattern must yield exactly four occurrences; the second of them is the one
            // cancelled below.
            Assert.Equal(new[] { 13, 10, 12, 14 }, series.GetOccurrenceDates().Select(d => d.Day));
            // The cancelled occurrence is tied to the series by OriginalStart, which equals that
            // occurrence's 09:00 UTC start.
            var cancelled = new Event { Start = At("2026-03-10"), End = At("2026-03-10"), IsCancelled = true, OriginalStart = new DateTimeOffset(2026, 3, 10, 9, 0, 0, TimeSpan.Zero) };

            var crm = (await convert.ConvertExternalToJalneLix(new Microsoft365Event { Event = series, Exceptions = new List<Event> { cancelled } })).CalendarLong;
            var r = crm.Recurrence;
            Assert.Equal(RecurrenceType.InSeries, crm.Calendar.RecurrenceType);
            // One tuple comparison checks all five recurrence fields together.
            Assert.Equal((RecurrenceFrequency.Monthly, 2, WeekOfMonth.Second, Calendar.DayOfWeek.Tuesday, Calendar.RecurrenceRange.EndDate), (r.RecurrenceFrequency, r.Periodicity, r.WeekOfMonth, r.DayOfWeek, r.Range));
            var exception = r.RecurrenceExceptions.Single();
            Assert.True(exception.Deleted);
            Assert.Equal(new DateTime(2026, 3, 10), exception.OriginalDate);
            // The deleted occurrence carries its own calendar record marked out of series.
            Assert.Equal(RecurrenceType.OutOfSeries, exception.CalendarLong.Calendar.RecurrenceType);

            // The CRM record is converted back to check that the Graph pattern, range end day and
            // cancellation come through unchanged.
            var back = await convert.ConvertJalneLixToExternal(new JalneLixCalendar { CalendarLong = crm });
            var pattern = back.Event.Recurrence.Pattern;
            Assert.Equal((RecurrencePatternType.RelativeMonthly, 2, WeekIndex.Second), (pattern.Type.Value, pattern.Interval.Value, pattern.Index.Value));
            Assert.Equal(DayOfWeekObject.Tuesday, pattern.DaysOfWeek.Single());
            Assert.Equal((RecurrenceRangeType.EndDate, 14), (back.Event.Recurrence.Range.Type.Value, back.Event.Recurrence.Range.EndDate.Value.Day));
            Assert.True(back.Exceptions.Single().IsCancelled);
        }
    }
}
