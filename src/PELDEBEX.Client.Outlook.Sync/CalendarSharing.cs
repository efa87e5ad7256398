namespace PELDEBEX.Client.Config
{
    /// <summary>
    /// The desktop client's calendar-sharing settings, one instance for the whole client.
    /// </summary>
    public class CalendarSharing
    {
        private static readonly CalendarSharing instance = new CalendarSharing();

        public static CalendarSharing InstanceOf()
        {
            return instance;
        }

        /// <summary>Whether a new appointment is private unless marked otherwise.</summary>
        public bool AppointmentsPrivateByDefault { get; set; }
    }
}
