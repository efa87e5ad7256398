/*
 * Exercises the client's data-access objects (ClientImpl over a signed-in ServerConnection)
 * against the shared test server, one area per test. The constructor signs in a new user through
 * the fixture, then through the client connection, and keeps that user's id. Some tests go through
 * the client's shared cache objects instead, and those tests first set ServerProvider.Server and,
 * where the user matters, the LoginUserId global. Other tests arrange data directly through
 * services from the fixture's host context, or through raw Invoke calls on a connection. Each test
 * then checks what the client reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>The desktop client's access objects, signed in to the server as the client signs in.</summary>
    [Collection("Server")]
    public class ClientAccessTests
    {
        private readonly ClientImpl _client;
        private readonly ServerFixture _server;
        private readonly Guid _userId;

        /// <summary>
        /// xUnit builds one instance per test, so each test signs in its own freshly named user.
        /// </summary>
        public ClientAccessTests(ServerFixture server)
        {
            _server = server;
            var name = "cal" + Guid.NewGuid().ToString("N");
            // The fixture's Login for the name comes first; the client connection then signs in
            // with that same name and "pw".
            server.Login(name);
            var connection = new ServerConnection(server.Client.BaseAddress);
            _userId = connection.Login(name, "pw");
            _client = new ClientImpl(connection);
        }

        /// <summary>
        /// Set once for the class, one day either side of now: items created during a test fall
        /// inside Yesterday to Tomorrow, and the range from Tomorrow to one day later holds none of
        /// them.
        /// </summary>
        private static readonly DateTime Yesterday = DateTime.UtcNow.AddDays(-1), Tomorrow = DateTime.UtcNow.AddDays(1);

        [Fact]
        public void NotesLinkedToAContact()
        {
            Assert.True(_client.NoteSettingsDB.Get().NewNoteOnTop);
            // The saved contact's id is wrapped as an Entity, which is the form the relation and
            // note calls take.
            var contact = new Object.Entity(EntityType.Contact, _client.ContactDB.SaveOrUpdate(new Contact { FirstName = "Eve" }).Id);
            var notes = new[] { "fair", "call" }.Select(subject => _client.NoteDB.SaveOrUpdate(new Note { Subject = subject }).Id).ToList();
            _client.RelationDB.Save(contact, ItemType.Note, notes);

            // Both sides are sorted, so only the set of ids is compared and not the order the
            // server lists them in.
            Assert.Equal(notes.OrderBy(id => id), _client.NoteDB.LoadAllListView(contact, false, Yesterday, Tomorrow, 1).Data.Select(row => row.Id).OrderBy(id => id));
            // The same contact over a range that starts tomorrow returns no rows, so the range
            // bounds the listing.
            Assert.Empty(_client.NoteDB.LoadAllListView(contact, false, Tomorrow, Tomorrow.AddDays(1), 1).Data);
            Assert.True(_client.NoteDB.HasRelation(contact, notes[0]));
            // The second note is linked only to the contact, so exactly one related entity comes
            // back.
            Assert.Equal(contact, _client.NoteDB.LoadAllRelatedEntities(notes[1]).Single());
            // Only the first note's link is deleted; the second note's link is not checked again.
            _client.RelationDB.Delete(contact, ItemType.Note, new[] { notes[0] });
            Assert.False(_client.NoteDB.HasRelation(contact, notes[0]));
            // Notes are listed by contact, company, project or opportunity: the server refuses a list by a note.
            Assert.Throws<InvalidOperationException>(() => _client.NoteDB.LoadAllListView(new Object.Entity(EntityType.Note, notes[0]), false, Yesterday, Tomorrow, 1));
        }

        [Fact]
        public void TaskCustomFieldsRemindersAndSettings()
        {
            // A GUID suffix keeps the field names distinct on the shared server, so the count
            // below sees only these two fields.
            var fields = new[] { "Budget", "Site" }.Select(name => name + Guid.NewGuid().ToString("N")).Select(name => _client.TaskMetaDB.SaveOrUpdate(new PELDEBEX.ServerCluster.MetaData.TaskMeta { Name = name, ColumnName = name, Description = name, DataType = PELDEBEX.ServerCluster.MetaData.DataType.String }).Id).ToList();
            Assert.Equal(2, _client.TaskMetaDB.LoadAll().Count(meta => fields.Contains(meta.Id)));
            Assert.NotNull(_client.ServerSettingDB.Get("indexEmail"));
            // An unknown key gives null rather than throwing.
            Assert.Null(_client.ServerSettingDB.Get("no such setting"));

            var tasks = new[] { "call", "visit" }.Select(subject =>
            {
                // Status, priority and type take the first entry of each server list; the start is
                // two hours ahead, so the reminders are still pending.
                var task = new Task
                {
                    Subject = subject, StartDate = DateTime.UtcNow.AddHours(2), Status = _client.TaskStatusDB.LoadAll()[0],
                    Priority = _client.TaskPriorityDB.LoadAll()[0], Type = _client.TaskTypeDB.LoadAll()[0]
                };
                task.Reminders.Add(new TaskReminder { Type = PELDEBEX.ServerCluster.Entity.ReminderType.Popup, TimeBeforeStart = 30 });
                return _client.TaskDB.SaveOrUpdate(task).Id;
            }).ToList();
            // Both tasks are snoozed together.
            _client.TaskDB.Snooze(tasks, TimeSpan.FromMinutes(15));
            // A popup that is due 15 minutes from now on a task starting in 120 minutes sits 120 −
            // 15 = 105 minutes before the start; the range down to 100 leaves room for time spent
            // during the test.
            Assert.All(tasks, id => Assert.InRange(_client.TaskDB.Get(id).PopupReminder.TimeBeforeStart, 100, 105));
            // Only the first task's popup is dismissed, and the second must keep its reminder.
            _client.TaskDB.DismissPopupReminders(tasks.Take(1).ToList());
            Assert.Null(_client.TaskDB.Get(tasks[0]).PopupReminder);
            Assert.NotNull(_client.TaskDB.Get(tasks[1]).PopupReminder);
        }

        [Fact]
        public void CallStages()
        {
            // OrderIndex is each stage's position in the array: Ringing 0, Answered 1.
            var stages = new[] { "Ringing", "Answered" }.Select((name, i) => _client.PhoneStageDB.SaveOrUpdate(new PhoneStage { Name = name, OrderIndex = i })).ToList();
            stages[1].Name = "Talked";
            // Saving the already saved object again updates it in place under its id.
            _client.PhoneStageDB.SaveOrUpdate(stages[1]);
            Assert.Equal("Talked", _client.PhoneStageDB.Get(stages[1].Id).Name);
            Assert.Equal(2, _client.PhoneStageDB.LoadAll().Count(stage => stages.Any(s => s.Id == stage.Id)));
            // An unknown id gives null rather than throwing.
            Assert.Null(_client.PhoneStageDB.Get(Guid.NewGuid()));
        }

        [Fact]
        public void OpportunitiesWithTheirStagesTypesAndContacts()
        {
            var stage = _client.OpportunityStageDB.SaveOrUpdate(new OpportunityStage { Name = "Won" });
            var type = _client.OpportunityTypeDB.SaveOrUpdate(new OpportunityType { Name = "Renewal" });
            // A unique name, so the LoadAll check cannot match a field left behind by another
            // test.
            var region = "Region" + Guid.NewGuid().ToString("N");
            _client.OpportunityMetaDB.SaveOrUpdate(new PELDEBEX.ServerCluster.MetaData.OpportunityMeta { Name = region, ColumnName = region, Description = region, DataType = PELDEBEX.ServerCluster.MetaData.DataType.String });
            Assert.Contains(_client.OpportunityMetaDB.LoadAll(), meta => meta.Name == region);
            Assert.Contains(_client.OpportunityStageDB.LoadAll(), s => s.Id == stage.Id);

            var opportunities = new[] { "Fleet", "Depot" }.Select(name => _client.OpportunityDB.SaveOrUpdate(new Opportunity { Name = name, Stage = stage, Type = type })).ToList();
            Assert.Equal("Renewal", _client.OpportunityDB.Get(opportunities[0].Id).Type.Name);
            var contact = _client.ContactDB.SaveOrUpdate(new Contact { FirstName = "Ida" }).Id;
            // One contact is linked to both opportunities in a single call.
            _client.RelationDB.Save(new Object.Entity(EntityType.Contact, contact), ItemType.Opportunity, opportunities.Select(o => o.Id).ToList());
            // One contact id comes back per opportunity, so the same id appears twice and is not
            // merged.
            Assert.Equal(new[] { contact, contact }, _client.OpportunityDB.LoadAllRelatedContactIds(opportunities.Select(o => o.Id).ToList()));
            var rows = _client.OpportunityDB.LoadAllListView(opportunities.Select(o => o.Id).ToList());
            Assert.Equal(2, rows.Count);
            // Delete takes list-view rows, and here only the first opportunity's row is passed.
            _client.OpportunityDB.Delete(rows.Where(row => row.Id == opportunities[0].Id).ToList());
            Assert.Null(_client.OpportunityDB.Get(opportunities[0].Id));
            Assert.NotNull(_client.OpportunityDB.Get(opportunities[1].Id));
        }

        /// <summary>An opportunity and a call linked to a contact and a company, read back as their editors and previewers
        /// read them: their linked-to lists (the panel framework's CtrlLinkTo) show each link by its kind and name.</summary>
        [Fact]
        public void OpportunitiesAndCallsNameTheirLinkedContactsAndCompanies()
        {
            var contact = _client.ContactDB.SaveOrUpdate(new Contact { FirstName = "Ada", LastName = "Byron" }).Id;
            // The company is saved through a raw Invoke on the server's company service, and its
            // id is read from the result.
            var company = _client.Connection.Invoke<Client.CompanyLong>("PELDEBEX.ServerCluster.Client.ICompanyService", "Save", new Client.CompanyLong { Company = new Entity.Company { CompanyName = "Umbrella" } }, false).Company.Id;
            var links = new[] { new Object.Entity(EntityType.Contact, contact), new Object.Entity(EntityType.Company, company) };
            var opportunity = _client.OpportunityDB.SaveOrUpdate(new Opportunity { Name = "Fleet", Stage = _client.OpportunityStageDB.SaveOrUpdate(new OpportunityStage { Name = "Lead" }) }).Id;
            // A call with equal start and end times, so it has zero duration.
            var call = _client.PhoneDB.SaveOrUpdate(new Phone { StartTime = DateTime.UtcNow, EndTime = DateTime.UtcNow }).Id;
            // Each link is saved to both the opportunity and the call, contact first.
            foreach (var link in links)
            {
                _client.RelationDB.Save(link, ItemType.Opportunity, new[] { opportunity });
                _client.RelationDB.Save(link, ItemType.Phone, new[] { call });
            }

            // Assert.Equal on sequences checks order too, so the contact is expected before the
            // company, the order the links were saved in, with the contact's name built as "first
            // last".
            var expected = new[] { (EntityType.Contact, "Ada Byron"), (EntityType.Company, "Umbrella") };
            Assert.Equal(expected, _client.OpportunityDB.Get(opportunity).RelatedEntities.Select(view => (view.Type, view.Name)));
            Assert.Equal(expected, _client.PhoneDB.Get(call).RelatedEntities.Select(view => (view.Type, view.Name)));
        }

        [Fact]
        public void ItemRelationsAndItemRecordsOfTheBackgroundDaemon()
        {
            // Plain random ids: the relation calls are tested on ids alone, with no saved contact,
            // company or note behind them.
            var note = Guid.NewGuid();
            var contacts = new[] { Guid.NewGuid(), Guid.NewGuid() };
            foreach (var contact in contacts)
            {
                _client.ItemRelationDB.Insert(new Relation.ItemRelation(EntityType.Contact, contact, ItemType.Note, note, ItemDirection.Incoming));
            }
            // Both contacts are listed for the note; the ids are sorted so that only set
            // membership counts.
            Assert.Equal(contacts.OrderBy(id => id), _client.ItemRelationDB.ListAll(Guid.Empty, ItemType.Note, note).Select(r => r.LeftId).OrderBy(id => id));
            Assert.True(_client.ItemRelationDB.Contains(EntityType.Contact, contacts[0], ItemType.Note, note, ItemDirection.Incoming));
            // The same ids under the Task item type are not a match, so the item type is part of
            // the lookup.
            Assert.False(_client.ItemRelationDB.Contains(EntityType.Contact, contacts[0], ItemType.Task, note, ItemDirection.Incoming));
            var company = Guid.NewGuid();
            // Move puts the company's link in place of contacts[1]'s link. After contacts[0]'s
            // link is deleted below, only the company is left.
            _client.ItemRelationDB.Move(new Relation.ItemRelation(EntityType.Company, company, ItemType.Note, note, ItemDirection.Incoming), new Object.Entity(EntityType.Contact, contacts[1]));
            Assert.True(_client.ItemRelationDB.Contains(EntityType.Company, company, ItemType.Note, note, ItemDirection.Incoming));
            _client.ItemRelationDB.Delete(EntityType.Contact, contacts[0], ItemType.Note, note);
            Assert.Equal(new[] { company }, _client.ItemRelationDB.ListAllShared(Guid.Empty, ItemType.Note, note).Select(r => r.LeftId));

            var user = Guid.NewGuid();
            // The server's own record service, used to read back what the client's idle writer
            // stored.
            var records = _server.Host.Context.GetObject<Relation.IItemNewService>();
            _client.ItemNewDBIdle.Update(new Relation.ItemNew(user, ItemType.Note, note, ItemDirection.Incoming, true, false));
            _client.ItemNewDBIdle.Update(new Relation.ItemNew(user, ItemType.Task, note, ItemDirection.Incoming, false, false));
            // This writes the same user, note and direction as the first update, and the read
            // below returns it as read.
            _client.ItemNewDBIdle.Update(new Relation.ItemNew(user, ItemType.Note, note, ItemDirection.Incoming, true, true));
            Assert.True(records.Read(note, ItemType.Note, user, ItemDirection.Incoming).IsRead);
            // The record written for the task is not known.
            Assert.False(records.Read(note, ItemType.Task, user, ItemDirection.Incoming).IsKnown);
            // Nothing was written for the outgoing direction, so the read returns null.
            Assert.Null(records.Read(note, ItemType.Note, user, ItemDirection.Outgoing));
        }

        [Fact]
        public void StoredFilesAndScansDownload()
        {
            // Three temporary files with distinct text are deposited through the server's file
            // service; the third is stored as a scan and the others as documents.
            var files = new[] { "first", "second", "scan" }.Select((text, i) =>
            {
                var path = System.IO.Path.GetTempFileName();
                System.IO.File.WriteAllText(path, text);
                return _server.Host.Context.GetObject<IBinaryFileService>().DepotFile(i == 2 ? BinaryFileUploadType.Scan : BinaryFileUploadType.Document, path);
            }).ToList();
            // Downloads are asked for out of creation order, so each id must map to its own
            // content.
            Assert.Equal("second", System.IO.File.ReadAllText(_client.BinaryFileTransferImpl.DownloadFromServerToClient(files[1])));
            Assert.Equal("first", System.IO.File.ReadAllText(_client.BinaryFileTransferImpl.DownloadFromServerToClient(files[0])));
            Assert.Null(_client.BinaryFileTransferImpl.DownloadFromServerToClient(Guid.NewGuid()));
            // ReadPath gives a local path to the scan's content, and the test reads that file.
            Assert.Equal("scan", System.IO.File.ReadAllText(_client.ScanDBIdle.ReadPath(files[2])));
            Assert.Null(_client.ScanDBIdle.ReadPath(Guid.NewGuid()));
        }

        [Fact]
        public void CompaniesWithTheirDetails()
        {
            // The shared cache objects reach the server through ServerProvider.Server, so the test
            // points it at this client first.
            ServerProvider.Server = _client;
            var companies = new[] { "Acme", "Globex" }.Select(name => PELDEBEX.Client.Access.Cache.Shared.CompanyDB.Insert(this, new Client.CompanyLong
            {
                Company = new Entity.Company { CompanyName = name },
                EmailAddresses = { new Property.EmailAddress { Email = "info@" + name + ".test" } }
            })).ToList();
            var globex = PELDEBEX.Client.Access.Cache.Shared.CompanyDB.Read(companies[1]);
            Assert.Equal("Globex", globex.Company.CompanyName);
            Assert.Equal("info@Globex.test", globex.EmailAddresses.Single().Email);
            // The company's only address is returned as its default, even though it was not
            // flagged as default.
            Assert.Equal("info@Acme.test", PELDEBEX.Client.Access.Cache.Shared.EmailAddressDB.ReadDefault(new Object.Entity(EntityType.Company, companies[0])).Email);
            Assert.Equal("Acme", PELDEBEX.Client.Access.Cache.Shared.CompanyDB.Read(companies[0]).Company.CompanyName);
            // For an unknown id, Read returns an object whose Company is null rather than a null
            // result.
            Assert.Null(PELDEBEX.Client.Access.Cache.Shared.CompanyDB.Read(Guid.NewGuid()).Company);
        }

        [Fact]
        public void CategoriesFoundByNameOwnOrSharedToTheUser()
        {
            ServerProvider.Server = _client;
            PELDEBEX.Client.Global.Global.LoginUserId = _userId;
            // All three categories below share this one name, so the lookups by name can only
            // differ by ownership and sharing.
            var name = "Blue" + Guid.NewGuid().ToString("N");
            var other = "oth" + Guid.NewGuid().ToString("N");
            _server.Login(other);
            var otherConnection = new ServerConnection(_server.Client.BaseAddress);
            otherConnection.Login(other, "pw");
            // Saves a root category with the shared name through the given connection, shared to
            // the listed user ids.
            Guid Add(ServerConnection owner, params Guid[] shared) => owner.Invoke<Client.CategoryLong>("PELDEBEX.ServerCluster.Client.ICategoryService", "Save", new Client.CategoryLong
            {
                Category = new Entity.Category { Name = name, ParentId = Entity.Constants.RootCategoryId }, SharedToUsers = shared.ToList()
            }, false).Category.Id;
            var own = Add(_client.Connection);
            var sharedToMe = Add(otherConnection, _userId);
            // A category of the other user that is not shared with this user, which neither lookup
            // may return.
            Add(otherConnection);
            // With true, only the user's own category is returned.
            Assert.Equal(new[] { own }, PELDEBEX.Client.Access.Cache.Shared.CommonDB.GetEntityItemsFromName(EntityType.Category, name, true).Select(e => e.Id));
            // With false, the category shared with the user is included as well.
            Assert.Equal(new[] { own, sharedToMe }.OrderBy(id => id), PELDEBEX.Client.Access.Cache.Shared.CommonDB.GetEntityItemsFromName(EntityType.Category, name, false).Select(e => e.Id).OrderBy(id => id));
        }

        [Fact]
        public void EntitiesOfAnEmailAddressAndTheirDefaultAddress()
        {
            ServerProvider.Server = _client;
            PELDEBEX.Client.Global.Global.LoginUserId = _userId;
            // A unique address, so the address lookups see only the entities made in this test.
            var address = "desk" + Guid.NewGuid().ToString("N") + "@example.test";
            Property.EmailAddress Email(string email, bool isDefault = false) => new Property.EmailAddress { Email = email, IsDefault = isDefault };
            // The contact holds two addresses, with the unique one flagged as default and listed
            // second.
            var contact = PELDEBEX.Client.Access.Cache.Shared.ContactDB.Insert(this, new Client.ContactLong
            {
                Contact = new Entity.Contact { FirstName = "Uma" }, OwnerEntity = new Object.Entity(EntityType.User, _userId), EmailAddresses = { Email("home@example.test"), Email(address, true) }
            });
            // The company holds the same address, not flagged as default.
            var company = PELDEBEX.Client.Access.Cache.Shared.CompanyDB.Insert(this, new Client.CompanyLong { Company = new Entity.Company { CompanyName = "Vance" }, EmailAddresses = { Email(address) } });
            var other = "oth" + Guid.NewGuid().ToString("N");
            _server.Login(other);
            var otherConnection = new ServerConnection(_server.Client.BaseAddress);
            var otherId = otherConnection.Login(other, "pw");
            // A contact of the other user with the same address, saved without sharing it.
            otherConnection.Invoke<Client.ContactLong>("PELDEBEX.ServerCluster.Client.IContactService", "Save", new Client.ContactLong
            {
                Contact = new Entity.Contact { FirstName = "Wes" }, OwnerEntity = new Object.Entity(EntityType.User, otherId), EmailAddresses = { Email(address) }
            }, false);

            // The flagged address is returned as the contact's default, not the first one in the
            // list.
            Assert.Equal(address, PELDEBEX.Client.Access.Cache.Shared.EmailAddressDB.ReadDefault(new Object.Entity(EntityType.Contact, contact)).Email);
            // An entity with no addresses gives null.
            Assert.Null(PELDEBEX.Client.Access.Cache.Shared.EmailAddressDB.ReadDefault(new Object.Entity(EntityType.Project, Guid.NewGuid())));
            // Another user's contact of the address, not shared with the user, is not found.
            Assert.Equal(new[] { new Object.Entity(EntityType.Company, company), new Object.Entity(EntityType.Contact, contact) }.OrderBy(e => e.Id),
                PELDEBEX.Client.Access.Cache.Shared.CommonDB.GetEntitiesFromEmailAddress(_userId, address).OrderBy(e => e.Id));
            // One of the user's two matching entities is returned, and the test does not fix which
            // one.
            Assert.Contains(PELDEBEX.Client.Access.Cache.Shared.CommonDB.GetEntityFromEmailAddress(_userId, address).Id, new[] { contact, company });
            Assert.Null(PELDEBEX.Client.Access.Cache.Shared.CommonDB.GetEntityFromEmailAddress(_userId, "nobody@example.test"));
        }

        [Fact]
        public void PrintLabelLayoutKeptAsAUserSetting()
        {
            PELDEBEX.Client.Global.Global.LoginUserId = _userId;
            // PrintLabel is saved twice, with "2" and then "3", and another key is saved in
            // between.
            foreach (var (key, value) in new[] { ("PrintLabel", "2"), ("Other", "1"), ("PrintLabel", "3") })
            {
                _client.UserSettingDB.SaveOrUpdate(new UserSetting { UserId = _userId, Key = key, Value = value });
            }
            // The later save replaced the earlier value.
            Assert.Equal("3", _client.UserSettingDB.Get("PrintLabel").Value);
            Assert.Equal("1", _client.UserSettingDB.Get("Other").Value);
            // The server's table holds a single PrintLabel row for the user, so the second save
            // updated the row rather than adding one.
            Assert.Single(_server.Host.Context.GetObject<Config.IUserSettingDao>().GetQuery().Where(s => s.UserId == _userId && s.Key == "PrintLabel"));
            Assert.Null(_client.UserSettingDB.Get("no such setting"));
        }

        [Fact]
        public void PhoneNumbersPastedOntoAContactAndACompany()
        {
            ServerProvider.Server = _client;
            var contact = _client.ContactDB.SaveOrUpdate(new Contact { FirstName = "Max" }).Id;
            // Builds a number from the parts "1", "212", the local number and an empty last part;
            // its FullNumber joins them, for example "1" + "212" + "5550001" = "12125550001".
            Property.PhoneNumber Number(string local) => new Property.PhoneNumber("1", "212", local, "") { Label = "Work" };
            // The third number repeats the first, so only two numbers are returned, one for each
            // distinct number added.
            Assert.Equal(new[] { "12125550001", "12125550002" }, _client.ContactDB.AddPhoneNumbers(contact, new[] { Number("5550001"), Number("5550002"), Number("5550001") }).Select(n => n.FullNumber));
            // A number the contact holds already is not added twice.
            Assert.Equal(new[] { "12125550003" }, _client.ContactDB.AddPhoneNumbers(contact, new[] { Number("5550002"), Number("5550003") }).Select(n => n.FullNumber));
            // 2 numbers from the first call plus 1 from the second leaves 3 on the contact.
            Assert.Equal(3, _client.Connection.Invoke<Client.ContactLong>("PELDEBEX.ServerCluster.Client.IContactService", "Get", contact).PhoneNumbers.Count);

            var company = _client.Connection.Invoke<Client.CompanyLong>("PELDEBEX.ServerCluster.Client.ICompanyService", "Save", new Client.CompanyLong { Company = new Entity.Company { CompanyName = "Initech" } }, false).Company.Id;
            _client.CompanyDB.AddPhoneNumbers(company, new[] { Number("5550004") });
            Assert.Equal("12125550004", PELDEBEX.Client.Access.Cache.Shared.CompanyDB.Read(company).PhoneNumbers.Single().FullNumber);
            // For an unknown company id, AddPhoneNumbers returns null.
            Assert.Null(_client.CompanyDB.AddPhoneNumbers(Guid.NewGuid(), new[] { Number("5550005") }));
        }

        [Fact]
        public void EventAttendeesFromTheirRoster()
        {
            // The roster and its two members are made with the server's named data objects, each
            // member with a random entity id.
            var roster = _server.Host.Context.GetObject<IRosterDao>("RosterDao").Save(new Roster { Name = "Guests" });
            foreach (var name in new[] { "Kim", "Lee" })
            {
                _server.Host.Context.GetObject<IRosterMemberDao>("RosterMemberDao").Save(new RosterMember { LastName = name, EntityId = Guid.NewGuid(), RosterId = roster.Id });
            }
            // The event is bound to the roster's list view, which SyncFromRoster fills the
            // attendees from.
            var gathering = _server.Host.Context.GetObject<IGatheringDao>("GatheringDao").Save(new Gathering
            {
                Name = "Gala", Date = DateTime.Today, Roster = _server.Host.Context.GetObject<IRosterService>("RosterService").GetListView(roster.Id)
            });

            _client.GatheringDB.SyncFromRoster(gathering.Id);
            var attendees = _client.GatheringDB.Get(gathering.Id).Attendees;
            // The names are sorted, because the order of attendees is not checked.
            Assert.Equal(new[] { "Kim", "Lee" }, attendees.Select(a => a.LastName).OrderBy(n => n));
            attendees[0].FirstName = "Ann";
            // The returned attendees carry the changed first name, found by the attendee's id.
            Assert.Equal("Ann", _client.GatheringDB.UpdateAttendees(attendees, null, default).First(a => a.Id == attendees[0].Id).FirstName);
            // An event of no roster: the server refuses to fill it.
            Assert.Throws<InvalidOperationException>(() => _client.GatheringDB.SyncFromRoster(Guid.NewGuid()));
        }
    }
}
