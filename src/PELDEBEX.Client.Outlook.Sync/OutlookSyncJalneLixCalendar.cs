/*
 * Specializes the generic sync wrapper for CalendarLong and adds no members.
 */
using PELDEBEX.ServerCluster.Calendar;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncJalneLixCalendar : OutlookSyncJalneLixEntity<CalendarLong>
    {
    }
}
