/*
 * Translates recurrence rules between Ical.Net's RecurrencePattern and this library's own
 * RecurrencePattern. The library's pattern holds a range kind, a day-of-week flag set, one day of
 * month, a week-of-month ordinal and a month. Reading keeps only the first entry of each BY list
 * and takes the week ordinal from BYSETPOS or else from the first BYDAY offset. Writing puts the
 * ordinal onto the BYDAY entries as offsets. Day of month, week ordinal and month are written only
 * for the frequencies that use them.
 */
using System;
using PELDEBEX.Utils.Common;
using Ical.Net;
using Ical.Net.DataTypes;

namespace PELDEBEX.Utils.Mail
{
    public static class RecurrencePatternExtensions
    {
        #region Public methods

        public static RecurrencePattern ToRecurrencePattern(this Ical.Net.DataTypes.RecurrencePattern iCalRecurrencePattern)
        {
            RecurrencePattern recurrencePattern = new()
            {
                FrequencyType = iCalRecurrencePattern.Frequency,
                Interval = iCalRecurrencePattern.Interval,
                EndTime = iCalRecurrencePattern.Until,
            };

            // A non-minimum Until marks a date-ended range. A positive Count then overrides it, so
            // a rule with both reads as count-ended, and one with neither keeps the pattern's
            // default range.
            if (recurrencePattern.EndTime != DateTime.MinValue)
            {
                recurrencePattern.Range = RecurrenceRange.EndingByDate;
            }

            recurrencePattern.Count = iCalRecurrencePattern.Count;
            if (recurrencePattern.Count > 0)
            {
                recurrencePattern.Range = RecurrenceRange.EndingAfterCount;
            }

            foreach (WeekDay weekDay in iCalRecurrencePattern.ByDay)
            {
                // Each weekday is matched by name into the flag enum and OR-ed in, so BYDAY=MO,WE
                // gives Monday | Wednesday; per-day offsets are not kept here.
                recurrencePattern.DayOfWeek |= EnumUtils.Parse<DayOfWeek>(weekDay.DayOfWeek.ToString());
            }

            if (iCalRecurrencePattern.ByMonthDay.Count > 0)
            {
                // Only the first BYMONTHDAY value is kept.
                recurrencePattern.DayOfMonth = iCalRecurrencePattern.ByMonthDay[0];
            }

            int? weekOfMonth = null;
            // BYSETPOS wins over the first BYDAY offset; for BYDAY=2TU with no BYSETPOS the
            // ordinal is 2.
            if (iCalRecurrencePattern.BySetPosition.Count > 0)
            {
                weekOfMonth = iCalRecurrencePattern.BySetPosition[0];
            }
            else if (iCalRecurrencePattern.ByDay.Count > 0)
            {
                weekOfMonth = iCalRecurrencePattern.ByDay[0].Offset;
            }
            if (weekOfMonth != null)
            {
                // Ordinals 1 to 4 and -1 are mapped; any other value, such as 5 or -2, leaves
                // WeekOfMonth as it was.
                switch (weekOfMonth)
                {
                    case 1:
                        recurrencePattern.WeekOfMonth = WeekOfMonth.First;
                        break;

                    case 2:
                        recurrencePattern.WeekOfMonth = WeekOfMonth.Second;
                        break;

                    case 3:
                        recurrencePattern.WeekOfMonth = WeekOfMonth.Third;
                        break;

                    case 4:
                        recurrencePattern.WeekOfMonth = WeekOfMonth.Fourth;
                        break;

                    case -1:
                        recurrencePattern.WeekOfMonth = WeekOfMonth.Last;
                        break;
                }
            }

            if (iCalRecurrencePattern.ByMonth.Count > 0)
            {
                // Only the first BYMONTH value is kept; 0 below means no month was given.
                recurrencePattern.MonthOfYear = iCalRecurrencePattern.ByMonth[0];
            }
            else
            {
                recurrencePattern.MonthOfYear = 0;
            }

            return recurrencePattern;
        }
        
