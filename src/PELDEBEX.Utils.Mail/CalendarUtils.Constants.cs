using Ical.Net;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using Ical.Net.Serialization;
using MailBee.Mime;
using PELDEBEX.Utils.Common;
using Attendee = PELDEBEX.Utils.Mail.Attendee;

namespace PELDEBEX.Utils.Mail
{
    /// <summary>
    /// Utility functions for parsing and encoding calendar events
    /// </summary>
    public static partial class CalendarUtils
    {
        public const string MailtoSchemeName = "mailto";

        /// <summary>Marks where a link to the event is appended to its description.</summary>
        public const string EventUrlTag = "[EventUrl]";
    }

}
