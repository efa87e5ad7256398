using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    /// Still use for backward compatibility.
    /// </summary>
    public class GoogleCalendar : AccountFolder
    {
        /// <summary>
        /// For windows time zone id, the recurrence event needs this.
        /// </summary>
        public string DefaultTimeZoneId { get; set; }

        /// <summary>
        /// Only for outlook only.
        /// </summary>
        public string EntryId { get; set; }

        /// <summary>
        /// The list of reminders.
        /// </summary>
        public List<EventReminder> Reminders { get; set; }
    }
}
