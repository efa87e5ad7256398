/*
 * Round-trips mail through files on disk. A MailMessage is built, saved and reloaded, and raw text
 * written to temporary .eml files is parsed. Delivery status reports are read by
 * DeliveryStatusService, and calendar invitations and recurrence rules are written and read back
 * with CalendarUtils.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail.Interface.Message;
using Xunit;

namespace PELDEBEX.Utils.Mail.Tests
{
    /// <summary>MIME build and parse, bounce (DSN) reading and the iCal invitation round trip.</summary>
    public class MessageTests
    {
        /// <summary>
        /// Newlines become CRLF so the text has mail line endings. With no text, only a fresh path
        /// is returned and no file is written.
        /// </summary>
        private static string TempFile(string text = null)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".eml");
            if (text != null) File.WriteAllText(file, text.Replace("\n", "\r\n"));
            return file;
        }

        [Fact]
        public void Message_SavedAndLoaded_KeepsAddressesHeadersImportanceAndAttachment()
        {
            string document = TempFile();
            File.WriteAllBytes(document, new byte[] { 1, 2, 3, 4 });
            var userId = Guid.NewGuid();
            var message = new MailMessage { Subject = "Angebot für Müller", BodyHtmlText = "<html><body><p>Hallo</p></body></html>", BodyPlainText = "Hallo" };
            message.SetFrom("sales@peldebex.test", "Sales");
            // A comma-separated list mixing a display name form and a bare address; both become To
            // recipients.
            message.AddToFromString("Anna <anna@client.test>, bob@client.test");
            message.AddCc("carl@client.test", "Carl");
            message.AddAttachment(document, "quote.pdf");
            message.Importance = Importance.High;
            message.UserId = userId;
            message.EmailDirection = EmailDirection.Outgoing;
            // Saved as UTC and compared below with an unspecified-kind value of the same clock
            // time, which passes because DateTime equality compares ticks and ignores Kind.
            message.Date = new DateTime(2026, 3, 2, 9, 30, 0, DateTimeKind.Utc);
            string file = TempFile();
            Assert.True(message.Save(file));

            var loaded = new MailMessage(file);
            Assert.Equal("Angebot für Müller", loaded.Subject);
            // Both friendly strings join with "; ", and the name form falls back to the address
            // when a recipient has no name.
            Assert.Equal("anna@client.test; bob@client.test", loaded.ToAddressFriendlyString);
            Assert.Equal("Anna; bob@client.test", loaded.ToNameFriendlyString);
            Assert.Equal("Carl", loaded.Cc.Single().Name);
            Assert.Equal("sales@peldebex.test", loaded.FromAddress);
            Assert.Equal(Importance.High, loaded.Importance);
            Assert.Equal(userId, loaded.UserId);
            // UserId travels as the GUID string in the custom X-JalneLix-UserID header.
            Assert.Equal(userId.ToString(), loaded.GetHeader("X-JalneLix-UserID"));
            Assert.Equal(EmailDirection.Outgoing, loaded.EmailDirection);
            Assert.Equal(new DateTime(2026, 3, 2, 9, 30, 0), loaded.Date);
            Assert.Contains("<p>Hallo</p>", loaded.BodyHtmlText);
            var attachment = (Attachment)loaded.Attachments.Single();
            Assert.Equal("quote.pdf", attachment.Filename);
            // The attachment bytes must come back exactly from the saved file.
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, attachment.GetData());
            Assert.True(loaded.HasAttachment);
        }

        [Fact]
        public void Message_LoadedFromFile_RestoresBccFromSentToAndTakesDeliveryFailedFlag()
        {
            string file = TempFile("From: a@x.test\nTo: b@x.test\nX-JalneLix-BccFriendlyString: Boss <boss@x.test>\nDelivery-Status: yes\nSubject: s\n\nbody\n");

            var message = new MailMessage(file);

            // Bcc is rebuilt from the friendly-string header. After load, the sent-to and
            // delivery-failed header accessors return null while Bcc and IsDeliveryFailed carry
            // the values.
            Assert.Equal("boss@x.test", message.Bcc.Single().Address);
            Assert.Null(message.GetHeader(EmailHeaderType.XSentTo));
            Assert.True(message.IsDeliveryFailed);
            Assert.Null(message.GetHeader(EmailHeaderType.DeliveryFailed));
        }

        /// <summary>
        /// A multipart/report bounce in three parts: readable text, the delivery-status block with
        /// an envelope id and a failed recipient, and the original message with its Message-ID.
        /// </summary>
        private const string FailedDsn = @"From: MAILER-DAEMON@mx.client.test
To: sales@peldebex.test
Subject: Undelivered Mail Returned to Sender
MIME-Version: 1.0
Content-Type: multipart/report; report-type=delivery-status; boundary=""b1""

--b1
Content-Type: text/plain

The mail system could not deliver your message.

--b1
Content-Type: message/delivery-status

Reporting-MTA: dns; mx.client.test
Original-Envelope-Id: env-42

Final-Recipient: rfc822; nobody@client.test
Action: failed
Status: 5.1.1

--b1
Content-Type: message/rfc822

From: sales@peldebex.test
To: nobody@client.test
Subject: Offer
Message-ID: <offer-1@peldebex.test>

Offer text
--b1--
";

        [Fact]
        public void Bounce_FailedRecipient_IsNotDeliveredAndNamesTheOriginalMessage()
        {
            IDeliveryStatusService service = new DeliveryStatusService();

            // Action: failed gives not delivered. The Message-ID of the enclosed original is
            // reported even though the report also carries an envelope id.
            var status = service.GetDeliveryStatus(new MailMessage(TempFile(FailedDsn)));

            Assert.False(status.IsDelivered);
            Assert.Equal("<offer-1@peldebex.test>", status.OriginalMessageId);
        }

        [Fact]
        public void Bounce_DeliveredReportWithoutOriginal_IsDeliveredAndNamesTheEnvelope()
        {
            // The status lines are switched to delivered, and the text is cut at the index where
            // the message/rfc822 boundary stands in FailedDsn and then closed with the final
            // boundary.
            string dsn = FailedDsn.Replace("Action: failed\nStatus: 5.1.1", "Action: delivered\nStatus: 2.0.0")
                .Substring(0, FailedDsn.IndexOf("--b1\nContent-Type: message/rfc822", StringComparison.Ordinal)) + "--b1--\n";

            var status = new DeliveryStatusService().GetDeliveryStatus(new MailMessage(TempFile(dsn)));

            Assert.True(status.IsDelivered);
            // With no enclosed original left, the Original-Envelope-Id names the message instead.
            Assert.Equal("env-42", status.OriginalMessageId);
            // A plain message that is no report gives null rather than a status.
            Assert.Null(new DeliveryStatusService().GetDeliveryStatus(new MailMessage(TempFile("From: a@x.test\nSubject: hello\n\nhi\n"))));
        }

        [Fact]
        public void Invitation_WrittenToEmlAndReadBack_KeepsTheEvent()
        {
            // Built from UTC in the local zone, so the checks below compare UtcDateTime and hold
            // in any machine time zone.
            var start = ZonedDateTime.BuildFromUtcDateTime(new DateTime(2026, 4, 6, 8, 0, 0, DateTimeKind.Utc), TimeZoneInfo.Local);
            var end = ZonedDateTime.BuildFromUtcDateTime(new DateTime(2026, 4, 6, 9, 30, 0, DateTimeKind.Utc), TimeZoneInfo.Local);
            // Every second week on Monday and Wednesday, ending after six occurrences.
            var pattern = new RecurrencePattern { FrequencyType = Ical.Net.FrequencyType.Weekly, Interval = 2, DayOfWeek = DayOfWeek.Monday | DayOfWeek.Wednesday, Range = RecurrenceRange.EndingAfterCount, Count = 6 };
            var organizer = new NameAddress("Sales Team", "sales@peldebex.test");
            // The attendee name holds a comma and the subject a semicolon, both special in
            // iCalendar text, so the round trip shows they are kept whole.
            var participants = new List<NameAddress> { new NameAddress("Anna, Client", "anna@client.test") };
            // The last name-address becomes the organizer's sent-by, and Tentative becomes the
            // attendee's status, as the assertions below read them.
            Event invitation = CalendarUtils.CreateEvent(CalendarMethod.REQUEST, "uid-7@peldebex.test", start, end, "Review; budget", "Room 1",
                "<html><body>Agenda:\nitems</body></html>", pattern, organizer, participants, new NameAddress("", "assistant@peldebex.test"), ParticipationStatus.Tentative);

            // Writes the invitation as an .eml into the temp folder and returns its path.
            // MailMessage then parses the calendar part back into an Event.
            string file = CalendarUtils.ConvertICSToEml(invitation, "Review", "Agenda", organizer, participants, null, Path.GetTempPath());
            Event read = new MailMessage(file).Event;

            Assert.Equal(CalendarMethod.REQUEST, read.Method);
            Assert.Equal("uid-7@peldebex.test", read.UID);
            Assert.Equal(start.UtcDateTime, read.Start.UtcDateTime);
            Assert.Equal(end.UtcDateTime, read.End.UtcDateTime);
            Assert.Equal("Review; budget", read.Subject);
            Assert.Equal("Room 1", read.Location);
            // The HTML wrapper is gone from the description read back, leaving the inner text with
            // its newline.
            Assert.Equal("Agenda:\nitems", read.Description);
            Assert.Equal("sales@peldebex.test", read.Organizer.Email);
            Assert.Equal("Sales Team", read.Organizer.Name);
            Assert.Equal("assistant@peldebex.test", read.Organizer.SentBy);
            var attendee = read.Attendees.Single();
            Assert.Equal("anna@client.test", attendee.Email);
            Assert.Equal("Anna, Client", attendee.Name);
            Assert.Equal(ParticipationStatus.Tentative, attendee.Status);
            Assert.Equal(AttendeeRole.Required, attendee.Role);
            Assert.True(attendee.Rsvp);
            Assert.Equal(DayOfWeek.Monday | DayOfWeek.Wednesday, read.Pattern.DayOfWeek);
            Assert.Equal(2, read.Pattern.Interval);
            Assert.Equal(RecurrenceRange.EndingAfterCount, read.Pattern.Range);
            Assert.Equal(6, read.Pattern.Count);
        }

        [Fact]
        public void RecurrenceRule_MonthlyOnNthWeekdayUntilDate_RoundTrips()
        {
            // Every third month on the last Tuesday, until the given UTC end.
            var pattern = new RecurrencePattern
            {
                FrequencyType = Ical.Net.FrequencyType.Monthly, Interval = 3, DayOfWeek = DayOfWeek.Tuesday, WeekOfMonth = WeekOfMonth.Last,
                Range = RecurrenceRange.EndingByDate, EndTime = new DateTime(2026, 12, 31, 0, 0, 0, DateTimeKind.Utc)
            };

            string rule = CalendarUtils.SerializeRecurrencePattern(pattern);
            var read = CalendarUtils.DeserializeRecurrencePattern(rule);

            // WeekOfMonth.Last is written as -1 before the day code, and UNTIL is the UTC end time
            // with a Z suffix.
            Assert.Equal("RRULE:FREQ=MONTHLY;UNTIL=20261231T000000Z;INTERVAL=3;BYDAY=-1TU", rule);
            Assert.Equal(WeekOfMonth.Last, read.WeekOfMonth);
            Assert.Equal(DayOfWeek.Tuesday, read.DayOfWeek);
            Assert.Equal(RecurrenceRange.EndingByDate, read.Range);
            Assert.Equal(pattern.EndTime, read.EndTime);
        }
    }
}