        public static Ical.Net.DataTypes.RecurrencePattern ToICalRecurrencePattern(this RecurrencePattern recurrencePattern)
        {
            Ical.Net.DataTypes.RecurrencePattern iCalRecurrencePattern = new()
            {
                Frequency = recurrencePattern.FrequencyType,
                Interval = recurrencePattern.Interval,
            };

            // Until and Count are each written only for their own range kind, so a pattern with
            // any other range produces a rule with neither.
            if (recurrencePattern.Range == RecurrenceRange.EndingByDate)
            {
                iCalRecurrencePattern.Until = recurrencePattern.EndTime;
            }

            if (recurrencePattern.Range == RecurrenceRange.EndingAfterCount)
            {
                iCalRecurrencePattern.Count = recurrencePattern.Count;
            }

            // These tests use this library's flag DayOfWeek, while WeekDay takes System.DayOfWeek.
            // Days are added in Sunday-to-Saturday order, whatever order they were set in.
            if ((recurrencePattern.DayOfWeek & DayOfWeek.Sunday) > 0)
            {
                iCalRecurrencePattern.ByDay.Add(new WeekDay(System.DayOfWeek.Sunday));
            }

            if ((recurrencePattern.DayOfWeek & DayOfWeek.Monday) > 0)
            {
                iCalRecurrencePattern.ByDay.Add(new WeekDay(System.DayOfWeek.Monday));
            }

            if ((recurrencePattern.DayOfWeek & DayOfWeek.Tuesday) > 0)
            {
                iCalRecurrencePattern.ByDay.Add(new WeekDay(System.DayOfWeek.Tuesday));
            }

            if ((recurrencePattern.DayOfWeek & DayOfWeek.Wednesday) > 0)
            {
                iCalRecurrencePattern.ByDay.Add(new WeekDay(System.DayOfWeek.Wednesday));
            }

            if ((recurrencePattern.DayOfWeek & DayOfWeek.Thursday) > 0)
            {
                iCalRecurrencePattern.ByDay.Add(new WeekDay(System.DayOfWeek.Thursday));
            }

            if ((recurrencePattern.DayOfWeek & DayOfWeek.Friday) > 0)
            {
                iCalRecurrencePattern.ByDay.Add(new WeekDay(System.DayOfWeek.Friday));
            }

            if ((recurrencePattern.DayOfWeek & DayOfWeek.Saturday) > 0)
            {
                iCalRecurrencePattern.ByDay.Add(new WeekDay(System.DayOfWeek.Saturday));
            }

            // Day of month and week ordinal are written only for monthly and yearly rules and are
            // dropped for any other frequency.
            if (iCalRecurrencePattern.Frequency == FrequencyType.Monthly || iCalRecurrencePattern.Frequency == FrequencyType.Yearly)
            {
                // Values outside 1 to 31 are not written.
                if (recurrencePattern.DayOfMonth > 0 && recurrencePattern.DayOfMonth < 32)
                {
                    iCalRecurrencePattern.ByMonthDay.Add(recurrencePattern.DayOfMonth);
                }

                // The ordinal is set as an offset on every BYDAY entry already added, so this must
                // run after the weekday block. A monthly Tuesday with Second gives BYDAY=2TU, and
                // Monday | Friday with Last gives -1MO,-1FR. With no weekdays set, the ordinal is
                // not written at all.
                if (recurrencePattern.WeekOfMonth == WeekOfMonth.First)
                {
                    foreach (WeekDay weekDay in iCalRecurrencePattern.ByDay)
                    {
                        weekDay.Offset = 1;
                    }
                }
                else if (recurrencePattern.WeekOfMonth == WeekOfMonth.Second)
                {
                    foreach (WeekDay weekDay in iCalRecurrencePattern.ByDay)
                    {
                        weekDay.Offset = 2;
                    }
                }
                else if (recurrencePattern.WeekOfMonth == WeekOfMonth.Third)
                {
                    foreach (WeekDay weekDay in iCalRecurrencePattern.ByDay)
                    {
                        weekDay.Offset = 3;
                    }
                }
                else if (recurrencePattern.WeekOfMonth == WeekOfMonth.Fourth)
                {
                    foreach (WeekDay weekDay in iCalRecurrencePattern.ByDay)
                    {
                        weekDay.Offset = 4;
                    }
                }
                else if (recurrencePattern.WeekOfMonth == WeekOfMonth.Last)
                {
                    foreach (WeekDay weekDay in iCalRecurrencePattern.ByDay)
                    {
                        weekDay.Offset = -1;
                    }
                }
            }

            // The month is written only for yearly rules, and only when it is in 1 to 12.
            if (iCalRecurrencePattern.Frequency == FrequencyType.Yearly)
            {
                if (recurrencePattern.MonthOfYear > 0 && recurrencePattern.MonthOfYear <= 12)
                {
                    iCalRecurrencePattern.ByMonth.Add(recurrencePattern.MonthOfYear);
                }
            }

            return iCalRecurrencePattern;
        }
        #endregion
    }
}
