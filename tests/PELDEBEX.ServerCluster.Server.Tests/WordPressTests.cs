/*
 * Runs the server's site sync one kind at a time against a local form site that listens on a free
 * loopback port and counts the calls it refuses. The constructor registers every form the tests
 * use, with fields numbered from 1 by Fields, and builds _config naming each form id; entries then
 * use those numbers as keys. Tests add entries to the site or records to the server and call
 * PairUsers so site users map to server users. They then call Step per kind, referenced kinds such
 * as contacts and companies before the link kinds pointing at them. Step writes sync times back to
 * the one stored sync configuration, so a later step continues from the previous one. Paired and
 * Pair find what a site entry was paired with, and NothingWrittenAgain reruns steps to show a
 * second pass leaves the site's entries alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Newtonsoft.Json.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.Utils.Common;
using WordPressSite.StandIn;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>
    /// The WordPress sync against the site stand-in, from the steps that the pass's licence check guards: the user
    /// gate (a site user whose e-mail is a server user name), then each kind's step.
    /// </summary>
    [Collection("Server")]
    public sealed class WordPressTests : IDisposable
    {
        /// <summary>
        /// Each constant is both the id a form is registered under on the site and the value given
        /// to the matching FormId property of _config, so the two stay in step.
        /// </summary>
        private const int UserForm = 47, ContactForm = 3, TicketForm = 5, TicketToContactForm = 7, CompanyForm = 9, PackageTypeForm = 11, ContactToCompanyForm = 13, CalendarForm = 15,
            ProjectStatusForm = 17, ProjectForm = 19, NoteTypeForm = 21, NoteForm = 23, CategoryForm = 25, TaskPriorityForm = 27, TaskStatusForm = 29, TaskTypeForm = 31, TaskForm = 33, TaskToProjectForm = 35, CalendarToContactForm = 37, InvoiceForm = 39, CalendarToCompanyForm = 41, CalendarToProjectForm = 43, PaymentForm = 45;
        private readonly ServerFixture _server;
        private readonly string _name = "wp" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// A new site per test instance, disposed in Dispose; its keys match _config's, so setting
        /// _config.PrivateKey to anything else gets calls refused and counted in Refused.
        /// </summary>
        private readonly FormSite _site = new FormSite(Loopback.FreePort(), "ck_test", "cs_test");
        /// <summary>
        /// Each test has its own instance, so a test that changes this config, such as its private
        /// key, changes only its own copy.
        /// </summary>
        private readonly PELDEBEX.ServerCluster.Sync.WordPressConfig _config;

        public WordPressTests(ServerFixture server)
        {
            _server = server;
            // Field ids follow label order, so entry keys are positions: in the user form "1" is
            // Email and "2" WordPressUserName; in the contact form "4" and "5" are CreatedBy and
            // ModifiedBy.
            _site.AddForm(UserForm, Fields("Email", "WordPressUserName", "FirstName", "LastName", "CreatedBy", "ModifiedBy"));
            _site.AddForm(ContactForm, Fields("FirstName", "LastName", "Comment", "CreatedBy", "ModifiedBy"));
            // In the ticket form "5" and "6" are CreatedBy and ModifiedBy and "7" and "8" the
            // status and category, which SiteTicket fills.
            _site.AddForm(TicketForm, Fields("subject", "message", "firstName", "lastName", "CreatedBy", "ModifiedBy", "status", "category"));
            _site.AddForm(TicketToContactForm, Fields("TicketId", "ContactId", "CreatedBy", "ModifiedBy"));
            _site.AddForm(CompanyForm, Fields("CompanyName", "Website", "CreatedBy", "ModifiedBy"));
            _site.AddForm(PackageTypeForm, Fields("Name", "IsDefault", "OrderIndex"));
            _site.AddForm(ContactToCompanyForm, Fields("ContactId", "CompanyId", "CreatedBy", "ModifiedBy"));
            _site.AddForm(CalendarForm, Fields("Subject", "StartTime", "EndTime", "Location", "Description", "CreatedBy", "ModifiedBy"));
            _site.AddForm(ProjectStatusForm, Fields("Name", "IconIndex"));
            // In the project form "8" is StatusId and "10" and "11" the creator fields, the keys
            // Project writes and ProjectOfADrataLorOrderReachesTheSite reads.
            _site.AddForm(ProjectForm, Fields("ProjectName", "PercentComplete", "Comment", "TicketId", "StartDate", "DueDate", "TypeId", "StatusId", "PriorityId", "CreatedBy", "ModifiedBy"));
            _site.AddForm(NoteTypeForm, Fields("Name", "IsDefault", "OrderIndex"));
            _site.AddForm(NoteForm, Fields("TypeId", "Subject", "Body", "CreatedBy", "ModifiedBy"));
            _site.AddForm(CategoryForm, Fields("Name", "Path", "ParentId", "Comment", "CreatedBy", "ModifiedBy", "SharedUsers"));
            // The three task lookup forms share one Name, IsDefault, OrderIndex layout, so one
            // entry shape serves all of them in TaskToProjectLinkFromTheSite.
            foreach (var form in new[] { TaskPriorityForm, TaskStatusForm, TaskTypeForm })
            {
                _site.AddForm(form, Fields("Name", "IsDefault", "OrderIndex"));
            }
            _site.AddForm(TaskForm, Fields("Subject", "StartDateTime", "EndDateTime", "PriorityId", "StatusId", "TypeId", "CreatedBy", "ModifiedBy"));
            _site.AddForm(TaskToProjectForm, Fields("taskid", "projectid", "CreatedBy", "ModifiedBy"));
            _site.AddForm(CalendarToContactForm, Fields("calendarid", "contactid", "CreatedBy", "ModifiedBy"));
            _site.AddForm(CalendarToCompanyForm, Fields("calendarid", "companyid", "CreatedBy", "ModifiedBy"));
            _site.AddForm(CalendarToProjectForm, Fields("calendarid", "projectid", "CreatedBy", "ModifiedBy"));
            _site.AddForm(InvoiceForm, Fields("InvoiceNumber", "FirstName", "LastName", "Date", "DueDate", "Total", "Comment", "CreatedBy", "ModifiedBy", "Items", "Currency", "InvoiceStatus"));
            _site.AddForm(PaymentForm, Fields("InvoiceId", "InvoiceType", "PaymentMethod", "PaymentDate", "Amount", "PaymentConfirmed"));
            // One config object names every form; each Step passes it to the kind's service and,
            // for the run only, to the stored sync configuration.
            _config = new PELDEBEX.ServerCluster.Sync.WordPressConfig { TicketToContactFormId = TicketToContactForm, BaseUrl = _site.BaseUrl, PublicKey = "ck_test", PrivateKey = "cs_test", UserFormId = UserForm, ContactFormId = ContactForm, CompanyFormId = CompanyForm, WaybillPackageTypeFormId = PackageTypeForm, ContactToCompanyFormId = ContactToCompanyForm, CalendarFormId = CalendarForm, TicketFormId = TicketForm,
                ProjectStatusFormId = ProjectStatusForm, ProjectFormId = ProjectForm, NoteTypeFormId = NoteTypeForm, NoteFormId = NoteForm, CategoryFormId = CategoryForm,
                TaskPriorityFormId = TaskPriorityForm, TaskStatusFormId = TaskStatusForm, TaskTypeFormId = TaskTypeForm, TaskFormId = TaskForm, TaskToProjectFormId = TaskToProjectForm, CalendarToContactFormId = CalendarToContactForm, CalendarToCompanyFormId = CalendarToCompanyForm, CalendarToProjectFormId = CalendarToProjectForm, InvoiceFormId = InvoiceForm, InvoicePaymentFormId = PaymentForm };
        }

        /// <summary>
        /// Each label becomes a text field whose id is its 1-based position as a string, with the
        /// label reused as admin label; e.g. Fields("A", "B") gives ids "1" and "2".
        /// </summary>
        private static JArray Fields(params string[] labels) =>
            new JArray(labels.Select((label, i) => new JObject { ["id"] = (i + 1).ToString(), ["label"] = label, ["adminLabel"] = label, ["type"] = "text" }));

        /// <summary>
        /// Resolves a service by type alone, where the DAO lookups in this class pass an explicit
        /// object name.
        /// </summary>
        private T Get<T>() => _server.Host.Context.GetObject<T>();

        /// <summary>The user gate of the pass: the site's users cached, those whose e-mail is a server user name paired.</summary>
        private void PairUsers()
        {
            // The site's users are cached first, then loaded back with a fixed early cut-off, and
            // only active ones are kept.
            Get<IWordPressUserService>().CacheAll(_config);
            var users = Get<IWordPressUserService>().LoadAll(_config, new DateTime(2011, 11, 11)).Where(u => u.Status == WordPressStatus.Active).ToList();
            var names = new Dictionary<Guid, string>();
            var ids = new Dictionary<Guid, long>();
            // Server users are matched on exact, case-sensitive equality of a site user's e-mail
            // and the server user name; the first site user with that e-mail wins.
            foreach (var user in Get<PELDEBEX.ServerCluster.Client.IUserService>().LoadAll(true))
            {
                var site = users.FirstOrDefault(u => u.Email == user.Username);
                if (site != null)
                {
                    names[user.Id] = site.WordPressUserName;
                    ids[user.Id] = site.Id;
                }
            }
            // The mapping is given both ways for names and for site ids, and the reverse name map
            // ignores case. ToDictionary throws on a duplicate key, so two server users paired
            // with the same site user name or site id would fail here.
            Get<IWordPressUserPairService>().SetUserMapping(names, names.ToDictionary(e => e.Value, e => e.Key, StringComparer.OrdinalIgnoreCase),
                ids, ids.ToDictionary(e => e.Value, e => e.Key));
        }

        /// <summary>One step of the pass: the kind's site entries cached, then its sync with the saved sync state.</summary>
        private SyncResult Step<TSync>(IWordPressEntityService service) where TSync : ISyncService
        {
            // The service is reset and its site entries cached again on every step, not once per
            // test, so entries added between steps are cached as well.
            service.Reset();
            service.CacheAll(_config);
            // Every step reads and saves the same stored sync configuration, whatever its kind, so
            // the sync times one step leaves are where the next one starts.
            var dao = _server.Host.Context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao");
            var syncConfig = dao.Get();
            // _config is attached for the run and set back to null before saving, so the stored
            // record never carries the site's keys.
            syncConfig.WordPressConfig = _config;
            // default(CancellationToken) can never be cancelled, so the sync runs to its end.
            var result = Get<TSync>().Sync(syncConfig, null, default(CancellationToken));
            // Both sync times, one per side, are copied from the result into the record saved
            // below.
            syncConfig.LastSyncedJalneLixDateTime = result.LastSyncedJalneLixDateTime;
            syncConfig.LastSyncedExternalDateTime = result.LastSyncedExternalDateTime;
            syncConfig.WordPressConfig = null;
            dao.Save(syncConfig);
            return result;
        }

        /// <summary>
        /// Finds the pair whose external id is the entry's site id; null when the entry isn't
        /// paired, and SingleOrDefault throws if two pairs share that id.
        /// </summary>
        private TPair Pair<TPair>(JObject entry) where TPair : HeaderIdPair<long> =>
            _server.Host.Context.GetObject<IWordPressEntityHeaderPairRepositoryService<TPair>>().LoadAll().SingleOrDefault(p => p.ExternalId == (long)entry["id"]);

        /// <summary>
        /// Guid.Empty stands for unpaired, which SiteUserWithoutServerUserGatesTheRecords and
        /// ProjectWithAnUnpairedStatusStaysOff assert.
        /// </summary>
        private Guid Paired<TPair>(JObject entry) where TPair : HeaderIdPair<long> => Pair<TPair>(entry)?.JalneLixId ?? Guid.Empty;

        /// <summary>The steps run again a second later (the site keeps times to the second), writing none of the forms' entries on the site.</summary>
        private void NothingWrittenAgain(Action steps, params int[] forms)
        {
            // The forms' entries are joined as text in form order; any write to an entry, even one
            // that only moves its date_updated, makes the texts differ.
            string Site() => string.Join("\n", forms.SelectMany(_site.Entries));
            var before = Site();
            // Any write made by the rerun then falls in a later second than the first pass.
            Thread.Sleep(1000);
            steps();
            Assert.Equal(before, Site());
        }

        /// <summary>The kind's step again a second later: it writes none of the form's entries on the site, and the entry's pair stays synced.</summary>
        private void QuietAgain<TSync, TPair>(IWordPressEntityService service, int form, JObject entry) where TSync : ISyncService where TPair : HeaderIdPair<long>
        {
            NothingWrittenAgain(() => Step<TSync>(service), form);
            // Pair must find the entry's pair here; an unpaired entry ends in a
            // NullReferenceException rather than a failed assertion.
            Assert.Equal(HeaderPairState.Sync, Pair<TPair>(entry).HeaderPairState);
        }

        [Fact]
        public void ContactFromTheSiteAndBackThenNothing()
        {
            var login = _server.Login(_name);
            // The user entry's e-mail is the name the test signed in with, which PairUsers matches
            // to a server user name; its WordPressUserName is what the contact's creator fields
            // "4" and "5" name.
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            var entry = _site.AddEntry(ContactForm, new JObject { ["1"] = "Ann", ["2"] = "Lee" + _name, ["4"] = "site" + _name, ["5"] = "site" + _name });
            PairUsers();

            Step<IWordPressContactSyncService>(Get<IWordPressContactService>());
            // The server id is found through the pair the step made for the entry.
            var uri = "api/Contact/" + Paired<WordPressContactHeaderPair>(entry);
            var contact = _server.Call(login, HttpMethod.Get, uri);
            Assert.Equal("Lee" + _name, (string)contact["lastName"]);

            // Sync times are kept to the second: the change comes a second after the pass that paired the contact.
            Thread.Sleep(1000);
            // Changed on the server; the next step writes it into the site entry's LastName field
            // "2".
            contact["lastName"] = "Moss" + _name;
            _server.Call(login, HttpMethod.Put, uri, contact.ToString());
            Step<IWordPressContactSyncService>(Get<IWordPressContactService>());
            var site = _site.GetEntry((long)entry["id"]);
            Assert.Equal("Moss" + _name, (string)site["2"]);

            // A third step with nothing changed leaves the site's date_updated and the server's
            // version as they were, so neither side was written.
            var version = (int)_server.Call(login, HttpMethod.Get, uri)["version"];
            Step<IWordPressContactSyncService>(Get<IWordPressContactService>());
            Assert.Equal((string)site["date_updated"], (string)_site.GetEntry((long)entry["id"])["date_updated"]);
            Assert.Equal(version, (int)_server.Call(login, HttpMethod.Get, uri)["version"]);
        }

        [Fact]
        public void TwoCallersReadAContactOfAFormNotReadYetAtOnce()
        {
            // A config with only the site and the contact form; each loop turns to a form added
            // just then, so both reads hit a form the service hasn't read before.
            var config = new PELDEBEX.ServerCluster.Sync.WordPressConfig { BaseUrl = _site.BaseUrl, PublicKey = "ck_test", PrivateKey = "cs_test" };
            foreach (var form in new[] { 101, 102, 103 })
            {
                _site.AddForm(form, Fields("FirstName", "LastName", "Comment", "CreatedBy", "ModifiedBy"));
                var entry = _site.AddEntry(form, new JObject { ["1"] = "Ann", ["2"] = "Lee" + _name });
                config.ContactFormId = form;
                // The barrier of two releases both reads together; a new one is used for each
                // form.
                using (var start = new Barrier(2))
                {
                    var reads = Enumerable.Range(0, 2).Select(_ => System.Threading.Tasks.Task.Run(() =>
                    {
                        start.SignalAndWait();
                        return Get<IWordPressContactService>().GetFromExternal(config, (long)entry["id"]);
                    })).ToArray();
                    // Result waits for each task and rethrows its failure wrapped in an
                    // AggregateException; both reads must return the entry's first name.
                    Assert.All(reads, read => Assert.Equal("Ann", read.Result.FirstName));
                }
            }
        }

        [Fact]
        public void ContactWhoseTrashTheSiteRefusesIsNotDeleted()
        {
            var entry = _site.AddEntry(ContactForm, new JObject { ["1"] = "Ann", ["2"] = "Lee" + _name });
            // Built by hand so the contact service talks to RefusedUpdates, while its other
            // dependencies come from the host context.
            var service = new WordPressContactService(new RefusedUpdates(Get<IWordPressApiService>()), Get<IWordPressApiAnalyzerService>(), Get<IJalneLixWordPressContactService>(),
                Get<IWordPressContactCustomFieldService>(), Get<ISyncCacheTimeConfigDao>(), Get<IWordPressUserPairService>());

            // RefusedUpdates changes only PutEntry, and Delete is expected to surface that refusal
            // as a WordPressException.
            Assert.Throws<WordPressException>(() => service.Delete(_config, (long)entry["id"]));
        }

        /// <summary>The site's API, save that entry updates go signed with a wrong key, which the site refuses.</summary>
        private sealed class RefusedUpdates : IWordPressApiService
        {
            /// <summary>
            /// The context's API service; every member but PutEntry passes through to it unchanged.
            /// </summary>
            private readonly IWordPressApiService _api;
            public RefusedUpdates(IWordPressApiService api) => _api = api;
            public HashSet<int> LoadAllFormIds(Sync.WordPressConfig config) => _api.LoadAllFormIds(config);
            public string GetForm(Sync.WordPressConfig config, int id) => _api.GetForm(config, id);
            public string GetEntriesByFormId(Sync.WordPressConfig config, int formId, int pageSize, int pageNum, IList<Sync.WordPress.Search> search, string editMode) => _api.GetEntriesByFormId(config, formId, pageSize, pageNum, search, editMode);
            public string GetEntryById(Sync.WordPressConfig config, long id) => _api.GetEntryById(config, id);
            public string PostEntry(Sync.WordPressConfig config, int formId, string jsonData) => _api.PostEntry(config, formId, jsonData);
            /// <summary>
            /// The copy keeps only BaseUrl and PublicKey, with a private key the site doesn't
            /// accept; the config's other settings aren't carried over.
            /// </summary>
            public string PutEntry(Sync.WordPressConfig config, long id, string jsonData) =>
                _api.PutEntry(new Sync.WordPressConfig { BaseUrl = config.BaseUrl, PublicKey = config.PublicKey, PrivateKey = "wrong" }, id, jsonData);
            public void DeleteEntry(Sync.WordPressConfig config, long id) => _api.DeleteEntry(config, id);
        }

        [Fact]
        public void CompanyFromTheSite()
        {
            var login = _server.Login(_name);
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            // "1" is the company name and "3" and "4" the creator fields; the Website field "2" is
            // left out.
            var entry = _site.AddEntry(CompanyForm, new JObject { ["1"] = "Acme " + _name, ["3"] = "site" + _name, ["4"] = "site" + _name });
            PairUsers();

            Step<IWordPressCompanySyncService>(Get<IWordPressCompanyService>());

            var company = _server.Call(login, HttpMethod.Get, "api/Company/" + Paired<WordPressCompanyHeaderPair>(entry));
            Assert.Equal("Acme " + _name, (string)company["name"]);
            // The owner matches the creator taken from the entry.
            Assert.Equal((string)company["ownerId"], (string)company["createdBy"]);
            QuietAgain<IWordPressCompanySyncService, WordPressCompanyHeaderPair>(Get<IWordPressCompanyService>(), CompanyForm, entry);
        }

        [Fact]
        public void NewServerContactsAndCompanyReachTheSiteEachAsItsOwnEntry()
        {
            var login = _server.Login(_name);
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            // Two contacts and then a company are made on the server, so nothing for them exists
            // on the site before the steps.
            var contacts = new[] { "Ann", "Bob" }.Select(name => (Guid)_server.Call(login, HttpMethod.Post, "api/Contact", $"{{\"firstName\":\"{name}\",\"lastName\":\"Lee{_name}\"}}")["id"]).ToList();
            var company = (Guid)_server.Call(login, HttpMethod.Post, "api/Company", $"{{\"name\":\"Acme {_name}\"}}")["id"];
            PairUsers();
            // The steps share one stored sync time, the newest record a step read: the contacts, made first, go first.
            void Steps()
            {
                Step<IWordPressContactSyncService>(Get<IWordPressContactService>());
                Step<IWordPressCompanySyncService>(Get<IWordPressCompanyService>());
            }

            Steps();

            var entries = _site.Entries(ContactForm);
            // Each server contact becomes a site entry of its own, with its first name in field
            // "1".
            Assert.Equal(new[] { "Ann", "Bob" }, entries.Select(e => (string)e["1"]).OrderBy(n => n));
            // Paired maps every site entry back to a server id; sorted, these must be exactly the
            // two contacts made above.
            Assert.Equal(contacts.OrderBy(id => id), entries.Select(Paired<WordPressContactHeaderPair>).OrderBy(id => id));
            Assert.Equal(company, Paired<WordPressCompanyHeaderPair>(_site.Entries(CompanyForm).Single()));
            NothingWrittenAgain(Steps, ContactForm, CompanyForm);
            Assert.All(entries, e => Assert.Equal(HeaderPairState.Sync, Pair<WordPressContactHeaderPair>(e).HeaderPairState));
            Assert.Equal(HeaderPairState.Sync, Pair<WordPressCompanyHeaderPair>(_site.Entries(CompanyForm).Single()).HeaderPairState);
        }

        /// <summary>An appointment with a description made on the site by its user, brought in by the calendar step: the server's appointment.</summary>
        internal PELDEBEX.ServerCluster.Calendar.Calendar SiteAppointment()
        {
            _server.Login(_name);
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            // Field "5" carries an HTML description and "6" and "7" the creator fields; start and
            // end times are text in the site's format.
            var entry = _site.AddEntry(CalendarForm, new JObject { ["1"] = "Visit " + _name, ["2"] = "2026-12-17 10:00:00", ["3"] = "2026-12-17 11:00:00", ["5"] = "<p>Agenda</p>", ["6"] = "site" + _name, ["7"] = "site" + _name });
            PairUsers();

            Step<IWordPressCalendarSyncService>(Get<IWordPressCalendarService>());

            return Get<PELDEBEX.ServerCluster.Calendar.ICalendarLongService>().Get(Paired<WordPressCalendarHeaderPair>(entry)).Calendar;
        }

        [Fact]
        public void AppointmentFromTheSite()
        {
            var appointment = SiteAppointment();
            Assert.Equal("Visit " + _name, appointment.Subject);
            // DateTime equality compares ticks only, so the site's start time must come back as
            // written, with no shift to or from UTC.
            Assert.Equal(new DateTime(2026, 12, 17, 10, 0, 0), appointment.StartTime);
        }

        [Fact]
        public void ContactsFromTheOutlookSyncReachTheSite()
        {
            _server.Login(_name);
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            // A second connection signed in like a client, so the contacts go in through the
            // client's service call rather than the HTTP API.
            var outlookSync = new ServerConnection(_server.Client.BaseAddress);
            // Login returns the signed-in user's id, used below as owner, creator and owner
            // entity.
            var user = outlookSync.Login(_name, "pw");
            // As the Outlook sync's upload (ContactDB.Insert) stores a contact that came from Outlook: with its creator, no modifier.
            foreach (var name in new[] { "Ann", "Bob" })
            {
                outlookSync.Invoke<PELDEBEX.ServerCluster.Client.ContactLong>("PELDEBEX.ServerCluster.Client.IContactService", "Save", new PELDEBEX.ServerCluster.Client.ContactLong
                {
                    Contact = new PELDEBEX.ServerCluster.Entity.Contact { FirstName = name, LastName = "Lee" + _name, OwnerId = user, CreatedOn = DateTime.UtcNow, CreatedBy = user },
                    OwnerEntity = new PELDEBEX.ServerCluster.Object.Entity(PELDEBEX.ServerCluster.Object.EntityType.User, user)
                }, false);
            }
            PairUsers();

            Step<IWordPressContactSyncService>(Get<IWordPressContactService>());

            // Both contacts, saved with a creator and no modifier, must reach the site.
            Assert.Equal(new[] { "Ann", "Bob" }, _site.Entries(ContactForm).Where(e => (string)e["2"] == "Lee" + _name).Select(e => (string)e["1"]).OrderBy(n => n));
        }

        [Fact]
        public void AppointmentLinksToContactCompanyAndProjectFromTheSite()
        {
            _server.Login(_name);
            // A second back, as stored times keep whole seconds; everything the steps store must
            // read as changed since then.
            var since = DateTime.UtcNow.AddSeconds(-1);
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            var contact = _site.AddEntry(ContactForm, new JObject { ["1"] = "Ann", ["2"] = "Lee" + _name, ["4"] = "site" + _name, ["5"] = "site" + _name });
            var company = _site.AddEntry(CompanyForm, new JObject { ["1"] = "Acme " + _name, ["3"] = "site" + _name, ["4"] = "site" + _name });
            // Project(null) writes "0" into the status field "8".
            var project = Project(null);
            var appointment = _site.AddEntry(CalendarForm, new JObject { ["1"] = "Visit " + _name, ["2"] = "2026-12-17 10:00:00", ["3"] = "2026-12-17 11:00:00", ["6"] = "site" + _name, ["7"] = "site" + _name });
            // Each link entry holds the appointment's site id in "1" and the other record's site
            // id in "2".
            foreach (var (form, other) in new[] { (CalendarToContactForm, contact), (CalendarToCompanyForm, company), (CalendarToProjectForm, project) })
            {
                _site.AddEntry(form, new JObject { ["1"] = appointment["id"], ["2"] = other["id"], ["3"] = "site" + _name, ["4"] = "site" + _name });
            }
            PairUsers();
            // Contacts, companies and projects are synced before the appointment, and the
            // appointment before the three link kinds that refer to both sides.
            void Steps()
            {
                Step<IWordPressContactSyncService>(Get<IWordPressContactService>());
                Step<IWordPressCompanySyncService>(Get<IWordPressCompanyService>());
                Step<IWordPressProjectSyncService>(Get<IWordPressProjectService>());
                Step<IWordPressCalendarSyncService>(Get<IWordPressCalendarService>());
                Step<IWordPressCalendarToContactSyncService>(Get<IWordPressCalendarToContactService>());
                Step<IWordPressCalendarToCompanySyncService>(Get<IWordPressCalendarToCompanyService>());
                Step<IWordPressCalendarToProjectSyncService>(Get<IWordPressCalendarToProjectService>());
            }

            Steps();

            var calendarId = Paired<WordPressCalendarHeaderPair>(appointment);
            Assert.True(Get<PELDEBEX.ServerCluster.Calendar.ICalendarLongService>().Get(calendarId).Calendar.Timestamp >= since);
            // Each link kind is read back from the server as a header naming the appointment and
            // the other record's paired id.
            Assert.Contains(Get<ICalendarToContactSyncHeaderService>().LoadAll(since).Values,
                h => h.CalendarId == calendarId && h.ContactId == Paired<WordPressContactHeaderPair>(contact));
            Assert.Contains(Get<ICalendarToCompanySyncHeaderService>().LoadAll(since).Values,
                h => h.CalendarId == calendarId && h.CompanyId == Paired<WordPressCompanyHeaderPair>(company));
            Assert.Contains(Get<ICalendarToProjectSyncHeaderService>().LoadAll(since).Values,
                h => h.CalendarId == calendarId && h.ProjectId == Paired<WordPressProjectHeaderPair>(project));
            // The client lists the appointment's links as the relations with the appointment on the right: the company stands on the left.
            var connection = new ServerConnection(_server.Client.BaseAddress);
            connection.Login(_name, "pw");
            Assert.Contains(new ClientImpl(connection).ItemRelationDB.ListAll(Guid.Empty, PELDEBEX.ServerCluster.Object.ItemType.Calendar, calendarId),
                r => r.LeftType == PELDEBEX.ServerCluster.Object.EntityType.Company && r.LeftId == Paired<WordPressCompanyHeaderPair>(company));
            // The appointment and its links are stored with their time (read as changed since the test began); the next steps find nothing changed.
            NothingWrittenAgain(Steps, ContactForm, CompanyForm, ProjectForm, CalendarForm, CalendarToContactForm, CalendarToCompanyForm, CalendarToProjectForm);
            Assert.Equal(HeaderPairState.Sync, Pair<WordPressCalendarHeaderPair>(appointment).HeaderPairState);
        }

        [Fact]
        public void InvoiceFromTheSite()
        {
            var login = _server.Login(_name);
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            // The converter gives a new invoice the default term, the currency of its code and the status of its name, which the server asks of every invoice.
            var terms = _server.Host.Context.GetObject<IInvoiceTermDao>("InvoiceTermDao");
            // A default term is saved only when no active default exists, so repeated runs don't
            // add more defaults.
            if (!terms.LoadAll().Any(t => t.IsDefault && !t.IsRemoved))
            {
                terms.Save(new InvoiceTerm { Name = "Net 30 " + _name, DueDay = 30, IsDefault = true });
            }
            // Currency code CHF matches field "11" of the invoice entry; the payment method's name
            // matches field "3" of the payment below.
            _server.Host.Context.GetObject<PELDEBEX.ServerCluster.Property.ICurrencyDao>("CurrencyDao").Save(new PELDEBEX.ServerCluster.Property.Currency { CurrencyName = _name, Code = "CHF" });
            _server.Host.Context.GetObject<IInvoicePaymentMethodDao>("InvoicePaymentMethodDao").Save(new InvoicePaymentMethod { Name = _name });
            // The invoice number is "W" plus the eight characters after the "wp" prefix, i.e. the
            // first eight hex digits of the Guid; the one item, 2 at 50, adds up to the total of
            // 100 in field "6".
            var entry = _site.AddEntry(InvoiceForm, new JObject { ["1"] = "W" + _name.Substring(2, 8), ["2"] = "Ann", ["3"] = "Lee", ["4"] = "2026-12-17 00:00:00", ["5"] = "2026-12-31 00:00:00", ["6"] = "100", ["7"] = "Pumps " + _name, ["8"] = "site" + _name, ["9"] = "site" + _name, ["10"] = "[{\"Name\":\"Pump\",\"UnitPrice\":50,\"Quantity\":2}]", ["11"] = "CHF", ["12"] = "Unpaid" });
            PairUsers();

            Step<IWordPressInvoiceSyncService>(Get<IWordPressInvoiceService>());

            var uri = "api/Invoice/" + Paired<WordPressInvoiceHeaderPair>(entry);
            var invoice = _server.Call(login, HttpMethod.Get, uri);
            Assert.Equal("Pumps " + _name, (string)invoice["comment"]);

            // A payment made on the site later (of the invoice type, 2) reaches the invoice on the next step.
            Thread.Sleep(1000);
            // The payment points at the invoice's site id in "1", names the saved payment method
            // in "3" and pays 15 in "5", with "6" set to "1" for confirmed.
            _site.AddEntry(PaymentForm, new JObject { ["1"] = entry["id"], ["2"] = "2", ["3"] = _name, ["4"] = "2026-12-18 00:00:00", ["5"] = "15", ["6"] = "1" });
            // Payments are cached through their own service, as Step recaches only the invoice
            // service.
            Get<IWordPressInvoicePaymentService>().CacheAll(_config);
            Step<IWordPressInvoiceSyncService>(Get<IWordPressInvoiceService>());
            // The balance read before the payment drops by exactly its amount; e.g. 100 would
            // become 85.
            Assert.Equal((decimal)invoice["balance"] - 15, (decimal)_server.Call(login, HttpMethod.Get, uri)["balance"]);
        }

        [Fact]
        public void ContactToCompanyLinkFromTheSiteIsAServerLink()
        {
            _server.Login(_name);
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            var contact = _site.AddEntry(ContactForm, new JObject { ["1"] = "Ann", ["2"] = "Lee" + _name, ["4"] = "site" + _name, ["5"] = "site" + _name });
            var company = _site.AddEntry(CompanyForm, new JObject { ["1"] = "Acme " + _name, ["3"] = "site" + _name, ["4"] = "site" + _name });
            // The link entry holds the contact's site id in "1" and the company's in "2".
            _site.AddEntry(ContactToCompanyForm, new JObject { ["1"] = contact["id"], ["2"] = company["id"], ["3"] = "site" + _name, ["4"] = "site" + _name });
            PairUsers();

            // Both linked kinds are paired before the link step, which refers to both.
            Step<IWordPressContactSyncService>(Get<IWordPressContactService>());
            Step<IWordPressCompanySyncService>(Get<IWordPressCompanyService>());
            Step<IWordPressContactToCompanySyncService>(Get<IWordPressContactToCompanyService>());

            var contactId = Paired<WordPressContactHeaderPair>(contact);
            // DateTime.MinValue as the cut-off takes in every link header, however old.
            Assert.Contains(Get<IContactToCompanySyncHeaderService>().LoadAll(DateTime.MinValue).Values,
                h => h.ContactId == contactId && h.CompanyId == Paired<WordPressCompanyHeaderPair>(company));
        }

        [Fact]
        public void LookupListEntryFromTheSite()
        {
            _server.Login(_name);
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            // Lookup entries carry text in every field: "false" for IsDefault and "1" for
            // OrderIndex.
            _site.AddEntry(PackageTypeForm, new JObject { ["1"] = "Crate " + _name, ["2"] = "false", ["3"] = "1" });
            PairUsers();

            Step<IWordPressWaybillPackageTypeSyncService>(Get<IWordPressWaybillPackageTypeService>());

            // Single with a predicate fails if the name matches no row or several.
            Assert.Single(Get<IWaybillPackageTypeDao>().LoadAll(), e => e.Name == "Crate " + _name);
        }

        [Fact]
        public void StringCustomFieldGoesToTheSiteAsATextBox()
        {
            var meta = new PELDEBEX.ServerCluster.MetaData.ContactMeta { Description = "Code " + _name, DataType = PELDEBEX.ServerCluster.MetaData.DataType.String };

            // A pure conversion, with no server or site call: a string custom field meta becomes a
            // textbox field.
            Assert.Equal(WordPressCustomFieldType.Textbox, WordPressSyncUtils.ConvertEntityMetaToWordPressCustomField(meta).DataType);
        }

        /// <summary>
        /// Both are saved straight through their DAOs with the test's suffix in their names.
        /// </summary>
        private (TicketStatus, TicketCategory) TicketStatusAndCategory() =>
            (_server.Host.Context.GetObject<ITicketStatusDao>("TicketStatusDao").Save(new TicketStatus { Name = "Open " + _name }),
                _server.Host.Context.GetObject<ITicketCategoryDao>("TicketCategoryDao").Save(new TicketCategory { Name = "Bug " + _name }));

        /// <summary>
        /// The subject gets the test's suffix; status and category go into fields "7" and "8" by
        /// name, and creator fields "5" and "6" name the site user.
        /// </summary>
        private JObject SiteTicket(string subject, TicketStatus status, TicketCategory category) =>
            _site.AddEntry(TicketForm, new JObject { ["1"] = subject + " " + _name, ["2"] = "Jammed", ["5"] = "site" + _name, ["6"] = "site" + _name, ["7"] = status.Name, ["8"] = category.Name });

        [Fact]
        public void TicketAndItsContactLinkFromTheSite()
        {
            var login = _server.Login(_name);
            var (status, category) = TicketStatusAndCategory();
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            var contact = _site.AddEntry(ContactForm, new JObject { ["1"] = "Ann", ["2"] = "Lee" + _name, ["4"] = "site" + _name, ["5"] = "site" + _name });
            var entry = SiteTicket("Printer", status, category);
            _site.AddEntry(TicketToContactForm, new JObject { ["1"] = entry["id"], ["2"] = contact["id"], ["3"] = "site" + _name, ["4"] = "site" + _name });
            PairUsers();

            // The contact step runs first, so both sides are paired when the link step runs.
            Step<IWordPressContactSyncService>(Get<IWordPressContactService>());
            Step<IWordPressTicketSyncService>(Get<IWordPressTicketService>());
            Step<IWordPressTicketToContactSyncService>(Get<IWordPressTicketToContactService>());

            var ticketId = Paired<WordPressTicketHeaderPair>(entry);
            var ticket = _server.Call(login, HttpMethod.Get, "api/Ticket/" + ticketId);
            Assert.Equal("Printer " + _name, (string)ticket["subject"]);
            // The contact has exactly one ticket link, and it points at the ticket paired with the
            // entry.
            var link = Get<ITicketToContactService>().LoadAllWithContactId(Paired<WordPressContactHeaderPair>(contact)).Single();
            Assert.Equal(ticketId, link.TicketId);
        }

        [Fact]
        public void ServerAndSiteTicketsStandAsFourEachWithItsOwnNumber()
        {
            var login = _server.Login(_name);
            var (status, category) = TicketStatusAndCategory();
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            // Two tickets made on the server with the saved status and category; two more below
            // come from the site with the same ones by name.
            var server = new[] { "Printer", "Screen" }.Select(subject => (Guid)_server.Call(login, HttpMethod.Post, "api/Ticket",
                $"{{\"subject\":\"{subject} {_name}\",\"status\":{{\"id\":\"{status.Id}\"}},\"category\":{{\"id\":\"{category.Id}\"}}}}")["id"]).ToList();
            var site = new[] { "Fax", "Phone" }.Select(subject => SiteTicket(subject, status, category)).ToList();
            PairUsers();

            Step<IWordPressTicketSyncService>(Get<IWordPressTicketService>());

            // Server ids first, then the paired ids of the site entries, so subjects can be
            // checked in that order.
            var tickets = server.Concat(site.Select(Paired<WordPressTicketHeaderPair>)).Select(id => _server.Call(login, HttpMethod.Get, "api/Ticket/" + id)).ToList();
            Assert.Equal(new[] { "Printer", "Screen", "Fax", "Phone" }.Select(subject => subject + " " + _name), tickets.Select(t => (string)t["subject"]));
            // All four ticketId values must differ, whichever side created the ticket.
            Assert.Equal(4, tickets.Select(t => (int)t["ticketId"]).Distinct().Count());
        }

        /// <summary>
        /// Besides the name, "2" is the percent complete, "4" the TicketId text, "5" and "6" start
        /// and due dates, "7" and "9" type and priority at "0", "8" the given status entry's id or
        /// "0" without one, "10" and "11" the creators.
        /// </summary>
        private JObject Project(JObject status) =>
            _site.AddEntry(ProjectForm, new JObject { ["1"] = "Pump " + _name, ["2"] = "10", ["4"] = "T" + _name, ["5"] = "2026-12-17 00:00:00", ["6"] = "2026-12-31 00:00:00", ["7"] = "0", ["8"] = status?["id"] ?? "0", ["9"] = "0", ["10"] = "site" + _name, ["11"] = "site" + _name });

        [Fact]
        public void ProjectAndItsStatusFromTheSite()
        {
            _server.Login(_name);
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            // A status entry with "2" as its IconIndex; the project refers to its site id.
            var status = _site.AddEntry(ProjectStatusForm, new JObject { ["1"] = "Won " + _name, ["2"] = "2" });
            var entry = Project(status);
            PairUsers();

            // The status is paired first, so the project's StatusId can resolve to a server
            // status.
            Step<IWordPressProjectStatusSyncService>(Get<IWordPressProjectStatusService>());
            Step<IWordPressProjectSyncService>(Get<IWordPressProjectService>());

            var statusId = Paired<WordPressProjectStatusHeaderPair>(status);
            Assert.Equal("Won " + _name, Get<PELDEBEX.ServerCluster.Client.IProjectPropertyService>().Get(statusId).Name);
            var project = Get<IWordPressSyncJalneLixProjectService>().Get(Paired<WordPressProjectHeaderPair>(entry)).Project;
            Assert.Equal("Pump " + _name, project.Name);
            Assert.Equal(statusId, project.Status);
            Assert.Equal(project.OwnerId, project.CreatedBy);
            QuietAgain<IWordPressProjectSyncService, WordPressProjectHeaderPair>(Get<IWordPressProjectService>(), ProjectForm, entry);
        }

        [Fact]
        public void ProjectWithAnUnpairedStatusStaysOff()
        {
            _server.Login(_name);
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            // No status entry is added in this test, so the status id 99999 has no pair.
            var entry = Project(new JObject { ["id"] = 99999 });
            PairUsers();

            Step<IWordPressProjectSyncService>(Get<IWordPressProjectService>());

            Assert.Equal(Guid.Empty, Paired<WordPressProjectHeaderPair>(entry));
        }

        [Fact]
        public void ProjectOfADrataLorOrderReachesTheSite()
        {
            // Signs in through the DrataLor test helpers and keeps the access token for the bearer
            // call.
            var token = (string)DrataLorTests.Login(_server, _name)["accessToken"];
            // The DrataLor API's setting (its referring sites), which the order's controller reads.
            Get<Config.IServerSettingDao>().Delete(ApiAuthenticationFilter.DrataLorApiSettingName);
            Get<Config.IServerSettingDao>().Save(new ServerSetting { Key = ApiAuthenticationFilter.DrataLorApiSettingName, Value = "[]" });
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            var order = DrataLorTests.Bearer(_server, HttpMethod.Post, "api/DrataLorProject", token, $"{{\"Name\":\"Order {_name}\",\"EmailAddress\":\"{_name}@mail.test\",\"OptedInForUpgrade\":\"No\"}}");
            // The response body serves as the failure message if the order isn't accepted.
            Assert.True(order.IsSuccessStatusCode, order.Content.ReadAsStringAsync().Result);
            PairUsers();

            Step<IWordPressProjectSyncService>(Get<IWordPressProjectService>());

            // Exactly one project entry has the order's name, and its creator field "10" names
            // this test's site user.
            Assert.Equal(new[] { "site" + _name }, _site.Entries(ProjectForm).Where(e => (string)e["1"] == "Order " + _name).Select(e => (string)e["10"]));
        }

        [Fact]
        public void NoteFromTheSite()
        {
            var login = _server.Login(_name);
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            // A note type entry; the note's field "1" holds its site id.
            var type = _site.AddEntry(NoteTypeForm, new JObject { ["1"] = "Memo " + _name, ["2"] = "false", ["3"] = "1" });
            var entry = _site.AddEntry(NoteForm, new JObject { ["1"] = type["id"], ["2"] = "Call back " + _name, ["3"] = "<p>Tomorrow</p>", ["4"] = "site" + _name, ["5"] = "site" + _name });
            PairUsers();

            // The type step comes first so the note's type id resolves.
            Step<IWordPressNoteTypeSyncService>(Get<IWordPressNoteTypeService>());
            Step<IWordPressNoteSyncService>(Get<IWordPressNoteService>());

            var note = _server.Call(login, HttpMethod.Get, "api/Note/" + Paired<WordPressNoteHeaderPair>(entry));
            Assert.Equal("Call back " + _name, (string)note["subject"]);
        }

        [Fact]
        public void CategoryFromTheSite()
        {
            _server.Login(_name);
            var user = _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            // "3" set to "0" marks no parent, as Add does in NestedCategoriesFromTheSite; "7"
            // shares the category with the site user's entry id.
            var entry = _site.AddEntry(CategoryForm, new JObject { ["1"] = "Blue " + _name, ["2"] = "Blue " + _name, ["3"] = "0", ["5"] = "site" + _name, ["6"] = "site" + _name, ["7"] = user["id"].ToString() });
            PairUsers();

            Step<IWordPressCategorySyncService>(Get<IWordPressCategoryService>());

            var category = Get<PELDEBEX.ServerCluster.Client.ICategoryService>().Get(Paired<WordPressCategoryHeaderPair>(entry));
            Assert.Equal("Blue " + _name, category.Category.Name);
            // The only user the category is shared with is its owner.
            Assert.Equal(category.Category.OwnerId, category.SharedToUsers.Single());
            Assert.Equal(category.Category.OwnerId, category.Category.CreatedBy);
            QuietAgain<IWordPressCategorySyncService, WordPressCategoryHeaderPair>(Get<IWordPressCategoryService>(), CategoryForm, entry);
        }

        [Fact]
        public void NestedCategoriesFromTheSite()
        {
            _server.Login(_name);
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            // Field "1" is the last segment of the backslash path and "2" the full path; "3" holds
            // the parent entry's site id, or "0" without a parent.
            JObject Add(string path, JObject parent) => _site.AddEntry(CategoryForm, new JObject { ["1"] = path.Split('\\').Last(), ["2"] = path, ["3"] = parent?["id"] ?? "0", ["5"] = "site" + _name, ["6"] = "site" + _name });
            var blue = Add("Blue" + _name, null);
            // Green's path is blue's path plus "\Green", and red's below adds "\Red" to green's.
            var green = Add(blue["2"] + "\\Green", blue);
            var red = Add(green["2"] + "\\Red", green);
            PairUsers();

            // Three steps for a chain three levels deep; by the last, red's parent must be green's
            // pairing.
            for (var i = 0; i < 3; i++)
            {
                Step<IWordPressCategorySyncService>(Get<IWordPressCategoryService>());
            }

            Assert.Equal(Paired<WordPressCategoryHeaderPair>(green), Get<PELDEBEX.ServerCluster.Client.ICategoryService>().Get(Paired<WordPressCategoryHeaderPair>(red)).Category.ParentId);
        }

        [Fact]
        public void TaskToProjectLinkFromTheSite()
        {
            var login = _server.Login(_name);
            _site.AddEntry(UserForm, new JObject { ["1"] = _name, ["2"] = "site" + _name });
            // One lookup entry per task lookup form, in priority, status, type order, each picked
            // by index below.
            var lookups = new[] { TaskPriorityForm, TaskStatusForm, TaskTypeForm }.Select(form => _site.AddEntry(form, new JObject { ["1"] = "Kind " + _name, ["2"] = "false", ["3"] = "1" })).ToList();
            // Fields "4", "5" and "6" take the priority, status and type entries' site ids.
            var task = _site.AddEntry(TaskForm, new JObject { ["1"] = "Fit " + _name, ["2"] = "2026-12-17 10:00:00", ["3"] = "2026-12-17 11:00:00", ["4"] = lookups[0]["id"], ["5"] = lookups[1]["id"], ["6"] = lookups[2]["id"], ["7"] = "site" + _name, ["8"] = "site" + _name });
            var project = Project(null);
            _site.AddEntry(TaskToProjectForm, new JObject { ["1"] = task["id"], ["2"] = project["id"], ["3"] = "site" + _name, ["4"] = "site" + _name });
            PairUsers();

            // Lookups, task and project are all paired before the link step that joins task and
            // project.
            Step<IWordPressTaskPrioritySyncService>(Get<IWordPressTaskPriorityService>());
            Step<IWordPressTaskStatusSyncService>(Get<IWordPressTaskStatusService>());
            Step<IWordPressTaskTypeSyncService>(Get<IWordPressTaskTypeService>());
            Step<IWordPressTaskSyncService>(Get<IWordPressTaskService>());
            Step<IWordPressProjectSyncService>(Get<IWordPressProjectService>());
            Step<IWordPressTaskToProjectSyncService>(Get<IWordPressTaskToProjectService>());

            // The task read through the API lists exactly one project, the one paired with the
            // project entry.
            var projects = _server.Call(login, HttpMethod.Get, "api/Task/" + Paired<WordPressTaskHeaderPair>(task))["projects"];
            Assert.Equal(Paired<WordPressProjectHeaderPair>(project), (Guid)projects.Single()["id"]);
        }

        [Fact]
        public void SiteUserWithoutServerUserGatesTheRecords()
        {
            _server.Login(_name);
            // The e-mail names no server user, so PairUsers pairs nobody and the contact's creator
            // stays unmatched.
            _site.AddEntry(UserForm, new JObject { ["1"] = "other" + _name, ["2"] = "site" + _name });
            var entry = _site.AddEntry(ContactForm, new JObject { ["1"] = "Ann", ["2"] = "Lee" + _name, ["4"] = "site" + _name, ["5"] = "site" + _name });
            PairUsers();

            Step<IWordPressContactSyncService>(Get<IWordPressContactService>());

            Assert.Equal(Guid.Empty, Paired<WordPressContactHeaderPair>(entry));
        }

        [Fact]
        public void AccountSavedAndReadThroughTheServiceRoute()
        {
            var login = _server.Login(_name);
            // Every stored account of this type is deleted first, so the Get below reads back the
            // account saved here.
            foreach (var old in Get<IAccountService>().LoadAll<WordPressAccount>(true))
            {
                Get<IAccountService>().Delete(old.Id);
            }
            var account = new WordPressAccount { Type = AccountType.WordPress, OwnerId = Guid.NewGuid(), Config = _config };

            // The service route takes the method's arguments as a JSON array; the account is its
            // one argument.
            _server.Call(login, HttpMethod.Post, "api/Service/IWordPressConfigService/SaveOrUpdate", new JArray(JObject.FromObject(account)).ToString());

            // An empty array calls Get without arguments.
            var again = _server.Call(login, HttpMethod.Post, "api/Service/IWordPressConfigService/Get", "[]");
            Assert.Equal(_site.BaseUrl, (string)again["config"]["baseUrl"]);
            // The private key is checked through the service in process, not through the JSON
            // reply.
            Assert.Equal("cs_test", Get<IWordPressConfigService>().Get().Config.PrivateKey);
        }

        [Fact]
        public void PassFromTheServerStartStopsAtTheLicence()
        {
            var login = _server.Login(_name);
            foreach (var old in Get<IAccountService>().LoadAll<WordPressAccount>(true))
            {
                Get<IAccountService>().Delete(old.Id);
            }
            // A private key the site refuses, so any call the pass made would show in Refused.
            _config.PrivateKey = "wrong";
            var account = new WordPressAccount { Type = AccountType.WordPress, OwnerId = Guid.NewGuid(), Config = _config, Enabled = true, CheckIntervalBySeconds = 1 };
            _server.Call(login, HttpMethod.Post, "api/Service/IWordPressConfigService/SaveOrUpdate", new JArray(JObject.FromObject(account)).ToString());

            // The pass started with the server wakes every 10 s; without a licence it reaches no site call (each would be refused here).
            Thread.Sleep(11000);

            Assert.Equal(0, _site.Refused);
        }

        [Fact]
        public void WrongKeyIsRefused()
        {
            _config.PrivateKey = "wrong";

            // A single call with the wrong key throws WordPressException and is counted once by
            // the site.
            Assert.Throws<WordPressException>(() => Get<IWordPressApiService>().LoadAllFormIds(_config));
            Assert.Equal(1, _site.Refused);
        }

        public void Dispose()
        {
            // Stops the site this instance started.
            _site.Dispose();
        }
    }
}
