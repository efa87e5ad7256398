/*
 * Runs whole sync passes between a test server and an Outlook agent, one test per kind of item and
 * per sync rule. SyncFixture builds everything once for the class: a registry under a temporary
 * home, the server and a signed-in client, the composed container, the calendar modules on a
 * Windows Forms thread, and an agent whose address it hands to the module. Each test builds an
 * account through Account, seeds items on either side, calls Pass, and then checks the server's
 * header-pair tables and the agent's store. Tests share one server, one store and process-wide
 * globals, and they run one at a time. The random suffix in each test's names keeps their items
 * apart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using PELDEBEX.Utils.DependencyInjection;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Server.Tests;
using PELDEBEX.Utils.Common;
using Xunit;
using OutlookFolder = PELDEBEX.Client.Outlook.Model.OutlookFolder;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELDEBEX.Client.Outlook.Sync.Tests
{
    /// <summary>
    /// The server (ServerHost, as the server's tests start it), a client signed in to it, the module composed as the client's
    /// start composes it and a real Outlook agent on the Redemption stand-in, handed to the module by its address.
    /// </summary>
    public sealed class SyncFixture : IDisposable
    {
        /// <summary>
        /// Fresh for each fixture. The environment variables, the registry and plugins.config all
        /// live under it, and Dispose removes it.
        /// </summary>
        private readonly string home = Path.Combine(Path.GetTempPath(), "outlook-sync-pass-" + Guid.NewGuid().ToString("N"));

        public SyncFixture()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, "data"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, "config"));
            // This machine's registry (Mono's, here under the test's folder) as a 64-bit Outlook 2016 installs it.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(home, "registry"));
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\outlook.exe").SetValue(null, "OUTLOOK.EXE");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Office\16.0\Outlook").SetValue("Bitness", "x64");
            // The server starts, then a user with a random name is created. Login holds the
            // response that the tests pass to their signed server calls.
            Server = new ServerFixture();
            var name = "outlook" + Guid.NewGuid().ToString("N");
            Login = Server.Login(name);
            var connection = new ServerConnection(Server.Client.BaseAddress);
            // Global.LoginUserId and ServerProvider.Server are process-wide. The tests read the
            // server's tables through ServerProvider.Server afterwards.
            PELDEBEX.Client.Global.Global.LoginUserId = UserId = connection.Login(name, "pw");
            ServerProvider.Server = new ClientImpl(connection);
            Provider = OutlookSyncTests.Compose();
            // The desktop's calendar modules, registered from plugins.config and created on the window's thread as the client's
            // start creates them; the sync passes call them from another thread, as the monitor does.
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(home).FullName, "plugins.config"), "<ArrayOfString><string>PELDEBEX.Client.Calendar.Main</string><string>PELDEBEX.Client.Outlook.Sync</string></ArrayOfString>");
            // The event lets the constructor wait until the modules exist. The saved directory is
            // restored once the window thread has finished its registration from home.
            var (ready, previous) = (new ManualResetEventSlim(), Environment.CurrentDirectory);
            var window = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                // The current directory is process-wide. It points at home, where plugins.config
                // was just written, only until the constructor restores it.
                Environment.CurrentDirectory = home;
                Framework.ModuleInfoCollection.Init();
                Framework.ModuleInfoCollection.RegisterPlugins();
                foreach (var module in new[] { "Calendar.Main.Modules.Storage", "Calendar", "Calendar.Modules.Main", "Calendar.Modules.Note" })
                    Framework.ModuleInfoCollection.InstanceOf()[module].CreateModule(true);
                ready.Set();
                // Application.Run with no form keeps the thread pumping messages for the rest of
                // the process; IsBackground lets the process end without waiting for it.
                Application.Run();
            }) { IsBackground = true };
            // Windows Forms needs a single-threaded apartment, and the apartment state must be set
            // before Start.
            window.SetApartmentState(ApartmentState.STA);
            window.Start();
            // Waiting here puts the modules' creation before the directory is restored and before
            // the agent starts.
            ready.Wait();
            Environment.CurrentDirectory = previous;
            Manager = Provider.GetService<IOutlookAgentManageService>();
            Url = OutlookSyncTests.StartAgent(Manager);
            var agent = new Uri(Url);
            // The module is given the fixture's agent by host and port, so its passes reach the
            // same agent the tests read.
            Provider.GetService<IOutlookAgentAddressService>().SetOutlookAgentUrlAddress(agent.Host, agent.Port);
            // Read once; every test picks its folders from this list by name.
            Folders = Provider.GetService<IOutlookProfileService>().LoadAllFolders(Url, "Outlook").Result;
        }

        public ServerFixture Server { get; }
        public HttpResponseMessage Login { get; }
        public Guid UserId { get; }
        public IServiceProvider Provider { get; }
        public IOutlookAgentManageService Manager { get; }
        public string Url { get; }
        public IList<OutlookFolder> Folders { get; }

        /// <summary>The user's account, syncing both ways the kind's items in the named Outlook folders.</summary>
        public OutlookAccount Account(Func<OutlookConfig, AccountSyncConfig> kind, Func<OutlookConfig, IList<ServerCluster.Module.OutlookFolder>> folders, params string[] names)
        {
            var account = new OutlookAccount { Id = Guid.NewGuid(), OwnerId = UserId, Enabled = true, Profile = "Outlook", FullName = "Ann" };
            account.Config.SyncMode = SyncMode.TwoWay;
            // kind picks the per-item sync config out of account.Config, so one helper serves
            // contacts, calendars, categories and e-mail.
            var config = kind(account.Config);
            // Every add, update and delete is enabled in both directions, so a pass carries any
            // change either way.
            config.IsEnabled = config.IsSyncAddFromExternal = config.IsSyncUpdateFromExternal = config.IsSyncDeleteFromExternal = true;
            config.IsSyncAddFromJalneLix = config.IsSyncUpdateFromJalneLix = config.IsSyncDeleteFromJalneLix = true;
            // Names not found among the loaded folders are skipped silently. With no names, as for
            // categories, the folder list stays empty.
            foreach (var folder in Folders.Where(f => names.Contains(f.Name)))
            {
                // The model's FolderId is stored as the account's EntryId, and each folder is
                // marked as default.
                folders(account.Config).Add(new ServerCluster.Module.OutlookFolder { StoreId = folder.Id.StoreId, EntryId = folder.Id.FolderId, IsDefault = true });
            }
            return account;
        }

        /// <summary>One sync pass, the step after the licence check; fails on an error that the pass reports.</summary>
        public void Pass(OutlookAccount account)
        {
            var errors = new Errors();
            // Errors keeps only error reports. Any one of them fails the test, with all messages
            // joined as the assertion text.
            Provider.GetService<IOutlookSyncService>().Sync(account, errors);
            Assert.True(errors.Messages.Count == 0, string.Join("\n", errors.Messages));
        }

        public void Dispose()
        {
            // The agent is stopped first, then the server, then the temporary folder is deleted.
            // The delete is skipped if files are still held.
            Manager.StopAgent(Url).Wait();
            Server.Dispose();
            try { Directory.Delete(home, true); } catch (IOException) { }
        }

        private sealed class Errors : IProgress<AsyncRequestProgress>
        {
            public List<string> Messages { get; } = new List<string>();

            public void Report(AsyncRequestProgress value)
            {
                // Other statuses only report progress and are dropped.
                if (value.Status == AsyncRequestStatus.Error)
                    Messages.Add(value.Message);
            }
        }
    }

    /// <summary>A sync pass through the module, per kind of item, between the server and the agent's store.</summary>
    public class SyncPassTests : IClassFixture<SyncFixture>
    {
        private readonly SyncFixture sync;
        /// <summary>
        /// xUnit builds a new test-class instance for each test. Each test therefore gets its own
        /// eight-character suffix for the names it creates on the shared server and store.
        /// </summary>
        private readonly string name = Guid.NewGuid().ToString("N").Substring(0, 8);

        public SyncPassTests(SyncFixture sync)
        {
            this.sync = sync;
        }

        [Fact]
        public void ContactsGoEachWayAreKeptInPairsAndASecondPassChangesNothing()
        {
            var account = sync.Account(c => c.ContactSyncConfig, c => c.ContactSyncFolders, "Contacts");
            var folder = sync.Folders.Single(f => f.Name == "Contacts");
            var config = new OutlookSyncConfig { Url = sync.Url, Profile = "Outlook", OutlookFolders = new List<OutlookFolder> { folder }, DefaultFolder = folder };
            var contacts = sync.Provider.GetService<IOutlookSyncContactService>();
            var headers = sync.Provider.GetService<IOutlookSyncContactHeaderService>();
            contacts.Initialize(config);
            headers.Initialize(config);
            // Saved straight into Outlook, so only the pass can carry it to the CRM.
            var ada = contacts.Save(new OutlookSyncContact { OutlookContact = new OutlookContact { FirstName = "Ada", LastName = "Outlook" + name } }).Id;
            // Created through the server's REST route. The doubled braces produce literal JSON
            // braces in the interpolated string, and "id" is read back as a string.
            var bob = (string)sync.Server.Call(sync.Login, HttpMethod.Post, "api/Contact", $"{{\"firstName\":\"Bob\",\"lastName\":\"Crm{name}\",\"ownerId\":\"{sync.UserId}\"}}")["id"];

            sync.Pass(account);

            // Each pair links an Outlook entry id (ExternalId) to a CRM id (JalneLixId). One pair
            // per contact shows that each crossed over.
            var pairs = ServerProvider.Server.OutlookContactHeaderPairDB.LoadAll(sync.UserId);
            var adaInCrm = pairs.Single(p => p.ExternalId == ada.EntryId).JalneLixId;
            Assert.Equal("Outlook" + name, (string)sync.Server.Call(sync.Login, HttpMethod.Get, $"api/Contact/{adaInCrm}")["lastName"]);
            // The server's contact is looked up in Outlook under the first contact's store id,
            // since both live in the one Contacts folder.
            var bobInOutlook = new OutlookEntryId(ada.StoreId, pairs.Single(p => p.JalneLixId == Guid.Parse(bob)).ExternalId);
            Assert.Equal("Crm" + name, contacts.Get(bobInOutlook).OutlookContact.LastName);

            sync.Pass(account);

            // Equal pair ids and versions after the second pass mean no pair was rewritten, so
            // nothing changed on either side.
            Assert.Equal(pairs.Select(p => (p.Id, p.Version)), ServerProvider.Server.OutlookContactHeaderPairDB.LoadAll(sync.UserId).Select(p => (p.Id, p.Version)));
            // The folder's headers must hold exactly two contacts: the saved one and the one
            // carried from the server.
            Assert.Equal(2, headers.LoadAllHeaders(ServerCluster.Sync.Constants.MinSyncDate).Count);
        }

        [Fact]
        public void AFolderTheAccountDoesNotSyncIsLeftAlone()
        {
            var account = sync.Account(c => c.ContactSyncConfig, c => c.ContactSyncFolders, "Contacts");
            var folder = sync.Folders.Single(f => f.Name == "Tasks");
            var contacts = sync.Provider.GetService<IOutlookSyncContactService>();
            // Initialized on the Tasks folder, so the save lands outside the account's Contacts
            // folder.
            contacts.Initialize(new OutlookSyncConfig { Url = sync.Url, Profile = "Outlook", OutlookFolders = new List<OutlookFolder> { folder }, DefaultFolder = folder });
            var eve = contacts.Save(new OutlookSyncContact { OutlookContact = new OutlookContact { FirstName = "Eve", LastName = "Elsewhere" + name } }).Id;

            sync.Pass(account);

            // It has no pair, and its last name is unchanged, so the pass neither read nor wrote
            // it.
            Assert.DoesNotContain(ServerProvider.Server.OutlookContactHeaderPairDB.LoadAll(sync.UserId), p => p.ExternalId == eve.EntryId);
            Assert.Equal("Elsewhere" + name, contacts.Get(eve).OutlookContact.LastName);
        }

        [Fact]
        public void AContactDeletedInOutlookLeavesTheCrmUnlessItIsExcluded()
        {
            var account = sync.Account(c => c.ContactSyncConfig, c => c.ContactSyncFolders, "Contacts");
            var folder = sync.Folders.Single(f => f.Name == "Contacts");
            var contacts = sync.Provider.GetService<IOutlookSyncContactService>();
            contacts.Initialize(new OutlookSyncConfig { Url = sync.Url, Profile = "Outlook", OutlookFolders = new List<OutlookFolder> { folder }, DefaultFolder = folder });
            // Both are created on the server. The first pass puts them into Outlook and pairs
            // them.
            var (kay, lee) = (NewContact("Kay"), NewContact("Lee"));
            sync.Pass(account);
            var pairs = ServerProvider.Server.OutlookContactHeaderPairDB.LoadAll(sync.UserId).Where(p => p.JalneLixId == kay || p.JalneLixId == lee).ToList();
            foreach (var pair in pairs)
                contacts.Delete(new OutlookEntryId(folder.Id.StoreId, pair.ExternalId));
            // Only the first contact is excluded. The second has no exclusion, so its deletion
            // should reach the server.
            ServerProvider.Server.OutlookContactExclusionDB.Save(new ServerCluster.Outlook.SyncHeader.OutlookContactExclusion { OwnerId = sync.UserId, EntityId = kay });
            // The user's "don't ask again": the deletions that are not excluded go ahead without the confirmation window.
            Config.ClientPrompt.OutlookSyncNoPrompt = true;
            Config.ClientPrompt.InstanceOf().SaveConfig();

            sync.Pass(account);

            // Two pairs confirm that both contacts were carried over before the deletions.
            Assert.Equal(2, pairs.Count);
            Assert.Equal(HttpStatusCode.OK, sync.Server.Signed(HttpMethod.Get, $"api/Contact/{kay}", sync.Login).StatusCode);
            // The excluded contact is still on the server (200), while the other is gone (404).
            Assert.Equal(HttpStatusCode.NotFound, sync.Server.Signed(HttpMethod.Get, $"api/Contact/{lee}", sync.Login).StatusCode);
        }

        [Fact]
        public void AnOutlookContactsCompaniesAreLinkedToTheCrmsCompaniesOfTheirNames()
        {
            var account = sync.Account(c => c.ContactSyncConfig, c => c.ContactSyncFolders, "Contacts");
            var folder = sync.Folders.Single(f => f.Name == "Contacts");
            var contacts = sync.Provider.GetService<IOutlookSyncContactService>();
            contacts.Initialize(new OutlookSyncConfig { Url = sync.Url, Profile = "Outlook", OutlookFolders = new List<OutlookFolder> { folder }, DefaultFolder = folder });
            // Two companies are created on the server with suffixed names, and their ids are kept
            // for the comparison.
            var firms = new[] { "Acme", "Beta" }.Select(f => Guid.Parse((string)sync.Server.Call(sync.Login, HttpMethod.Post, "api/Company", $"{{\"name\":\"{f}{name}\"}}")["id"])).ToList();
            // Outlook keeps the names as one text, "Acme…; Beta…".
            var cy = contacts.Save(new OutlookSyncContact { OutlookContact = new OutlookContact { FirstName = "Cy", LastName = "Firms" + name, CompanyNames = new List<string> { "Acme" + name, "Beta" + name } } }).Id;

            sync.Pass(account);

            var cyInCrm = ServerProvider.Server.OutlookContactHeaderPairDB.LoadAll(sync.UserId).Single(p => p.ExternalId == cy.EntryId).JalneLixId;
            // The CRM contact's business entities of company type, ordered by id so the comparison
            // with the created companies ignores order.
            var linked = Access.Cache.Shared.ContactDB.Read(cyInCrm).BusinessEntities.Where(e => e.EntityType == ServerCluster.Object.EntityType.Company).Select(e => e.Id).OrderBy(f => f).ToList();
            // The contact leaves both sides, as another pass counts the folder's contacts.
            contacts.Delete(cy);
            sync.Server.Signed(HttpMethod.Delete, $"api/Contact/{cyInCrm}", sync.Login);
            Assert.Equal(firms.OrderBy(f => f), linked);
        }

        private Guid NewContact(string firstName) =>
            Guid.Parse((string)sync.Server.Call(sync.Login, HttpMethod.Post, "api/Contact", $"{{\"firstName\":\"{firstName}\",\"lastName\":\"Crm{name}\",\"ownerId\":\"{sync.UserId}\"}}")["id"]);

        [Fact]
        public void AppointmentsGoEachWay()
        {
            var account = sync.Account(c => c.CalendarSyncConfig, c => c.CalendarSyncFolders, "Calendar");
            var folder = sync.Folders.Single(f => f.Name == "Calendar");
            var calendars = sync.Provider.GetService<IOutlookSyncCalendarService>();
            calendars.Initialize(new OutlookSyncConfig { Url = sync.Url, Profile = "Outlook", OutlookFolders = new List<OutlookFolder> { folder }, DefaultFolder = folder });
            // Local time three days ahead at 09:00. The server-side items get UTC times; the
            // Outlook item keeps local ones.
            var start = DateTime.Today.AddDays(3).AddHours(9);
            var lunch = calendars.Save(new OutlookSyncCalendar { OutlookCalendar = new OutlookCalendar { Subject = "Lunch " + name, Start = start, End = start.AddHours(1) } }).Id;
            // Inserted directly into the server's calendar table, one day after the Outlook item.
            var review = ServerProvider.Server.CalendarDB.Insert(new ServerCluster.Calendar.CalendarLong
            {
                Calendar = new ServerCluster.Calendar.Calendar { Subject = "Review " + name, StartTime = start.AddDays(1).ToUniversalTime(), EndTime = start.AddDays(1).AddHours(1).ToUniversalTime(), OwnerId = sync.UserId }
            });
            // A meeting organized by another person, two days after the Outlook item.
            var board = ServerProvider.Server.CalendarDB.Insert(new ServerCluster.Calendar.CalendarLong
            {
                Calendar = new ServerCluster.Calendar.Calendar
                {
                    Subject = "Board " + name, StartTime = start.AddDays(2).ToUniversalTime(), EndTime = start.AddDays(2).AddHours(1).ToUniversalTime(), OwnerId = sync.UserId,
                    CalendarType = ServerCluster.Calendar.CalendarType.Meeting, Organizer = "chair@other.test", Participants = new[] { new ServerCluster.Calendar.Participant { Email = "chair@other.test" } }
                }
            });

            sync.Pass(account);

            // Each appointment reaches the other side, paired.
            var onServer = ServerProvider.Server.CalendarDB.ReadAllCalendarItemLong(sync.UserId, start.ToUniversalTime().AddHours(-1), start.ToUniversalTime().AddHours(2));
            var pairs = ServerProvider.Server.OutlookCalendarHeaderPairDB.LoadAll(sync.UserId);
            Assert.Equal(onServer.Single(c => c.Calendar.Subject == "Lunch " + name).Calendar.Id, pairs.Single(p => p.ExternalId == lunch.EntryId).JalneLixId);
            var reviewInOutlook = new OutlookEntryId(lunch.StoreId, pairs.Single(p => p.JalneLixId == review.Id).ExternalId);
            Assert.Equal("Review " + name, calendars.Get(reviewInOutlook).OutlookCalendar.Subject);
            // A meeting that another person organizes reaches Outlook as a received one.
            Assert.Equal(OutlookMeetingStatus.olMeetingReceived, calendars.Get(new OutlookEntryId(lunch.StoreId, pairs.Single(p => p.JalneLixId == board.Id).ExternalId)).OutlookCalendar.MeetingStatus);
        }

        [Fact]
        public void ARecurringAppointmentWithoutABodyIsReadFromOutlook()
        {
            var account = sync.Account(c => c.CalendarSyncConfig, c => c.CalendarSyncFolders, "Calendar");
            var folder = sync.Folders.Single(f => f.Name == "Calendar");
            var calendars = sync.Provider.GetService<IOutlookSyncCalendarService>();
            calendars.Initialize(new OutlookSyncConfig { Url = sync.Url, Profile = "Outlook", OutlookFolders = new List<OutlookFolder> { folder }, DefaultFolder = folder });
            var start = DateTime.Today.AddDays(2).AddHours(8);
            // A daily series from the start's date with no end date, saved without a body.
            var daily = calendars.Save(new OutlookSyncCalendar
            {
                OutlookCalendar = new OutlookCalendar
                {
                    Subject = "Daily " + name, Start = start, End = start.AddMinutes(15), IsRecurring = true,
                    RecurrencePattern = new OutlookRecurrencePattern { RecurrenceType = OutlookRecurrenceType.olRecursDaily, Interval = 1, PatternStartDate = start.Date, NoEndDate = true, PatternEndKind = OutlookRecurrenceEndKind.rekNoEndDate }
                }
            }).Id;

            // The pass reads the folder's headers, in which Get looks up the item's folder.
            sync.Pass(account);

            // Get reads the series back by its entry id once the pass has run.
            Assert.Equal("Daily " + name, calendars.Get(daily).OutlookCalendar.Subject);
        }

        [Fact]
        public void AppointmentsBroughtInFromOutlookAreNotWrittenBackOnTheNextPass()
        {
            var account = sync.Account(c => c.CalendarSyncConfig, c => c.CalendarSyncFolders, "Calendar");
            var folder = sync.Folders.Single(f => f.Name == "Calendar");
            var calendars = sync.Provider.GetService<IOutlookSyncCalendarService>();
            calendars.Initialize(new OutlookSyncConfig { Url = sync.Url, Profile = "Outlook", OutlookFolders = new List<OutlookFolder> { folder }, DefaultFolder = folder });
            var start = DateTime.Today.AddDays(5).AddHours(9);
            // Worked through: the first item (index 0) runs from the start for one hour. The
            // second (index 1) starts 9 hours later and ends 10 hours after the start. Only their
            // entry ids are kept.
            var ids = new[] { "Breakfast", "Dinner" }.Select((subject, i) => calendars.Save(new OutlookSyncCalendar
            {
                OutlookCalendar = new OutlookCalendar { Subject = subject + " " + name, Start = start.AddHours(9 * i), End = start.AddHours(9 * i + 1) }
            }).Id.EntryId).ToList();
            sync.Pass(account);
            // Each pair with the times of its two sides: the Outlook item's and the CRM appointment's.
            var state = new Func<IList<(Guid, int, DateTime, DateTime?)>>(() => ServerProvider.Server.OutlookCalendarHeaderPairDB.LoadAll(sync.UserId)
                .Where(p => ids.Contains(p.ExternalId)).Select(p => (p.Id, p.Version, calendars.Get(new OutlookEntryId(folder.Id.StoreId, p.ExternalId)).Timestamp,
                    ServerProvider.Server.CalendarDB.LoadAllCalendarSyncHeaders(sync.UserId, new[] { p.JalneLixId }).Single().LastUpdate)).ToList());
            var first = state();

            sync.Pass(account);

            Assert.Equal(2, first.Count);
            // Tuples compare field by field, so any rewrite of a pair or of either side's item
            // changes the state.
            Assert.Equal(first, state());
        }

        [Fact]
        public void CategoriesGoEachWay()
        {
            // No folder names are passed, so the account lists no folders; categories sit in none.
            var account = sync.Account(c => c.CategorySyncConfig, c => c.ContactSyncFolders);
            var categories = sync.Provider.GetService<IOutlookSyncCategoryService>();
            var none = new OutlookFolder { Id = new OutlookFolderId("empty", "empty") }; // categories are in no folder: the sync's placeholder
            categories.Initialize(new OutlookSyncConfig { Url = sync.Url, Profile = "Outlook", OutlookFolders = new List<OutlookFolder> { none }, DefaultFolder = none });
            var red = categories.Save(new OutlookSyncCategory { OutlookCategory = new OutlookCategory { Name = "Red" + name } }).Id;
            // Inserted through the client's shared cache as a root-level category owned by the
            // user.
            var blue = Access.Cache.Shared.CategoryDB.Insert("", new ServerCluster.Client.CategoryLong
            {
                Category = new ServerCluster.Entity.Category { Name = "Blue" + name, ParentId = ServerCluster.Entity.Constants.RootCategoryId, OwnerId = sync.UserId }
            });

            sync.Pass(account);

            var pairs = ServerProvider.Server.OutlookCategoryHeaderPairDB.LoadAll(sync.UserId);
            // The server category paired with the Outlook one must carry its name.
            Assert.Equal("Red" + name, ServerProvider.Server.CategoryDB.Read(pairs.Single(p => p.ExternalId == red.EntryId).JalneLixId).Category.Name);
            // The server's category is read from Outlook under the first category's store id.
            Assert.Equal("Blue" + name, categories.Get(new OutlookEntryId(red.StoreId, pairs.Single(p => p.JalneLixId == blue).ExternalId)).OutlookCategory.Name);
        }

        /// <summary>An e-mail (its message id in the page, if any) saved to the Inbox; the account syncing the Inbox's e-mails.</summary>
        private OutlookAccount EmailInTheInbox(string messageId)
        {
            var account = sync.Account(c => c.EmailSyncConfig, c => c.IncomingEmailSyncFolders, "Inbox");
            var inbox = sync.Folders.Single(f => f.Name == "Inbox");
            var emails = sync.Provider.GetService<IOutlookSyncEmailService>();
            // The Inbox is both the synced folder and the only incoming one, and there are no
            // outgoing folders.
            emails.Initialize(new OutlookSyncConfig
            {
                Url = sync.Url, Profile = "Outlook", OutlookFolders = new List<OutlookFolder> { inbox }, IncomingEmailFolders = new List<OutlookFolder> { inbox },
                OutgoingEmailFolders = new List<OutlookFolder>(), DefaultIncomingFolder = inbox
            });
            var page = Path.Combine(Path.GetTempPath(), name + ".html");
            // The meta tag carries the message id only when one is given; with null the page has
            // none.
            var id = messageId == null ? "" : $"<meta name=\"Message-ID\" content=\"{messageId}\">";
            // The title supplies the subject that Offers filters on.
            File.WriteAllText(page, $"<html><head><title>Offer {name}</title>{id}</head><body>Our offer {name}</body></html>");
            // The page file is handed over as an incoming e-mail.
            emails.Save(new OutlookSyncEmail { OutlookEmail = new OutlookEmail(), FileName = page, EmailDirection = Utils.Mail.EmailDirection.Incoming });
            return account;
        }

        /// <summary>The CRM's e-mails of the user that came from the Inbox's e-mail.</summary>
        private List<EmailLong> Offers() => ServerProvider.Server.EmailDB.LoadAllEmailSyncHeaders(sync.UserId, ServerCluster.Sync.Constants.MinSyncDate)
            .Select(h => ServerProvider.Server.EmailDB.Read(h.Id, true, false)).Where(e => e.Email.Subject == "Offer " + name).ToList();

        [Fact]
        public void AnEmailIsFiledToTheCrm()
        {
            // A message id built with the suffix, so it is unique to this test.
            var account = EmailInTheInbox($"<offer.{name}@crm.test>");

            sync.Pass(account);

            // The e-mail reaches the user's e-mail sync headers with its message file.
            var filed = Offers().Single();
            Assert.Contains("Our offer " + name, File.ReadAllText(filed.BinaryFilePath));

            // A second pass finds the two paired (the server's intake filled the pair from the file's Outlook ids) and files it no second time.
            sync.Pass(account);

            FiledOnceAndPaired();
        }

        /// <summary>The Inbox's e-mail filed to the CRM once, and paired with it as synced.</summary>
        private void FiledOnceAndPaired()
        {
            // Single fails on a second filing. The pair must point at that e-mail and be in the
            // synced state.
            var filed = Offers().Single();
            Assert.Contains(ServerProvider.Server.OutlookEmailHeaderPairDB.LoadAll(sync.UserId), p => p.JalneLixId == filed.Email.Id && p.HeaderPairState == ServerCluster.Sync.HeaderPairState.Sync);
        }

        [Fact]
        public void AnEmailWithoutAMessageIdIsFiledOnce()
        {
            // Two passes, then the same check: even without a message id, the e-mail must be filed
            // only once.
            var account = EmailInTheInbox(null);

            sync.Pass(account);
            sync.Pass(account);

            FiledOnceAndPaired();
        }

        [Fact]
        public void TheUsersAppointmentsReachTheClientAsSyncHeaders()
        {
            // The user-id header decides whose calendar the DAO writes to. The next save switches
            // it to a random user.
            ContextHeader.AddHeader(ContextHeader.UserIdHeaderName, sync.UserId);
            var calendars = sync.Server.Host.Context.GetObject<ICalendarDao>();
            var mine = calendars.Save(new ServerCluster.Module.Calendar { Subject = "Standup " + name, StartTime = DateTime.UtcNow, EndTime = DateTime.UtcNow.AddHours(1) });
            ContextHeader.AddHeader(ContextHeader.UserIdHeaderName, Guid.NewGuid());
            calendars.Save(new ServerCluster.Module.Calendar { Subject = "Others' " + name, StartTime = DateTime.UtcNow, EndTime = DateTime.UtcNow.AddHours(1) });

            // Among this user's headers only one ends with the suffix, so the other user's item is
            // not listed.
            var header = ServerProvider.Server.CalendarDB.LoadAllCalendarSyncHeaders(sync.UserId, ServerCluster.Sync.Constants.MinSyncDate).Single(h => h.Subject.EndsWith(name));

            Assert.Equal(mine.Id, header.Id);
            // The overload that takes ids returns the same header.
            Assert.Equal(mine.Id, ServerProvider.Server.CalendarDB.LoadAllCalendarSyncHeaders(sync.UserId, new[] { mine.Id }).Single().Id);
        }

        [Fact]
        public void AnOutlookStoreThatMovedIsSavedToTheServersAccount()
        {
            // A disabled account, so that the module's start reads another as the one to sync.
            var account = sync.Account(c => c.ContactSyncConfig, c => c.ContactSyncFolders, "Contacts");
            account.Enabled = false;
            ContextHeader.AddHeader(ContextHeader.UserIdHeaderName, sync.UserId);
            var accounts = sync.Server.Host.Context.GetObject<IAccountService>();
            accounts.Save(account);

            // The map sends the account's old contact-folder store id to a new one.
            new OutlookAccountStoreIdChecker().UpdateStoreId(account, new Dictionary<string, string> { [account.Config.ContactSyncFolders.Single().StoreId] = "moved" + name });

            var saved = (OutlookAccount)accounts.LoadAll(sync.UserId, true).Single(a => a.Id == account.Id);
            // The store id changes while the folder's entry id stays the same.
            Assert.Equal("moved" + name, saved.Config.ContactSyncFolders.Single().StoreId);
            Assert.Equal(account.Config.ContactSyncFolders.Single().EntryId, saved.Config.ContactSyncFolders.Single().EntryId);
        }

        [Fact]
        public void TheModuleStartsTheAgentThroughTheManagerAndReadsTheServersOutlookAccountButSyncsNothingWithoutALicence()
        {
            // The process-wide flag lets the module start a second agent next to the fixture's.
            PELDEBEX.Client.Global.Global.AllowMultipleOutlookAgent = true;
            var address = sync.Provider.GetService<IOutlookAgentAddressService>();
            // Clearing the address leaves the module to start its own agent through the manager.
            address.SetOutlookAgentUrlAddress(null, 0);
            // An account that syncs the Outlook contacts on its own, with a contact waiting to be carried to the CRM.
            var account = sync.Account(c => c.ContactSyncConfig, c => c.ContactSyncFolders, "Contacts");
            account.AutoSync = true;
            var folder = sync.Folders.Single(f => f.Name == "Contacts");
            var contacts = sync.Provider.GetService<IOutlookSyncContactService>();
            contacts.Initialize(new OutlookSyncConfig { Url = sync.Url, Profile = "Outlook", OutlookFolders = new List<OutlookFolder> { folder }, DefaultFolder = folder });
            var zed = contacts.Save(new OutlookSyncContact { OutlookContact = new OutlookContact { FirstName = "Zed", LastName = "Unlicensed" + name } }).Id;
            // The account saved on the server; the module's start reads it for the monitor.
            ContextHeader.AddHeader(ContextHeader.UserIdHeaderName, sync.UserId);
            sync.Server.Host.Context.GetObject<IAccountService>().Save(account);
            // The module resolves through the process-wide provider, here set to the fixture's.
            ApplicationDependencyInjection.ServiceProvider = (IExtendServiceProvider)sync.Provider;
            Assert.NotNull(Framework.ModuleInfoCollection.InstanceOf()["Outlook.Modules.OutlookSync"].CreateModule(true));
            Assert.Equal(account.Id, AccountGlobal.OutlookSyncAccount.Id);
            Assert.Equal(folder.Id.FolderId, AccountGlobal.OutlookSyncAccount.Config.ContactSyncFolders.Single().EntryId);
            string url = null;
            try
            {
                // Polls every 250 ms for up to 90 seconds, until the address service reports a URL
                // whose agent answers.
                for (var deadline = DateTime.UtcNow.AddSeconds(90); DateTime.UtcNow < deadline && !(url != null && sync.Manager.IsAgentRunning(url).Result); System.Threading.Thread.Sleep(250))
                {
                    url = address.GetOutlookAgentUrlAddress();
                }
                // The agent must be the module's own, not the fixture's.
                Assert.NotEqual(sync.Url, url);
                Assert.True(sync.Manager.IsAgentRunning(url).Result);

                // The menu's sync start; the monitor's next ticks stop at the licence check (no MSOutlookSync feature here).
                Framework.Actions.PerformAction("Outlook.Modules.OutlookSync", Framework.Actions.SCHEDULESTART, null, EventArgs.Empty);
                // Gives the monitor's ticks time to run.
                Thread.Sleep(3000);
                Assert.False(sync.Provider.GetService<IOutlookSyncService>().HasLicense());
                // Without the licence, the contact saved in Outlook is never paired.
                Assert.DoesNotContain(ServerProvider.Server.OutlookContactHeaderPairDB.LoadAll(sync.UserId), p => p.ExternalId == zed.EntryId);
            }
            finally
            {
                // Clears the accounts the module's start loaded, so later tests begin with none.
                AccountGlobal.Accounts = new ServerCluster.Object.UpdateBag<AccountBase>(new List<AccountBase>());
                contacts.Delete(zed);
                // The monitor is stopped before its agent is.
                sync.Provider.GetService<IOutlookSyncMonitor>().Stop();
                // The agent may take longer to end than the manager waits for.
                for (var i = 0; i < 3 && url != null && sync.Manager.IsAgentRunning(url).Result; i++)
                {
                    // Wait wraps a failed stop in an AggregateException. It is ignored so the loop
                    // can try again, up to three times.
                    try { sync.Manager.StopAgent(url).Wait(); } catch (AggregateException) { }
                }
                var agent = new Uri(sync.Url);
                // Points the module back at the fixture's agent for the tests that follow.
                address.SetOutlookAgentUrlAddress(agent.Host, agent.Port);
            }
        }
    }
}
