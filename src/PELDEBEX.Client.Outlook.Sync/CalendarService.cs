/*
 * Exposes the AppointmentsPrivateByDefault setting by reading and writing it on the object
 * returned by CalendarSharing.InstanceOf() on every access.
 */
using PELDEBEX.Client.Config;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class CalendarService : ICalendarService
    {
        public bool AppointmentsPrivateByDefault
        {
            get => CalendarSharing.InstanceOf().AppointmentsPrivateByDefault;
            set => CalendarSharing.InstanceOf().AppointmentsPrivateByDefault = value;
        }
    }
}
