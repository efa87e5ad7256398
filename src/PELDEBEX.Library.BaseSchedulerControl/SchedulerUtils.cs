using System;
using DevExpress.XtraScheduler;
using PELDEBEX.Utils.Mail;
using MailWeekOfMonth = PELDEBEX.Utils.Mail.WeekOfMonth;
using RecurrenceType = PELDEBEX.ServerCluster.Calendar.RecurrenceType;
using WeekOfMonth = DevExpress.XtraScheduler.WeekOfMonth;

namespace PELDEBEX.Library.BaseSchedulerControl
{
    public static class SchedulerUtils
    {
        /// <summary>
        /// An appointment (not yet stored) made from an invitation: its subject, place, description and times in local
        /// time, and for a recurring invitation a series of the invitation's pattern.
        /// </summary>
        public static Appointment GetCalendarAppointment(SchedulerStorage storage, Event evt)
        {
            var pattern = evt.Pattern;
            var appointment = storage.CreateAppointment(pattern == null ? AppointmentType.Normal : AppointmentType.Pattern);
            appointment.Subject = evt.Subject;
            appointment.Location = evt.Location;
            appointment.Description = evt.Description;
            appointment.AllDay = evt.IsAllDay;
            appointment.Start = evt.IsAllDay ? evt.Start.LocalZonedDateTime : evt.Start.LocalSystemDateTime;
            appointment.End = evt.IsAllDay ? evt.End.LocalZonedDateTime : evt.End.LocalSystemDateTime;
            if (pattern != null)
            {
                var info = appointment.RecurrenceInfo;
                info.AllDay = appointment.AllDay;
                info.Start = appointment.Start;
                info.End = pattern.Range == PELDEBEX.Utils.Mail.RecurrenceRange.EndingByDate ? pattern.EndTime : appointment.End;
                info.Type = pattern.FrequencyType == Ical.Net.FrequencyType.Daily ? DevExpress.XtraScheduler.RecurrenceType.Daily
                    : pattern.FrequencyType == Ical.Net.FrequencyType.Weekly ? DevExpress.XtraScheduler.RecurrenceType.Weekly
                    : pattern.FrequencyType == Ical.Net.FrequencyType.Monthly ? DevExpress.XtraScheduler.RecurrenceType.Monthly
                    : DevExpress.XtraScheduler.RecurrenceType.Yearly;
                info.Periodicity = Math.Max(pattern.Interval, 1);
                info.Range = pattern.Count > 0 ? DevExpress.XtraScheduler.RecurrenceRange.OccurrenceCount
                    : pattern.Range == PELDEBEX.Utils.Mail.RecurrenceRange.EndingByDate ? DevExpress.XtraScheduler.RecurrenceRange.EndByDate
                    : DevExpress.XtraScheduler.RecurrenceRange.NoEndDate;
                if (pattern.Count > 0) info.OccurrenceCount = pattern.Count;
                // The mail pattern's weekday flags have the scheduler's values (Sunday 1 … Saturday 64).
                info.WeekDays = pattern.DayOfWeek == 0 ? (WeekDays)(1 << (int)appointment.Start.DayOfWeek) : (WeekDays)(int)pattern.DayOfWeek;
                info.DayNumber = pattern.DayOfMonth > 0 ? pattern.DayOfMonth : appointment.Start.Day;
                info.WeekOfMonth = pattern.WeekOfMonth == MailWeekOfMonth.None ? WeekOfMonth.None : (WeekOfMonth)(int)pattern.WeekOfMonth;
                info.Month = pattern.MonthOfYear > 0 ? pattern.MonthOfYear : appointment.Start.Month;
            }
            return appointment;
        }

        /// <summary>The record's place in a series for the scheduler's kind of appointment.</summary>
        public static RecurrenceType GetRecurrenceType(AppointmentType type)
        {
            switch (type)
            {
                case AppointmentType.Pattern: return RecurrenceType.InSeries;
                case AppointmentType.ChangedOccurrence: return RecurrenceType.OutOfSeriesException;
                case AppointmentType.DeletedOccurrence: return RecurrenceType.OutOfSeries;
                default: return RecurrenceType.NonRecurring;
            }
        }
    }
}
