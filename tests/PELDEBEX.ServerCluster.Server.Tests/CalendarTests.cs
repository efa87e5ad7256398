/*
 * Drives the server calendar through the client proxy as a new user, on the shared server fixture.
 * It builds a weekly series with one moved occurrence and one deleted occurrence, then a meeting
 * with a participant and an unread marker. It reads these back by id and by range, updates the
 * meeting and deletes the series. Every step after the inserts relies on the ids and user id
 * returned earlier.
 */
using System;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>The server calendar as the desktop client's calendar reaches it (ICalendarDB, CalendarCategoryDB).</summary>
    [Collection("Server")]
    public class CalendarTests
    {
        /// <summary>
        /// Shared by every test in the "Server" collection.
        /// </summary>
        private readonly ServerFixture _server;

        public CalendarTests(ServerFixture server) { _server = server; }

        [Fact]
        public void AppointmentsMadeMovedAndDeleted()
        {
            // A name unique to this run, so the user's calendar holds only what this test adds.
            var name = "cal" + Guid.NewGuid().ToString("N");
            // The fixture's login comes first; the connection then logs in with the same name and
            // "pw", returning the user id used for item and range reads.
            _server.Login(name);
            var connection = new ServerConnection(_server.Client.BaseAddress);
            var userId = connection.Login(name, "pw");
            var client = new ClientImpl(connection);
            // A Monday at 09:00 UTC, the start of the series.
            var monday = new DateTime(2030, 3, 4, 9, 0, 0, DateTimeKind.Utc);

            // Single throws unless the new user has exactly one category named "Business".
            var business = client.CalendarCategoryDB.ReadAll().Single(category => category.Name == "Business");
            // A weekly series with no end date, labelled Business.
            var review = client.CalendarDB.Insert(new CalendarLong
            {
                Calendar = new PELDEBEX.ServerCluster.Calendar.Calendar { Subject = "Weekly review", StartTime = monday, EndTime = monday.AddHours(1), RecurrenceType = RecurrenceType.InSeries, VisualLabelId = business.Id },
                Recurrence = new Recurrence { RecurrenceFrequency = RecurrenceFrequency.Weekly, DayOfWeek = PELDEBEX.ServerCluster.Calendar.DayOfWeek.Monday, Range = RecurrenceRange.NoEndDate, StartTime = monday, EndTime = monday.AddHours(1) }
            });
            // The second Monday is moved by an hour, the third is left out of the series.
            var moved = client.CalendarDB.Insert(new CalendarLong
            {
                Calendar = new PELDEBEX.ServerCluster.Calendar.Calendar { Subject = "Weekly review", StartTime = monday.AddDays(7).AddHours(1), EndTime = monday.AddDays(7).AddHours(2), RecurrenceType = RecurrenceType.OutOfSeriesException, RecurrenceId = review.Recurrence.Id, OriginalDate = monday.AddDays(7) }
            });
            // An occurrence with no times, marked OutOfSeries, removes the third Monday from the
            // series.
            client.CalendarDB.Insert(new CalendarLong
            {
                Calendar = new PELDEBEX.ServerCluster.Calendar.Calendar { Subject = "Weekly review", RecurrenceType = RecurrenceType.OutOfSeries, RecurrenceId = review.Recurrence.Id, OriginalDate = monday.AddDays(14) }
            });
            // Read with true brings back the recurrence with its exceptions.
            var exceptions = client.CalendarDB.Read(review.Id, true).Recurrence.RecurrenceExceptions;
            Assert.Equal(monday.AddDays(14), exceptions.Single(e => e.Deleted).OriginalDate);
            // The moved occurrence keeps its new time, an hour later on the second Monday.
            Assert.Equal(monday.AddDays(7).AddHours(1), exceptions.Single(e => !e.Deleted).CalendarLong.Calendar.StartTime);

            // A meeting inserted together with an incoming, unread new-item marker for the user.
            var visit = client.CalendarDB.Insert(new CalendarLong
            {
                Calendar = new PELDEBEX.ServerCluster.Calendar.Calendar
                {
                    Subject = "Site visit", StartTime = monday.AddHours(3), EndTime = monday.AddHours(4), CalendarType = CalendarType.Meeting,
                    Participants = new[] { new Participant { Email = "anna@client.test", Name = "Anna" } }
                }
            }, new ItemNew(userId, ItemType.Calendar, Guid.Empty, ItemDirection.Incoming, false, false));
            Assert.False(client.ItemNewDB.Read(visit.Id, ItemType.Calendar, userId, ItemDirection.Incoming).IsRead);

            // A week later the series falls again (its changed occurrence goes with it); the visit was on the first Monday only.
            var nextWeek = client.CalendarDB.ReadAllCalendarItemLong(userId, monday.AddDays(7), monday.AddDays(8));
            // Single also shows that the moved occurrence is not returned as a separate item.
            Assert.Equal(RecurrenceFrequency.Weekly, nextWeek.Single().Recurrence.RecurrenceFrequency);
            Assert.Equal(business.Id, nextWeek.Single().Calendar.VisualLabelId);
            var firstDay = client.CalendarDB.ReadAllCalendarItemLong(userId, monday.Date, monday.Date.AddDays(1));
            Assert.Equal("anna@client.test", firstDay.Single(c => c.Id == visit.Id).Calendar.Participants.Single().Email);

            // Start and end both move one day, to the Tuesday.
            visit.Calendar.StartTime = visit.Calendar.StartTime.AddDays(1);
            visit.Calendar.EndTime = visit.Calendar.EndTime.AddDays(1);
            client.CalendarDB.Update(visit);
            Assert.Equal(monday.AddDays(1).AddHours(3), client.CalendarDB.Read(visit.Id, false).Calendar.StartTime);
            // Deleting the series should leave only the visit, now on the Tuesday, within the
            // eight-day range.
            client.CalendarDB.Delete(review.Id);
            Assert.Equal(new[] { visit.Id }, client.CalendarDB.ReadAllCalendarItemLong(userId, monday.Date, monday.Date.AddDays(8)).Select(c => c.Id));
            // The moved occurrence is reported removed along with its series.
            Assert.All(client.CalendarDB.LoadAllCalendarSyncHeaders(userId, new[] { review.Id, moved.Id }), header => Assert.True(header.IsRemoved));

            // An appointment that was never saved cannot be changed.
            Assert.Throws<InvalidOperationException>(() => client.CalendarDB.Update(new CalendarLong { Calendar = new PELDEBEX.ServerCluster.Calendar.Calendar { Subject = "Lost" } }));
        }
    }
}
