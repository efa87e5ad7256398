/*
 * Converts attendees in both directions between the Ical.Net attendee type and this library's
 * Attendee, so calendar events can be read from and written to iCalendar data. On the Ical.Net
 * side the email is a mailto URI and the status and role are strings; here they are an address and
 * enums. Each direction does its own mapping, so a round trip keeps only the values that both
 * directions recognise.
 */
using System;
using PELDEBEX.Utils.Common;
using Attendee = PELDEBEX.Utils.Mail.Attendee;
using Attendee2 = Ical.Net.DataTypes.Attendee;

namespace PELDEBEX.Utils.Mail
{
    public static class AttendeeExtensions
    {
        #region Public methods

        public static Attendee ToAttendee(this Attendee2 icalAttendee)
        {
            Attendee attendee = new()
            {
                Name = icalAttendee.CommonName
            };

            if (icalAttendee.Value != null)
            {
                attendee.Email = icalAttendee.Value.AbsoluteUri.Substring(icalAttendee.Value.Scheme.Length + 1);
            }

            // Each status string is compared with StringUtils.EqualsInvariant against the known
            // constants in turn; an absent or unrecognised status falls through to None.
            if (StringUtils.EqualsInvariant(icalAttendee.ParticipationStatus, AttendeeICalParticipationStatus.NeedsAction))
            {
                attendee.Status = ParticipationStatus.NeedsAction;
            }
            else if (StringUtils.EqualsInvariant(icalAttendee.ParticipationStatus, AttendeeICalParticipationStatus.Accepted))
            {
                attendee.Status = ParticipationStatus.Accepted;
            }
            else if (StringUtils.EqualsInvariant(icalAttendee.ParticipationStatus, AttendeeICalParticipationStatus.Declined))
            {
                attendee.Status = ParticipationStatus.Declined;
            }
            else if (StringUtils.EqualsInvariant(icalAttendee.ParticipationStatus, AttendeeICalParticipationStatus.Tentative))
            {
                attendee.Status = ParticipationStatus.Tentative;
            }
            else if (StringUtils.EqualsInvariant(icalAttendee.ParticipationStatus, AttendeeICalParticipationStatus.Delegated))
            {
                attendee.Status = ParticipationStatus.Delegated;
            }
            else
            {
                attendee.Status = ParticipationStatus.None;
            }

            // An unrecognised role is read as Required, the same as an explicit Required.
            if (StringUtils.EqualsInvariant(icalAttendee.Role, AttendeeICalRole.Required))
            {
                attendee.Role = AttendeeRole.Required;
            }
            else if (StringUtils.EqualsInvariant(icalAttendee.Role, AttendeeICalRole.Optional))
            {
                attendee.Role = AttendeeRole.Optional;
            }
            else if (StringUtils.EqualsInvariant(icalAttendee.Role, AttendeeICalRole.NonParticipant))
            {
                attendee.Role = AttendeeRole.NonParticipant;
            }
            else
            {
                attendee.Role = AttendeeRole.Required;
            }

            attendee.Rsvp = icalAttendee.Rsvp;

            return attendee;
        }


        public static Attendee2 ToICalAttendee(this Attendee attendee)
        {
            Attendee2 icalAttendee = new();

            if (!string.IsNullOrWhiteSpace(attendee.Email))
            {
                icalAttendee.Value = new Uri($"{CalendarUtils.MailtoSchemeName}:{attendee.Email}");
            }

            icalAttendee.CommonName = attendee.Name;

            // Only these five statuses are written; None or any other value leaves
            // ParticipationStatus unset on the new attendee.
            if (attendee.Status == ParticipationStatus.Accepted
                 || attendee.Status == ParticipationStatus.Declined
                 || attendee.Status == ParticipationStatus.NeedsAction
                 || attendee.Status == ParticipationStatus.Tentative
                 || attendee.Status == ParticipationStatus.Delegated)
            {
                // NeedsAction is written from its constant; the other four are written as their
                // upper-cased enum name, so Tentative becomes "TENTATIVE".
                icalAttendee.ParticipationStatus = attendee.Status == ParticipationStatus.NeedsAction ? AttendeeICalParticipationStatus.NeedsAction : attendee.Status.ToString().ToUpper();
            }

            icalAttendee.Rsvp = attendee.Rsvp;

            // Only Optional and NonParticipant are written; Required leaves Role as the new object
            // has it, and ToAttendee maps anything but Optional or NonParticipant back to
            // Required.
            if (attendee.Role == AttendeeRole.Optional)
            {
                icalAttendee.Role = AttendeeICalRole.Optional;
            }

            if (attendee.Role == AttendeeRole.NonParticipant)
            {
                icalAttendee.Role = AttendeeICalRole.NonParticipant;
            }

            return icalAttendee;
        }
       
        #endregion
    }
}
