using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraScheduler;
using PELDEBEX.Library.BaseSchedulerControl.SchedulerViews;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.Library.BaseSchedulerControl
{
    /// <summary>The body file of an appointment is needed: the handler fetches it and sets the record's TempLoc.</summary>
    public delegate void DownloadFileHandler(object sender, CalendarLong calendarLong);

    /// <summary>
    /// The calendar's scheduler: appointments open in FrmAppointment, which also asks whether the appointment is a
    /// meeting request whose invitation is sent to the linked entities (IfMeetingRequest, SendInvitation, read by the
    /// storage when it saves the appointment). The record behind an appointment is its custom field "LongCalendar".
    /// </summary>
    public class CtrlBaseScheduler : SchedulerControl
    {
        public const string RecordField = "LongCalendar";

        public CtrlBaseScheduler()
        {
            EditAppointmentFormShowing += (s, e) =>
            {
                e.Handled = true;
                var record = e.Appointment.CustomFields[RecordField] as CalendarLong;
                if (record?.Calendar != null && record.Calendar.BodyBinaryFileId != Guid.Empty && string.IsNullOrEmpty(record.TempLoc))
                    OnDownloadFile?.Invoke(this, record);
                using (var form = new FrmAppointment(this, e.Appointment))
                    form.ShowDialog(FindForm());
            };
        }

        /// <summary>Whether the next saved appointment is a meeting request to the linked entities.</summary>
        public bool IfMeetingRequest { get; set; }

        /// <summary>Whether the meeting request's invitation mail is sent.</summary>
        public bool SendInvitation { get; set; }

        public event DownloadFileHandler OnDownloadFile;

        /// <summary>The stand-in scheduler's reminders window follows its storage's EnableReminders (it closes when another
        /// user's calendar is shown), so there is nothing more to reset.</summary>
        public void ResetReminderForm()
        {
        }

        /// <summary>Opens a new appointment with the subject and the links that the request gives, starting at the
        /// next half hour; it is saved when its window is confirmed.</summary>
        public void CreateAppointment(NewAppointmentEventArgs args)
        {
            var appointment = Storage.CreateAppointment(AppointmentType.Normal);
            var now = DateTime.Now;
            appointment.Start = now.Date.AddMinutes(Math.Ceiling(now.TimeOfDay.TotalMinutes / 30) * 30);
            appointment.End = appointment.Start.AddMinutes(30);
            appointment.Subject = args.Subject;
            appointment.CustomFields[RecordField] = new CalendarLong
            {
                Calendar = new ServerCluster.Calendar.Calendar { CalendarType = CalendarType.Appointment },
                ItemRelations = (args.Entities ?? new List<Entity>())
                    .Select(e => new ItemRelation(e.EntityType, e.Id, ItemType.Calendar, Guid.Empty)).ToList()
            };
            ShowEditAppointmentForm(appointment);
        }
    }

    /// <summary>Asks the calendar for a new appointment: its subject and the entities it is linked to.</summary>
    public class NewAppointmentEventArgs : EventArgs
    {
        public NewAppointmentEventArgs(string subject, IList<Entity> entities)
        {
            Subject = subject;
            Entities = entities;
        }

        public string Subject { get; }
        public IList<Entity> Entities { get; }
    }
}
