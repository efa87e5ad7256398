/*
 * Converts organizers between Ical.Net and this library's Organizer. On read it strips the URI
 * scheme from the email and sent-by addresses; on write it prefixes Attendee.ICalMailtoScheme.
 */
using System;
using Ical.Net.DataTypes;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Mail
{
    public static class OrganizerExtensions
    {
        #region Public methods

        public static Organizer ToOrganizer(this Ical.Net.DataTypes.Organizer icalOrganizer)
        {
            Organizer organizer = new()
            {
                Name = icalOrganizer.CommonName
            };

            if (icalOrganizer.Value != null)
            {
                // The scheme is stripped the same way as for attendees, taken from AbsoluteUri.
                organizer.Email = icalOrganizer.Value.AbsoluteUri.Substring(icalOrganizer.Value.Scheme.Length + 1);
            }

            if (icalOrganizer.SentBy != null)
            {
                // SentBy is cut from OriginalString rather than AbsoluteUri, so the address keeps
                // the text as it was given to the URI.
                organizer.SentBy = icalOrganizer.SentBy.OriginalString.Substring(icalOrganizer.SentBy.Scheme.Length + 1);
            }

            return organizer;
        }


        public static Ical.Net.DataTypes.Organizer ToICalOrganizer(this Organizer organizer)
        {
            // A blank email or sent-by becomes a null URI rather than a bare scheme.
            return new Ical.Net.DataTypes.Organizer()
            {
                CommonName = organizer.Name,
                Value = string.IsNullOrWhiteSpace(organizer.Email) ? null : new Uri(Attendee.ICalMailtoScheme + organizer.Email),
                SentBy = string.IsNullOrWhiteSpace(organizer.SentBy) ? null : new Uri(Attendee.ICalMailtoScheme + organizer.SentBy)
            };
        }
        #endregion
    }
}
