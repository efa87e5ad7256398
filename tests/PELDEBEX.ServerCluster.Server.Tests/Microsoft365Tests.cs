/*
 * Runs the Microsoft 365 sync services taken from the server's object context against a local
 * GraphService listening on a free loopback port. StandIn points the global configuration's login
 * and Graph addresses at that service, so each test that talks to Graph creates it first and
 * disposes it at the end. Each account is saved with an access token that expired an hour earlier,
 * so the first Graph call needs a refresh. Sync passes run directly and block on Wait. Several
 * tests run two passes with edits made on each side in between.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.ServerCluster.Sync.Microsoft365;
using PELDEBEX.Utils.Common;
using MicrosoftGraph.StandIn;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>
    /// The Microsoft 365 sync from the server's object graph: its accounts and tokens stored, the user's licence that
    /// the account factory asks (refused without a licence file), the token refresh and
    /// mail sent through the mailbox and a contact and a calendar pass each way against the Graph stand-in.
    /// </summary>
    [Collection("Server")]
    public sealed class Microsoft365Tests
    {
        private readonly ServerFixture _server;

        public Microsoft365Tests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// Resolves by type rather than by a registered id.
        /// </summary>
        private T Get<T>() => _server.Host.Context.GetObject<T>();

        /// <summary>
        /// Each account gets a new unique address and, unless an owner is passed, a random owner id
        /// that belongs to no user. Its refresh token r1 matches the one StandIn gives
        /// GraphService, and its access token has already expired.
        /// </summary>
        private Microsoft365Account SaveAccount(Guid? ownerId = null)
        {
            var address = "m" + Guid.NewGuid().ToString("N") + "@mailbox.test";
            var account = new Microsoft365Account { OwnerId = ownerId ?? Guid.NewGuid(), EmailAddress = address, AutoSync = true, Token = new Microsoft365Token { RefreshToken = "r1", AccessToken = "a1", ExpiredDate = DateTime.Now.AddHours(-1) } };
            Get<IAccountService>().Save(account);
            return account;
        }

        [Fact]
        public void AccountAndTokenLoadedForTheMonitor()
        {
            var account = SaveAccount();

            // LoadAllMicrosoft365Account returns every stored account, so Single picks this one by
            // id.
            var loaded = Get<ISyncAccountService>().LoadAllMicrosoft365Account().Result.Single(a => a.Id == account.Id);

            Assert.Equal(account.EmailAddress, loaded.EmailAddress);
            Assert.Equal("r1", Get<ISyncAccountService>().GetMicrosoft365Token(account.Id).RefreshToken);
        }

        [Fact]
        public void AccountOfAnUnlicensedUserIsRefused()
        {
            // The factory is built by hand. The owner from SaveAccount holds no licence, so
            // refreshing that account throws UnauthorizedAccessException.
            var factory = new Microsoft365AccountSyncServiceFactory(null, Get<ISyncAccountProgressServiceFactory>(), Get<ISyncAccountEventService>(),
                Get<IMicrosoft365EmailSendService>(), Get<IEmailSyncEventService>(), Get<IUserLicenseService>());

            Assert.Throws<UnauthorizedAccessException>(() => factory.RefreshMicrosoft365Account(new[] { SaveAccount() }).GetAwaiter().GetResult());
        }

        /// <summary>A refresh that keeps the refresh token and hands out a new access token.</summary>
        private sealed class KeptRefreshToken : IMicrosoft365TokenRefreshService
        {
            /// <summary>
            /// Returns the refresh token it was given and a new access token a2, valid for an hour,
            /// so the replacement can be checked without Graph.
            /// </summary>
            public System.Threading.Tasks.Task<Microsoft365Token> Refresh(string refreshToken) =>
                System.Threading.Tasks.Task.FromResult(new Microsoft365Token { RefreshToken = refreshToken, AccessToken = "a2", ExpiredDate = DateTime.Now.AddHours(1) });
        }

        [Fact]
        public void AnExpiredAccessTokenIsReplacedWhenTheRefreshTokenIsKept()
        {
            var account = SaveAccount();
            // The provider finds the stored token expired, refreshes it, returns a2 and writes it
            // back, as the read through the account service shows.
            var provider = new Microsoft365AccessTokenProvider(new KeptRefreshToken(), Get<ISyncAccountService>(), account.Id);

            Assert.Equal("a2", provider.GetAuthorizationTokenAsync(new Uri("https://graph.test/")).Result);
            Assert.Equal("a2", Get<ISyncAccountService>().GetMicrosoft365Token(account.Id).AccessToken);
        }

        private GraphService StandIn()
        {
            // GraphService takes a free port, the client id, the secret and the refresh token it
            // first accepts. The four settings point the server's OAuth client and Graph calls at
            // it.
            var graph = new GraphService(Loopback.FreePort(), "client", "secret", "r1");
            GlobalConfiguration.Configuration["Microsoft365OAuthClientId"] = "client";
            GlobalConfiguration.Configuration["Microsoft365OAuthClientSecret"] = "secret";
            GlobalConfiguration.Configuration["Microsoft365LoginAddress"] = graph.BaseUrl;
            GlobalConfiguration.Configuration["Microsoft365GraphAddress"] = graph.GraphUrl;
            return graph;
        }

        [Fact]
        public void RefreshRotatesTheTokenAndAStaleOneIsRefused()
        {
            using (var graph = StandIn())
            {
                // The first refresh with r1 succeeds and returns the rotated refresh token and the
                // new access token that GraphService exposes.
                var token = Get<IMicrosoft365TokenRefreshService>().Refresh("r1").Result;

                Assert.Equal(graph.RefreshToken, token.RefreshToken);
                Assert.Equal(graph.AccessToken, token.AccessToken);
                // Reusing r1 after the rotation fails, and GraphService counts exactly one refused
                // refresh.
                Assert.ThrowsAny<Exception>(() => Get<IMicrosoft365TokenRefreshService>().Refresh("r1").GetAwaiter().GetResult());
                Assert.Equal(1, graph.Refused);
            }
        }

        [Fact]
        public void MailSentThroughTheMailbox()
        {
            using (var graph = StandIn())
            {
                var account = SaveAccount();
                var eml = Path.GetTempFileName();
                // A minimal MIME message with From, To, Subject and an HTML body is written to a
                // temp file, because SendEmail takes a file path.
                File.WriteAllText(eml, "From: Owner <" + account.EmailAddress + ">\r\nTo: friend@crm.test\r\nSubject: Hello 365\r\nContent-Type: text/html\r\n\r\n<p>Hi</p>\r\n");

                // SendEmail by account id runs inside this using block, after the account's sender
                // is created and initialised.
                using (var sender = new Microsoft365AccountEmailSendService(account, Get<IEmailSyncEventService>(), Get<IMicrosoft365EmailSendService>()))
                {
                    sender.Init();
                    Get<ISyncAccountEmailSendService>().SendEmail(account.Id, eml).Wait();
                }

                Assert.Equal("Hello 365", (string)graph.Sent.Single()["subject"]);
                // Sending had to refresh the expired token, so the stored refresh token is now the
                // one GraphService rotated to.
                Assert.Equal(graph.RefreshToken, Get<ISyncAccountService>().GetMicrosoft365Token(account.Id).RefreshToken);
            }
        }

        [Fact]
        public void MailboxMessageWrittenToTheCaptureFolder()
        {
            using (var graph = StandIn())
            {
                var account = SaveAccount();
                // Only the inbox is synced, for messages after one day ago. The subject holds a
                // new GUID so this test's captured files can be told apart.
                account.Config = new Microsoft365Config { EmailSyncConfig = { IsEnabled = true, SyncAfter = DateTime.Now.AddDays(-1) }, EmailSyncFolders = { new Microsoft365Folder { Id = "inbox" } } };
                var subject = "Order " + Guid.NewGuid().ToString("N");
                graph.ReceiveMessage("inbox", "From: friend@crm.test\r\nTo: " + account.EmailAddress + "\r\nSubject: " + subject + "\r\n\r\nHi\r\n");

                // Two passes with a reply arriving in between. Both messages must be captured, so
                // the second pass picks up the message that came after the first.
                Action pass = () => Get<IMicrosoft365EmailSyncService>().Sync(account, Get<ISyncAccountProgressServiceFactory>().Get(account.Id), CancellationToken.None).Wait();
                pass();
                graph.ReceiveMessage("inbox", "From: friend@crm.test\r\nSubject: Re: " + subject + "\r\n\r\nHi\r\n");
                pass();

                // The capture folder is shared, so files are matched by subject text; the reply's
                // subject also contains the original subject. Each file must carry the owner id.
                var emls = Directory.GetFiles(Get<IEmailSyncService>().MailFolder, "*.eml").Select(File.ReadAllText).Where(t => t.Contains(subject)).ToList();
                Assert.Equal(2, emls.Count);
                Assert.All(emls, eml => Assert.Contains(account.OwnerId.ToString(), eml));
            }
        }

        [Fact]
        public void ContactsPassBothWays()
        {
            using (var graph = StandIn())
            {
                // A real user logs in. Its id, read from the COOKIE_USER header, becomes the
                // account owner, so that user can read the imported contact over the API.
                var owner = _server.Login("m365" + Guid.NewGuid().ToString("N").Substring(0, 8));
                var account = SaveAccount(Guid.Parse(owner.Headers.GetValues(ContextHeader.COOKIE_USER).Single()));
                account.Enabled = true;
                // Only adds are enabled, in both directions; updates stay off in this test.
                account.Config = new Microsoft365Config { ContactSyncConfig = { IsEnabled = true, IsSyncAddFromExternal = true, IsSyncAddFromJalneLix = true } };
                graph.SaveContact(new JObject { ["givenName"] = "Mia", ["emailAddresses"] = new JArray(new JObject { ["address"] = "mia@mailbox.test" }) });
                Get<Client.IContactService>().Save(new ContactLong
                {
                    Contact = new Entity.Contact { FirstName = "Carl", OwnerId = account.OwnerId },
                    EmailAddresses = { new EmailAddress { Email = "carl@crm.test" } },
                    OwnerEntity = new Object.Entity(Object.EntityType.WebUser, account.OwnerId)
                }, false);

                Get<IMicrosoft365ContactSyncService>().Sync(account, Get<ISyncAccountProgressServiceFactory>().Get(account.Id), CancellationToken.None).Wait();

                // LoadAllHeaders from DateTime.MinValue returns all of the owner's contact
                // headers. The one with the mailbox contact's address proves the contact reached
                // the CRM.
                var crm = Get<IContactSyncService>().LoadAllHeaders(account.OwnerId, DateTime.MinValue).Result.Single(h => h.EmailAddresses.Contains("mia@mailbox.test"));
                Assert.Equal("Mia", (string)_server.Call(owner, System.Net.Http.HttpMethod.Get, "api/Contact/" + crm.Id)["firstName"]);
                // The CRM contact was created in Graph with its given name and address.
                Assert.Contains(graph.Contacts.Values, c => (string)c["emailAddresses"][0]["address"] == "carl@crm.test" && (string)c["givenName"] == "Carl");
            }
        }

        [Fact]
        public void ContactEditsCarriedOverOnTheNextPass()
        {
            using (var graph = StandIn())
            {
                var account = SaveAccount();
                account.Enabled = true;
                // Unlike the add-only test, updates are enabled in both directions as well.
                account.Config = new Microsoft365Config { ContactSyncConfig = { IsEnabled = true, IsSyncAddFromExternal = true, IsSyncAddFromJalneLix = true, IsSyncUpdateFromExternal = true, IsSyncUpdateFromJalneLix = true } };
                var mia = graph.SaveContact(new JObject { ["givenName"] = "Mia", ["emailAddresses"] = new JArray(new JObject { ["address"] = "mia@mailbox.test" }) });
                var carl = Get<Client.IContactService>().Save(new ContactLong
                {
                    Contact = new Entity.Contact { FirstName = "Carl", OwnerId = account.OwnerId },
                    EmailAddresses = { new EmailAddress { Email = "carl@crm.test" } },
                    OwnerEntity = new Object.Entity(Object.EntityType.WebUser, account.OwnerId)
                }, false);
                Action pass = () => Get<IMicrosoft365ContactSyncService>().Sync(account, Get<ISyncAccountProgressServiceFactory>().Get(account.Id), CancellationToken.None).Wait();
                pass();
                Thread.Sleep(1000); // the CRM keeps its changes' times to the second

                // Saving with an existing id changes that Graph contact's given name. The CRM
                // contact is edited through the service, so each side holds one change for the
                // second pass.
                graph.SaveContact(new JObject { ["id"] = mia["id"], ["givenName"] = "Mina" });
                carl = Get<Client.IContactService>().Get(carl.Contact.Id);
                carl.Contact.FirstName = "Carlo";
                Get<Client.IContactService>().Update(carl);
                pass();

                var crm = Get<IContactSyncService>().LoadAllHeaders(account.OwnerId, DateTime.MinValue).Result.Single(h => h.EmailAddresses.Contains("mia@mailbox.test"));
                Assert.Equal("Mina", Get<Client.IContactService>().Get(crm.Id).Contact.FirstName);
                Assert.Equal("Carlo", (string)graph.Contacts.Values.Single(c => (string)c["emailAddresses"][0]["address"] == "carl@crm.test")["givenName"]);
            }
        }

        /// <summary>An event of the mailbox's calendar, as its owner makes it in Outlook.</summary>
        private static JObject SaveReview(GraphService graph) => graph.SaveEvent("calendar", new JObject
        {
            ["subject"] = "Review", ["start"] = new JObject { ["dateTime"] = "2026-12-21T09:00:00.0000000", ["timeZone"] = "UTC" },
            ["end"] = new JObject { ["dateTime"] = "2026-12-21T10:00:00.0000000", ["timeZone"] = "UTC" }
        });

        [Fact]
        public void CalendarPassBothWays()
        {
            using (var graph = StandIn())
            {
                var account = SaveAccount();
                account.Enabled = true;
                account.Config = new Microsoft365Config
                {
                    CalendarSyncConfig = { IsEnabled = true, IsSyncAddFromExternal = true, IsSyncAddFromJalneLix = true, DefaultTimeZone = "UTC" },
                    CalendarSyncFolders = { new Microsoft365Folder { Id = "calendar", IsDefault = true } }
                };
                SaveReview(graph);
                // The CRM appointment has no counterpart in Graph before the pass; the review
                // event has none in the CRM.
                Get<Calendar.ICalendarLongService>().Save(new Calendar.CalendarLong
                {
                    Calendar = new Calendar.Calendar { Subject = "Lunch", OwnerId = account.OwnerId, StartTime = new DateTime(2026, 12, 22, 12, 0, 0), EndTime = new DateTime(2026, 12, 22, 13, 0, 0) }
                }, null);

                Get<IMicrosoft365CalendarSyncService>().Sync(account, Get<ISyncAccountProgressServiceFactory>().Get(account.Id), CancellationToken.None).Wait();

                // Reads the owner's items whose times fall inside the given range, which covers
                // both appointments.
                var crm = Get<Calendar.ICalendarLongService>().ReadAllCalendarItemLong(account.OwnerId, new DateTime(2026, 12, 1), new DateTime(2027, 1, 1));
                Assert.Contains(crm, c => c.Calendar.Subject == "Review" && c.Calendar.StartTime == new DateTime(2026, 12, 21, 9, 0, 0));
                // The CRM appointment lands in the Graph calendar whose id is the default
                // folder's.
                Assert.Contains(graph.Events.Values, e => (string)e["subject"] == "Lunch" && (string)e["calendarId"] == "calendar");
            }
        }

        /// <summary>
        /// Saves an account with calendar adds and updates enabled in both directions and one
        /// default UTC folder.
        /// </summary>
        private Microsoft365Account CalendarAccount(Guid? ownerId = null)
        {
            var account = SaveAccount(ownerId);
            account.Enabled = true;
            account.Config = new Microsoft365Config
            {
                CalendarSyncConfig = { IsEnabled = true, IsSyncAddFromExternal = true, IsSyncAddFromJalneLix = true, IsSyncUpdateFromExternal = true, IsSyncUpdateFromJalneLix = true, DefaultTimeZone = "UTC" },
                CalendarSyncFolders = { new Microsoft365Folder { Id = "calendar", IsDefault = true } }
            };
            return account;
        }

        /// <summary>
        /// Runs one calendar pass for the account and blocks until it ends.
        /// </summary>
        private void CalendarPass(Microsoft365Account account) =>
            Get<IMicrosoft365CalendarSyncService>().Sync(account, Get<ISyncAccountProgressServiceFactory>().Get(account.Id), CancellationToken.None).Wait();

        [Fact]
        public void AppointmentEditsCarriedOverOnTheNextPass()
        {
            using (var graph = StandIn())
            {
                var account = CalendarAccount();
                var review = SaveReview(graph);
                var calendars = Get<Calendar.ICalendarLongService>();
                var lunch = calendars.Save(new Calendar.CalendarLong
                {
                    Calendar = new Calendar.Calendar { Subject = "Lunch", OwnerId = account.OwnerId, StartTime = new DateTime(2026, 12, 22, 12, 0, 0), EndTime = new DateTime(2026, 12, 22, 13, 0, 0) }
                }, null);
                CalendarPass(account);
                Thread.Sleep(1000); // the CRM keeps its changes' times to the second

                // Saving with null for the folder and an existing id edits that event. The final
                // check finds only two events, so no event was added.
                graph.SaveEvent(null, new JObject { ["id"] = review["id"], ["subject"] = "Review moved" });
                lunch = calendars.Get(lunch.Calendar.Id);
                lunch.Calendar.Subject = "Lunch moved";
                calendars.Update(lunch);
                CalendarPass(account);

                var crm = calendars.ReadAllCalendarItemLong(account.OwnerId, new DateTime(2026, 12, 1), new DateTime(2027, 1, 1));
                // Both sides end with the same two subjects, so each edit reached the other side
                // without creating a duplicate.
                Assert.Equal(new[] { "Lunch moved", "Review moved" }, crm.Select(c => c.Calendar.Subject).OrderBy(n => n));
                Assert.Equal(new[] { "Lunch moved", "Review moved" }, graph.Events.Values.Select(e => (string)e["subject"]).OrderBy(n => n));
            }
        }

        [Fact]
        public void SecondCalendarPassChangesNoAppointmentFromTheMailbox()
        {
            using (var graph = StandIn())
            {
                var account = CalendarAccount();
                SaveReview(graph);
                CalendarPass(account);
                var calendars = Get<Calendar.ICalendarLongService>();
                // Version of the one appointment imported by the first pass. A second pass with no
                // change on either side must leave it as it is, so an unchanged Graph event is not
                // written again.
                var version = calendars.ReadAllCalendarItemLong(account.OwnerId, new DateTime(2026, 12, 1), new DateTime(2027, 1, 1)).Single().Calendar.Version;

                CalendarPass(account);

                Assert.Equal(version, calendars.ReadAllCalendarItemLong(account.OwnerId, new DateTime(2026, 12, 1), new DateTime(2027, 1, 1)).Single().Calendar.Version);
            }
        }

        [Fact]
        public void AppointmentWithADescriptionFromTheWordPressSiteReachesTheMailbox()
        {
            using (var graph = StandIn())
            using (var site = new WordPressTests(_server))
            {
                // The WordPress site fixture is disposed with the graph; the appointment made
                // through the site gives the owner for the account.
                var appointment = site.SiteAppointment();
                var account = CalendarAccount(appointment.OwnerId);

                CalendarPass(account);

                // The Graph event's body holds the appointment's description, and the state of the
                // single synced item records success.
                Assert.Contains("Agenda", (string)graph.Events.Values.Single(e => (string)e["subject"] == appointment.Subject)["body"]["content"]);
                Assert.Equal(Sync.Import.SyncEntityState.SyncSuccess, Get<IMicrosoft365CalendarSyncEntityStateService>().LoadAll(account).Result.Single().LastCircleEntityState);
            }
        }

        [Fact]
        public void AppointmentFromTheCrmChangedInTheMailboxNotFailed()
        {
            using (var graph = StandIn())
            {
                var account = CalendarAccount();
                var calendars = Get<Calendar.ICalendarLongService>();
                var lunch = calendars.Save(new Calendar.CalendarLong
                {
                    Calendar = new Calendar.Calendar { Subject = "Lunch", OwnerId = account.OwnerId, StartTime = new DateTime(2026, 12, 23, 14, 0, 0), EndTime = new DateTime(2026, 12, 23, 15, 0, 0) }
                }, null);
                CalendarPass(account);

                // After the first pass the CRM appointment is the only Graph event, so Single
                // takes its key before the subject is changed in the mailbox.
                graph.SaveEvent(null, new JObject { ["id"] = graph.Events.Keys.Single(), ["subject"] = "Lunch changed" });
                CalendarPass(account);

                // The mailbox edit reaches the CRM appointment, and the item's last state stays a
                // success.
                Assert.Equal("Lunch changed", calendars.Get(lunch.Calendar.Id).Calendar.Subject);
                Assert.Equal(Sync.Import.SyncEntityState.SyncSuccess, Get<IMicrosoft365CalendarSyncEntityStateService>().LoadAll(account).Result.Single().LastCircleEntityState);
            }
        }

        [Fact]
        public void SeriesWithChangedAndDeletedOccurrencesPassBothWays()
        {
            using (var graph = StandIn())
            {
                var account = SaveAccount();
                account.Enabled = true;
                account.Config = new Microsoft365Config
                {
                    CalendarSyncConfig = { IsEnabled = true, IsSyncAddFromExternal = true, IsSyncAddFromJalneLix = true, DefaultTimeZone = "UTC" },
                    CalendarSyncFolders = { new Microsoft365Folder { Id = "calendar", IsDefault = true } }
                };
                // A weekly Monday series of three runs in Graph. Occurrences are keyed by series
                // id plus the date as yyyyMMdd: the second is changed and the third deleted, which
                // null marks.
                var series = graph.SaveEvent("calendar", new JObject
                {
                    ["subject"] = "Standup", ["start"] = new JObject { ["dateTime"] = "2026-12-21T09:00:00.0000000", ["timeZone"] = "UTC" },
                    ["end"] = new JObject { ["dateTime"] = "2026-12-21T09:15:00.0000000", ["timeZone"] = "UTC" },
                    ["recurrence"] = JObject.Parse("{pattern:{type:'weekly',interval:1,daysOfWeek:['monday']},range:{type:'numbered',startDate:'2026-12-21',numberOfOccurrences:3,recurrenceTimeZone:'UTC'}}")
                });
                graph.SaveOccurrence(series["id"] + "-20261228", new JObject { ["subject"] = "Standup moved" });
                graph.SaveOccurrence(series["id"] + "-20270104", null);
                var calendars = Get<Calendar.ICalendarLongService>();
                var wednesday = new DateTime(2026, 12, 23, 14, 0, 0);
                // The CRM series runs three weekly Wednesdays at 14:00. Its exception refers to it
                // by RecurrenceId and by an OriginalDate one week after the start, and moves that
                // occurrence one hour later.
                var retro = calendars.Save(new Calendar.CalendarLong
                {
                    Calendar = new Calendar.Calendar { Subject = "Retro", OwnerId = account.OwnerId, StartTime = wednesday, EndTime = wednesday.AddHours(1), RecurrenceType = Calendar.RecurrenceType.InSeries },
                    Recurrence = new Calendar.Recurrence { RecurrenceFrequency = Calendar.RecurrenceFrequency.Weekly, DayOfWeek = Calendar.DayOfWeek.Wednesday, Range = Calendar.RecurrenceRange.SeriesLength, OccurrenceCount = 3, StartTime = wednesday, EndTime = wednesday.AddHours(1), TimeZoneInfoId = "UTC" }
                }, null);
                calendars.Save(new Calendar.CalendarLong
                {
                    Calendar = new Calendar.Calendar { Subject = "Retro moved", OwnerId = account.OwnerId, StartTime = wednesday.AddDays(7).AddHours(1), EndTime = wednesday.AddDays(7).AddHours(2), RecurrenceType = Calendar.RecurrenceType.OutOfSeriesException, RecurrenceId = retro.Recurrence.Id, OriginalDate = wednesday.Date.AddDays(7) }
                }, null);

                Get<IMicrosoft365CalendarSyncService>().Sync(account, Get<ISyncAccountProgressServiceFactory>().Get(account.Id), CancellationToken.None).Wait();

                // The range reaches past the third occurrence of both series.
                var crm = calendars.ReadAllCalendarItemLong(account.OwnerId, new DateTime(2026, 12, 1), new DateTime(2027, 2, 1)).Single(c => c.Calendar.Subject == "Standup");
                Assert.Equal(3, crm.Recurrence.OccurrenceCount);
                var exceptions = crm.Recurrence.RecurrenceExceptions.OrderBy(e => e.OriginalDate).ToList();
                // The Monday series' changed and deleted occurrences come back as exceptions on
                // their original dates. The first carries the new subject; the second is flagged
                // deleted.
                Assert.Equal(new[] { new DateTime(2026, 12, 28), new DateTime(2027, 1, 4) }, exceptions.Select(e => e.OriginalDate));
                Assert.Equal("Standup moved", exceptions[0].CalendarLong.Calendar.Subject);
                Assert.True(exceptions[1].Deleted);
                // Occurrences expands the Graph copy of the CRM series. The middle occurrence
                // carries the exception's subject and starts one hour after 14:00, at 15:00.
                var occurrences = graph.Occurrences(graph.Events.Values.Single(e => (string)e["subject"] == "Retro")).ToList();
                Assert.Equal(new[] { "Retro", "Retro moved", "Retro" }, occurrences.Select(o => (string)o["subject"]));
                Assert.Equal(new DateTime(2026, 12, 30, 15, 0, 0), (DateTime)occurrences[1]["start"]["dateTime"]);
            }
        }
    }
}
