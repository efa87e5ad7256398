using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using PELDEBEX.ServerCluster.Calendar;

namespace PELDEBEX.Library.BaseSchedulerControl.SchedulerViews
{
    /// <summary>The calendar's appointment window: the scheduler's fields, and for an appointment linked to entities
    /// whether it is a meeting request with an invitation to them.</summary>
    public class FrmAppointment : AppointmentForm
    {
        private readonly CheckBox invite = new CheckBox { Name = "chkInvite", Text = "Send invitation", AutoSize = true };

        public FrmAppointment(CtrlBaseScheduler control, DevExpress.XtraScheduler.Appointment appointment) : base(control, appointment)
        {
            var record = appointment.CustomFields[CtrlBaseScheduler.RecordField] as CalendarLong;
            invite.Enabled = record?.ItemRelations.Any() == true;
            invite.Checked = invite.Enabled && record.Calendar?.CalendarType == CalendarType.Meeting;
            Fields.Controls.Add(invite);
            if (!string.IsNullOrEmpty(record?.TempLoc))
                Fields.Controls.Add(new Label { Name = "lblBody", Text = record.TempLoc, AutoSize = true });
        }

        protected override bool Save()
        {
            var scheduler = (CtrlBaseScheduler)Control;
            scheduler.IfMeetingRequest = scheduler.SendInvitation = invite.Checked;
            try
            {
                return base.Save();
            }
            finally
            {
                scheduler.IfMeetingRequest = scheduler.SendInvitation = false;
            }
        }
    }
}
