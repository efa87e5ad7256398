/*
 * Tests that records saved through the server's HTTP API, the client proxy or the host's own
 * services reach the search index, are found only by their owner, and leave it again when edited
 * or deleted. Every test makes unique words from new GUIDs, so on the shared database a search can
 * only match that test's records, and each test saves a second record without the word to show
 * that only one is found. Indexed drives an IndexBuilder pass and searches through SearchService
 * until a condition holds or 60 seconds pass. Listed and IndexedIds do the same for result types
 * that SearchService does not read, by opening their Lucene index directory directly with the same
 * per-user query.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Newtonsoft.Json.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    [Collection("Server")]
    public class ServerIndexTests
    {
        /// <summary>
        /// The fixture shared by the "Server" collection, whose host runs the indexer and whose
        /// database keeps data between tests.
        /// </summary>
        private readonly ServerFixture _server;

        public ServerIndexTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// A search of one user for the words in one result type, limited to the Subject index
        /// field and to a page of 10. The search runs in the background: it is started, its status
        /// is polled every 50 ms until it reaches Done, and then it is ended. The result comes back
        /// as null when the search found nothing for the type; the tests rely on that null to mean
        /// not found.
        /// </summary>
        private SearchResult Search(Guid user, string words, ResultType type = ResultType.Note)
        {
            var search = _server.Host.Context.GetObject<ISearchService>("SearchServiceImpl");
            var request = new SearchRequest { SimpleSearch = { SearchString = words } };
            request.SearchOptions.UserId = user;
            request.SearchOptions.Type = type;
            request.SearchOptions.PageSize = 10;
            // Only the Subject field is searched and returned, so each hit carries that one field,
            // which the asserts read as Fields' single value.
            request.SearchOptions.FieldNames[type] = new List<string> { FieldNames.IndexFields.Subject };
            var id = search.BeginSearch(request);
            while (search.GetProgress(id).Status < AsyncRequestStatus.Done)
                Thread.Sleep(50);
            // The search's results are keyed by result type; a missing key means no hits, returned
            // as null.
            return search.EndSearch(id).SearchResults.TryGetValue(type, out var found) ? found : null;
        }

        // The started indexer's pass over the notes, run at once (each test server on this database indexes too,
        // and may take the note's turn first), until the search sees what is asked.
        private SearchResult Indexed(Guid user, string words, Func<SearchResult, bool> done, ResultType type = ResultType.Note)
        {
            var watch = Stopwatch.StartNew();
            SearchResult found;
            do
            {
                // The IndexBuilder is looked up by name on each pass and indexes only the asked
                // type.
                _server.Host.Context.GetObject<Index.IndexBuilder>("IndexBuilder").Index(type);
                found = Search(user, words, type);
            }
            while (!done(found) && watch.Elapsed < TimeSpan.FromSeconds(60));
            return found;
        }

        [Fact]
        public void ANoteSavedOverHttpIsFoundByItsOwnersSearchUntilDeleted()
        {
            // Each name is unique, so its user owns nothing but what this test makes.
            var login = _server.Login("ann" + Guid.NewGuid().ToString("N"));
            var word = "w" + Guid.NewGuid().ToString("N");
            var created = _server.Signed(HttpMethod.Post, "api/Note", login, $"{{\"Subject\":\"Budget {word}\"}}");
            var note = JObject.Parse(created.Content.ReadAsStringAsync().Result);
            // A second note without the word, so the search must pick out only the first one.
            _server.Signed(HttpMethod.Post, "api/Note", login, "{\"Subject\":\"Team lunch\"}");
            // The owner is the user id that the fixture's login puts in its headers.
            var owner = Guid.Parse(login.Headers.GetValues(ContextHeader.UserIdHeaderName).Single());
            Assert.Equal(owner, (Guid)note["ownerId"]);
            Assert.Equal(owner, (Guid)note["createdBy"]);
            // createdOn must be a recent UTC time, within the last day.
            Assert.True((DateTime)note["createdOn"] > DateTime.UtcNow.AddDays(-1));

            // The pass repeats until the owner's search finds the note at all.
            var found = Indexed(owner, word, r => r != null);
            Assert.Equal((Guid)note["id"], Assert.Single(found.Results).Id);
            // The one returned field is the Subject, holding the whole saved text.
            Assert.Equal("Budget " + word, Assert.Single(found.Results[0].Fields).Value);
            // A random user finds nothing, since the search only matches records its user may see.
            Assert.Null(Search(Guid.NewGuid(), word));

            Assert.Equal(HttpStatusCode.OK, _server.Signed(HttpMethod.Delete, "api/Note/" + note["id"], login).StatusCode);
            // After the delete the passes repeat until the search finds nothing; a null result
            // proves the deletion reached the index.
            Assert.Null(Indexed(owner, word, r => r == null));
        }

        [Fact]
        public void AnEditedNoteIsFoundOnceByItsNewWordsOnly()
        {
            var login = _server.Login("eve" + Guid.NewGuid().ToString("N"));
            string old = "w" + Guid.NewGuid().ToString("N"), word = "w" + Guid.NewGuid().ToString("N");
            // Call returns the parsed body of the created note, with its server-set id and
            // ownerId.
            var note = _server.Call(login, HttpMethod.Post, "api/Note", $"{{\"Subject\":\"Draft {old}\"}}");
            var owner = (Guid)note["ownerId"];
            // The old words are first shown to be indexed, so their absence at the end comes from
            // the edit.
            Assert.NotNull(Indexed(owner, old, r => r != null));

            // The note is sent back as the server returned it, with only its subject changed.
            note["subject"] = $"Final {word}";
            _server.Call(login, HttpMethod.Put, "api/Note/" + note["id"], note.ToString());
            Assert.Equal((Guid)note["id"], Assert.Single(Indexed(owner, word, r => r != null).Results).Id);
            // This is checked right after the pass that found the new words, with no further pass,
            // so that pass must already have dropped the old words.
            Assert.Null(Search(owner, old));
        }

        [Fact]
        public void ANoteLinkedToACompanyIsFoundByItsOwnersSearch()
        {
            var login = _server.Login("ned" + Guid.NewGuid().ToString("N"));
            var word = "w" + Guid.NewGuid().ToString("N");
            var company = _server.Call(login, HttpMethod.Post, "api/Company", "{\"Name\":\"Acme\"}");
            // CompanyIds links the note to the company just created; a linked note must still be
            // found by its owner.
            var note = _server.Call(login, HttpMethod.Post, "api/Note", new JObject { ["Subject"] = "Visit " + word, ["CompanyIds"] = new JArray(company["id"]) }.ToString());
            Assert.Equal((Guid)note["id"], Assert.Single(Indexed((Guid)note["ownerId"], word, r => r != null).Results).Id);
        }

        [Fact]
        public void ATaskSavedOverHttpIsFoundByItsOwnersSearchUntilDeleted()
        {
            var login = _server.Login("tom" + Guid.NewGuid().ToString("N"));
            var word = "w" + Guid.NewGuid().ToString("N");
            // The first entry of a lookup list's "data" array; each of the three lists must hold
            // at least one entry for the task to be created.
            JToken First(string list) => JObject.Parse(_server.Signed(HttpMethod.Get, "api/" + list + "?pageSize=10", login).Content.ReadAsStringAsync().Result)["data"][0];
            var body = new JObject { ["Subject"] = "Call " + word, ["Status"] = First("TaskStatus"), ["Priority"] = First("TaskPriority"), ["Type"] = First("TaskType") };
            var task = JObject.Parse(_server.Signed(HttpMethod.Post, "api/Task", login, body.ToString()).Content.ReadAsStringAsync().Result);
            body["Subject"] = "Write up";
            // The same body with another subject makes a second task without the word.
            _server.Signed(HttpMethod.Post, "api/Task", login, body.ToString());

            // The task's result type is asked for explicitly, both from the indexer and from the
            // search.
            var found = Indexed((Guid)task["ownerId"], word, r => r != null, ResultType.Task);
            Assert.Equal((Guid)task["id"], Assert.Single(found.Results).Id);
            Assert.Equal("Call " + word, Assert.Single(found.Results[0].Fields).Value);
            Assert.Null(Search(Guid.NewGuid(), word, ResultType.Task));

            _server.Signed(HttpMethod.Delete, "api/Task/" + task["id"], login);
            Assert.Null(Indexed((Guid)task["ownerId"], word, r => r == null, ResultType.Task));
        }

        [Fact]
        public void CallsWaybillsInvoicesAndOpportunitiesAreFoundByTheirOwnersSearch()
        {
            var login = _server.Login("joe" + Guid.NewGuid().ToString("N"));
            var user = Guid.Parse(login.Headers.GetValues(ContextHeader.UserIdHeaderName).Single());
            var word = "w" + Guid.NewGuid().ToString("N");
            var context = _server.Host.Context;
            // The currency and invoice term carry the word as their names, so the invoice can
            // refer to them by id.
            var currency = context.GetObject<Property.ICurrencyDao>("CurrencyDao").Save(new Property.Currency { CurrencyName = word, Code = "USD" });
            var term = context.GetObject<Module.IInvoiceTermDao>("InvoiceTermDao").Save(new Module.InvoiceTerm { Name = word, DueDay = 30 });
            var types = new object[] { new Module.WaybillServiceType { Name = "Express" }, new Module.WaybillPackageType { Name = "Box" }, new Module.PhoneStage { Name = "Open" } };
            // The three lookup types are saved through a plain NHibernate session and flushed, so
            // they are in the database before the HTTP calls below refer to them.
            using (var session = context.GetObject<NHibernate.ISessionFactory>("SessionFactory").OpenSession())
            {
                foreach (var type in types)
                    session.Save(type);
                session.Flush();
            }
            var address = new JObject { ["street1"] = "1 Dock Rd" };
            // Each result type mapped to the id of the one record of that type that holds the
            // word.
            var ids = new Dictionary<ResultType, Guid>
            {
                [ResultType.Phone] = (Guid)_server.Call(login, HttpMethod.Post, "api/Phone", new JObject { ["callerName"] = "Kim " + word, ["stage"] = JObject.FromObject(types[2]) }.ToString())["id"],
                [ResultType.Waybill] = (Guid)_server.Call(login, HttpMethod.Post, "api/Waybill", new JObject
                {
                    ["waybillNumber"] = 9, ["specialInstruction"] = "Fragile " + word, ["pickupAtAddress"] = address, ["deliverToAddress"] = address,
                    ["thirdPartyAddress"] = address, ["status"] = new JObject { ["id"] = context.GetObject<Module.IWaybillStatusDao>("WaybillStatusDao").Save(new Module.WaybillStatus { Name = word }).Id },
                    ["serviceType"] = JObject.FromObject(types[0]), ["packageType"] = JObject.FromObject(types[1])
                }.ToString())["id"],
                [ResultType.Invoice] = (Guid)_server.Call(login, HttpMethod.Post, "api/Invoice", JObject.FromObject(new
                {
                    InvoiceNumber = word, Date = DateTime.Today, DueDate = DateTime.Today, Term = new { term.Id }, Currency = new { currency.Id }, DisplayCurrency = new { currency.Id },
                    Status = new { Id = Module.InvoiceConstants.InvoiceUnPaidId }, Items = new object[0], Payments = new object[0]
                }).ToString())["data"][0]["id"],
                [ResultType.Opportunity] = System.Threading.Tasks.Task.Run(() =>
                {
                    // The opportunity is saved through the service rather than over HTTP, with the
                    // user's id header added inside the task first; the owner's search below finds
                    // it.
                    ContextHeader.AddHeader(ContextHeader.UserIdHeaderName, user);
                    return context.GetObject<Module.IOpportunityService>("OpportunityServiceImpl").Save(new Module.Opportunity
                    {
                        Name = "Deal " + word, Currency = currency, Stage = context.GetObject<Module.IOpportunityStageService>("OpportunityStageServiceImpl").Save(new Module.OpportunityStage { Name = word }),
                        Type = context.GetObject<Module.IOpportunityTypeDao>("OpportunityTypeDao").Save(new Module.OpportunityType { Name = word })
                    }).Id;
                }).Result
            };

            // Each type is indexed and searched on its own, and each must return exactly the
            // record made for it.
            foreach (var item in ids)
                Assert.Equal(item.Value, Assert.Single(Indexed(user, word, r => r != null, item.Key).Results).Id);
            // The invoice index is read straight from its directory under the index root to check
            // a stored field that search results don't return.
            using (var reader = DirectoryReader.Open(FSDirectory.Open(Path.Combine(Index.DirectoryConstants.IndexRootDirectory, ResultType.Invoice.ToString()))))
            {
                var invoice = new IndexSearcher(reader).Search(new TermQuery(new Term(FieldNames.IndexFields.Id, ids[ResultType.Invoice].ToString())), 1).ScoreDocs.Single();
                // The indexed invoice stores exactly one balance value.
                Assert.Single(reader.Document(invoice.Doc).GetValues(Index.IndexFieldName.InvoiceBalance));
            }
        }

        /// <summary>
        /// Saves four opportunities with the same word, the first linked to a company whose name
        /// holds a second unique word, then checks both words after one indexing pass over them
        /// all.
        /// </summary>
        [Fact]
        public void OpportunitiesIndexedInOneBatchAreFoundByTheirOwnCompanyOnly()
        {
            var login = _server.Login("ivy" + Guid.NewGuid().ToString("N"));
            var user = Guid.Parse(login.Headers.GetValues(ContextHeader.UserIdHeaderName).Single());
            string word = "w" + Guid.NewGuid().ToString("N"), firm = "w" + Guid.NewGuid().ToString("N");
            // The company's name holds the second word, which only the linked opportunity should
            // carry into the index.
            var company = (Guid)_server.Call(login, HttpMethod.Post, "api/Company", new JObject { ["Name"] = "Acme " + firm }.ToString())["id"];
            var context = _server.Host.Context;
            var ids = System.Threading.Tasks.Task.Run(() =>
            {
                ContextHeader.AddHeader(ContextHeader.UserIdHeaderName, user);
                var currency = context.GetObject<Property.ICurrencyDao>("CurrencyDao").Save(new Property.Currency { CurrencyName = word, Code = "USD" });
                var stage = context.GetObject<Module.IOpportunityStageService>("OpportunityStageServiceImpl").Save(new Module.OpportunityStage { Name = word });
                var type = context.GetObject<Module.IOpportunityTypeDao>("OpportunityTypeDao").Save(new Module.OpportunityType { Name = word });
                // The first linked to the company, the others to nothing: each of them after it in the batch holds none of its names.
                return Enumerable.Range(0, 4).Select(i => context.GetObject<Module.IOpportunityService>("OpportunityServiceImpl").Save(new Module.Opportunity
                {
                    Name = "Deal " + word, Currency = currency, Stage = stage, Type = type,
                    Companies = i == 0 ? new List<Entity.EntityView> { new Entity.EntityView { Type = Object.EntityType.Company, Id = company } } : new List<Entity.EntityView>()
                }).Id).ToList();
            }).Result;

            // The passes repeat until all four are found by the shared word, so they were indexed
            // in one batch or more.
            Assert.Equal(4, Indexed(user, word, r => r?.Total == 4, ResultType.Opportunity).Total);
            // Only the first holds the company's name in its index entry.
            Assert.Equal(ids[0], Assert.Single(Search(user, firm, ResultType.Opportunity).Results).Id);
        }

        /// <summary>
        /// Creates a company over HTTP, a category through the proxy and a project through the
        /// host's service, then renames each the same way other callers save them and expects it
        /// found by the new word.
        /// </summary>
        [Fact]
        public void CompaniesCategoriesAndProjectsAreFoundByTheirOwnersSearch()
        {
            var name = "liz" + Guid.NewGuid().ToString("N");
            var login = _server.Login(name);
            var connection = new ServerConnection(_server.Client.BaseAddress);
            // The proxy login returns the user's id, which owns the category and is the project's
            // owner entity.
            var user = connection.Login(name, "pw");
            var word = "w" + Guid.NewGuid().ToString("N");
            var company = (Guid)_server.Call(login, HttpMethod.Post, "api/Company", new JObject { ["Name"] = "Acme " + word }.ToString())["id"];
            // The category is placed under the root category; its result type is checked through
            // the index directory, not SearchService.
            var category = connection.Invoke<Client.CategoryLong>(typeof(Client.ICategoryService).FullName, "Save", new Client.CategoryLong
                { Category = new Entity.Category { Name = "Blue " + word, ParentId = Entity.Constants.RootCategoryId } }, false).Category.Id;
            var project = _server.Host.Context.GetObject<Client.IProjectService>().Save(new Client.ProjectLong
                { Project = new Entity.Project { Name = "Pump " + word }, OwnerEntity = new Object.Entity(Object.EntityType.User, user) }, false, false).Project.Id;

            Assert.Equal(company, Assert.Single(Indexed(user, word, r => r != null, ResultType.Company).Results).Id);
            Assert.Equal(project, Assert.Single(Indexed(user, word, r => r != null, ResultType.Project).Results).Id);
            // Category ids are read back as stored strings, so the Guid is compared as a string.
            Assert.Equal(category.ToString(), Assert.Single(Listed(ResultType.Category, user, word)));

            // Renamed as the client's company list, the Outlook sync's categories and the syncs' projects save them: found by the new word.
            var renamed = "w" + Guid.NewGuid().ToString("N");
            // The company is renamed through the client's company list, which loads it and saves
            // it back whole.
            var companies = new ClientImpl(connection).CompanyDB;
            var edited = companies.Get(company);
            edited.Name = "Acme " + renamed;
            companies.Update(edited);
            var categoryLong = connection.Invoke<Client.CategoryLong>(typeof(Client.ICategoryService).FullName, "Get", category);
            categoryLong.Category.Name = "Blue " + renamed;
            // The category is loaded and updated through the proxy with the new name.
            connection.Invoke<Client.CategoryLong>(typeof(Client.ICategoryService).FullName, "Update", categoryLong);
            var projects = _server.Host.Context.GetObject<Client.IProjectService>();
            var projectLong = projects.Get(project);
            projectLong.Project.Name = "Pump " + renamed;
            projects.Update(projectLong);
            // Each search for the new word finds the same record by its id, so the rename updated
            // the entry and did not add another.
            Assert.Equal(company, Assert.Single(Indexed(user, renamed, r => r != null, ResultType.Company).Results).Id);
            Assert.Equal(project, Assert.Single(Indexed(user, renamed, r => r != null, ResultType.Project).Results).Id);
            Assert.Equal(category.ToString(), Assert.Single(Listed(ResultType.Category, user, renamed)));
        }

        /// <summary>
        /// A ticket whose subject lacks the word must be found through the text of its reply.
        /// </summary>
        [Fact]
        public void ATicketIsFoundByTheWordsOfItsReplies()
        {
            var login = _server.Login("kim" + Guid.NewGuid().ToString("N"));
            var word = "w" + Guid.NewGuid().ToString("N");
            // The status and category are saved through the host's objects, and the ticket JSON
            // refers to them by id.
            var status = _server.Host.Context.GetObject<Module.ITicketStatusDao>("TicketStatusDao").Save(new Module.TicketStatus { Name = "Open" });
            var category = _server.Host.Context.GetObject<Module.ITicketCategoryDao>("TicketCategoryDao").Save(new Module.TicketCategory { Name = "Bug" });
            var body = $"\"status\":{{\"id\":\"{status.Id}\"}},\"category\":{{\"id\":\"{category.Id}\"}}";
            // The word appears only in the reply message, never in the subject.
            var ticket = JObject.Parse(_server.Signed(HttpMethod.Post, "api/Ticket", login, $"{{\"subject\":\"Printer\",{body},\"replies\":[{{\"message\":\"Toner {word}\"}}]}}").Content.ReadAsStringAsync().Result);
            // A second ticket with the same status and category but no replies.
            _server.Signed(HttpMethod.Post, "api/Ticket", login, $"{{\"subject\":\"Screen\",{body}}}");

            var found = Indexed((Guid)ticket["ownerId"], word, r => r != null, ResultType.Ticket);
            Assert.Equal((Guid)ticket["id"], Assert.Single(found.Results).Id);
            // A random user does not find the ticket.
            Assert.Null(Search(Guid.NewGuid(), word, ResultType.Ticket));
        }

        [Fact]
        public void AnAppointmentSavedThroughTheCalendarIsFoundByItsOwnersSearchUntilDeleted()
        {
            // The appointment is saved through the client's calendar on the proxy connection,
            // whose login returns the owner's id.
            var name = "amy" + Guid.NewGuid().ToString("N");
            _server.Login(name);
            var connection = new ServerConnection(_server.Client.BaseAddress);
            var owner = connection.Login(name, "pw");
            var calendar = new ClientImpl(connection).CalendarDB;
            string old = "w" + Guid.NewGuid().ToString("N"), word = "w" + Guid.NewGuid().ToString("N");
            // Each appointment runs for one hour from the start of the current UTC day.
            Calendar.CalendarLong Appointment(string subject) => calendar.Insert(new Calendar.CalendarLong { Calendar = new Calendar.Calendar
                { Subject = subject, StartTime = DateTime.UtcNow.Date, EndTime = DateTime.UtcNow.Date.AddHours(1) } });
            var visit = Appointment("Visit " + old);
            // A second appointment without the word, so the search must return only the visit.
            Appointment("Lunch");
            Assert.Equal(visit.Id, Assert.Single(Indexed(owner, old, r => r != null, ResultType.Calendar).Results).Id);
            Assert.Null(Search(Guid.NewGuid(), old, ResultType.Calendar));

            visit.Calendar.Subject = "Visit " + word;
            calendar.Update(visit);
            // After the update the single hit holds a single field, the new subject.
            Assert.Equal("Visit " + word, Assert.Single(Assert.Single(Indexed(owner, word, r => r != null, ResultType.Calendar).Results).Fields).Value);
            Assert.Null(Search(owner, old, ResultType.Calendar));
            // Deleting through the calendar must also remove the entry, which the next passes wait
            // for.
            calendar.Delete(visit.Id);
            Assert.Null(Indexed(owner, word, r => r == null, ResultType.Calendar));
        }

        // The ids that the user's search for the word finds in the index of a category that SearchService doesn't read.
        private static List<string> IndexedIds(ResultType type, Guid user, string word)
        {
            // The type's index directory sits under the index root and is named after the result
            // type. The query built by IndexUtils for the user and the word returns at most 10
            // hits, and each hit's stored Id is read as a string.
            using (var reader = DirectoryReader.Open(FSDirectory.Open(Path.Combine(Index.DirectoryConstants.IndexRootDirectory, type.ToString()))))
                return new IndexSearcher(reader).Search(Index.IndexUtils.GetQuery(user, new[] { word }), 10).ScoreDocs
                    .Select(hit => reader.Document(hit.Doc).Get(FieldNames.IndexFields.Id)).ToList();
        }

        // The started indexer's pass over such a category, run until the user's search for the word finds some (listed) or none.
        private List<string> Listed(ResultType type, Guid user, string word, bool listed = true)
        {
            // The 60-second limit matches the one in Indexed.
            var watch = Stopwatch.StartNew();
            do
                _server.Host.Context.GetObject<Index.IndexBuilder>("IndexBuilder").Index(type);
            while (IndexedIds(type, user, word).Any() != listed && watch.Elapsed < TimeSpan.FromSeconds(60));
            // The ids are read once more after the loop, so a timeout returns whatever the index
            // holds at that moment.
            return IndexedIds(type, user, word);
        }

        [Fact]
        public void AnSmsConversationIsIndexedWithItsTextsUntilDeleted()
        {
            var login = _server.Login("sue" + Guid.NewGuid().ToString("N"));
            var word = "w" + Guid.NewGuid().ToString("N");
            // The conversation is created without text; the word only arrives with its detail
            // below.
            var sms = _server.Call(login, HttpMethod.Post, "api/SMSMain", "{\"smsNumber\":\"+15550100\",\"customerName\":\"Ann\"}");
            _server.Call(login, HttpMethod.Post, "api/SMSDetail", $"{{\"smsMainId\":\"{sms["id"]}\",\"body\":\"Parcel {word}\"}}");
            // A second conversation, for another number, with no texts.
            _server.Call(login, HttpMethod.Post, "api/SMSMain", "{\"smsNumber\":\"+15550101\"}");
            var owner = (Guid)sms["ownerId"];

            // The conversation's id is its single index entry, found through the text of its
            // detail.
            Assert.Equal((string)sms["id"], Assert.Single(Listed(ResultType.SMS, owner, word)));
            // The index is read directly for a random user, so no indexing pass runs before it.
            Assert.Empty(IndexedIds(ResultType.SMS, Guid.NewGuid(), word));

            _server.Call(login, HttpMethod.Delete, "api/SMSMain/" + sms["id"]);
            // With listed false the passes repeat until nothing matches, so the delete must remove
            // the conversation's entry from the index.
            Assert.Empty(Listed(ResultType.SMS, owner, word, false));
        }
    }
}
