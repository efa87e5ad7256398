/*
 * Exercises the server's ticket, waybill and phone records end to end over its HTTP API. Each test
 * signs in through the shared fixture and seeds lookup rows such as statuses and categories
 * directly through DAOs from the host context. It then creates, reads, updates and deletes records
 * with JSON bodies. Sharing is checked against the principal sharing map DAO, so assertions see
 * stored rows rather than an echoed body. CallTakenIn points the server's PBX settings at one
 * lazily built phone system and waits until the server lists a call it took in.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using PBX.StandIn;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>
    /// Being in the "Server" collection makes xUnit run these tests one at a time with the other
    /// classes of that collection, never in parallel with them.
    /// </summary>
    [Collection("Server")]
    public class TicketsTests
    {
        private readonly ServerFixture _server;
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own suffix; names and
        /// subjects built from it keep the filters below from matching rows of other tests or
        /// earlier runs on the same server.
        /// </summary>
        private readonly string _name = "tic" + Guid.NewGuid().ToString("N");

        public TicketsTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void TicketsWithStatusCategoryAssigneesAndReplies()
        {
            var login = _server.Login(_name);
            // Saved straight through the DAOs, bypassing the API; Save's return value supplies the
            // Id posted in the ticket body.
            var status = _server.Host.Context.GetObject<ITicketStatusDao>("TicketStatusDao").Save(new TicketStatus { Name = "Open " + _name });
            var category = _server.Host.Context.GetObject<ITicketCategoryDao>("TicketCategoryDao").Save(new TicketCategory { Name = "Bug " + _name });
            // The signed-in user's id comes from the cookie header of the login response; it is
            // posted as the assignee and compared with the assignee read back.
            var user = login.Headers.GetValues(ContextHeader.COOKIE_USER).Single();

            // One post carries the status and category by id, an assignee pointing at the
            // signed-in user and a first reply, so the reads below show that each part is stored
            // with the ticket.
            var ticket = _server.Call(login, HttpMethod.Post, "api/Ticket", $"{{\"subject\":\"Printer {_name}\",\"status\":{{\"id\":\"{status.Id}\"}},\"category\":{{\"id\":\"{category.Id}\"}}," +
                $"\"assignees\":[{{\"user\":{{\"id\":\"{user}\"}}}}],\"replies\":[{{\"message\":\"On it\"}}]}}");
            var screen = _server.Call(login, HttpMethod.Post, "api/Ticket", $"{{\"subject\":\"Screen {_name}\"}}");
            var uri = "api/Ticket/" + ticket["id"];

            var read = _server.Call(login, HttpMethod.Get, uri);
            Assert.Equal("Open " + _name, (string)read["status"]["name"]);
            // The assignee comes back with the user's name filled in, not only the id that was
            // posted.
            Assert.Equal("Ann", (string)read["assignees"][0]["user"]["name"]);
            Assert.Equal("On it", (string)read["replies"][0]["message"]);
            // Signed returns the response itself, so the status of a read for a random,
            // never-created id can be checked.
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, "api/Ticket/" + Guid.NewGuid(), login).StatusCode);

            // The whole document read back is sent with only the subject changed, so the PUT also
            // carries the status, assignees and replies as the server gave them.
            read["subject"] = "Printer fixed";
            _server.Call(login, HttpMethod.Put, uri, read.ToString());
            Assert.Equal("Printer fixed", (string)_server.Call(login, HttpMethod.Get, uri)["subject"]);

            // The assignee row has its own id and endpoint, and reading it gives back the user it
            // was posted with.
            Assert.Equal(user, (string)_server.Call(login, HttpMethod.Get, "api/TicketAssignee/" + read["assignees"][0]["id"])["user"]["id"]);
            _server.Call(login, HttpMethod.Post, "api/TicketReply", $"{{\"ticketId\":\"{ticket["id"]}\",\"message\":\"Done\"}}");
            // Two replies are expected: the one posted inside the ticket body and the one posted
            // on its own with the ticket's id.
            Assert.Equal(2, _server.Call(login, HttpMethod.Get, "api/TicketReply?filter=" + ServerFixture.Filter("TicketId", (string)ticket["id"]))["data"].Count());
            Assert.Equal(category.Id, (Guid)_server.Call(login, HttpMethod.Get, "api/TicketCategory?filter=" + ServerFixture.Filter("Name", "Bug " + _name))["data"].Single()["id"]);
            Assert.Equal(status.Id, (Guid)_server.Call(login, HttpMethod.Get, "api/TicketStatus?filter=" + ServerFixture.Filter("Name", "Open " + _name))["data"].Single()["id"]);
            // With the subject filter only the second ticket matches, so Single passes whatever
            // the page size.
            Assert.Equal((string)screen["id"], (string)_server.Call(login, HttpMethod.Get, "api/Ticket?pageSize=5&filter=" + ServerFixture.Filter("Subject", "Screen " + _name))["data"].Single()["id"]);
            _server.Call(login, HttpMethod.Delete, uri);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, login).StatusCode);
        }

        [Fact]
        public void ATicketUpdateKeepsItsContactLinksAndSharingInStepWithTheTicket()
        {
            var login = _server.Login(_name);
            // Signs in one more user, named by the prefix plus the test's suffix, and returns its
            // id from the login's cookie header.
            Guid User(string name) => Guid.Parse(_server.Login(name + _name).Headers.GetValues(ContextHeader.COOKIE_USER).Single());
            // a, b and c are fresh Guids posted as contact ids; the test creates no contact rows
            // for them.
            Guid assignee = User("a"), shared = User("s"), a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
            var ticket = _server.Call(login, HttpMethod.Post, "api/Ticket", $"{{\"subject\":\"Links\",\"contacts\":[{{\"id\":\"{a}\"}},{{\"id\":\"{b}\"}}]," +
                $"\"assignees\":[{{\"user\":{{\"id\":\"{assignee}\"}}}}],\"sharedToUsers\":[\"{shared}\"]}}");
            var maps = _server.Host.Context.GetObject<IPrincipalSharingMapDao>("PrincipalSharingMapDao");
            // Sorts the user ids of the ticket's sharing rows, so comparisons don't depend on the
            // order the rows come back in.
            Guid[] Shared() => maps.GetQuery().Where(m => m.EntityId == (Guid)ticket["id"]).Select(m => m.UserId).ToList().OrderBy(u => u).ToArray();
            // The assignee is in the map next to the user named in sharedToUsers, so creating the
            // ticket shares it with its assignee too.
            Assert.Equal(new[] { assignee, shared }.OrderBy(u => u), Shared());

            var read = _server.Call(login, HttpMethod.Get, "api/Ticket/" + ticket["id"]);
            // Contacts go from {a, b} to {b, c}: a is dropped, b kept and c added, while
            // sharedToUsers is emptied.
            read["contacts"] = JArray.Parse($"[{{\"id\":\"{b}\"}},{{\"id\":\"{c}\"}}]");
            read["sharedToUsers"] = new JArray();
            _server.Call(login, HttpMethod.Put, "api/Ticket/" + ticket["id"], read.ToString());

            var contacts = _server.Call(login, HttpMethod.Get, "api/Ticket/" + ticket["id"])["contacts"].Select(e => (Guid)e["id"]).OrderBy(u => u);
            Assert.Equal(new[] { b, c }.OrderBy(u => u), contacts);
            // Only the explicitly shared user's row is gone; the assignee's row stays, as the
            // assignee list went back unchanged.
            Assert.Equal(new[] { assignee }, Shared());
        }

        [Fact]
        public void WaybillsWithStatusAddressesAndTrackings()
        {
            var login = _server.Login(_name);
            var status = _server.Host.Context.GetObject<IWaybillStatusDao>("WaybillStatusDao").Save(new WaybillStatus { Name = "Picked " + _name });
            var shared = Guid.Parse(_server.Login("s" + _name).Headers.GetValues(ContextHeader.COOKIE_USER).Single());
            // The waybill carries a status by id plus a nested pickup address, discount, tracking
            // line and tax, and is shared with the second user.
            var waybill = _server.Call(login, HttpMethod.Post, "api/Waybill", $"{{\"waybillNumber\":7,\"status\":{{\"id\":\"{status.Id}\"}},\"pickupAtAddress\":{{\"street1\":\"1 Dock Rd\"}}," +
                "\"discount\":{\"name\":\"Ten\",\"value\":10},\"trackings\":[{\"comment\":\"Left depot\"}],\"taxes\":[{\"tax\":{\"name\":\"GST\",\"rate\":5}}],\"sharedToUsers\":[\"" + shared + "\"]}");
            _server.Call(login, HttpMethod.Post, "api/Waybill", "{\"waybillNumber\":8,\"sharedToUsers\":[]}");
            var uri = "api/Waybill/" + waybill["id"];

            var read = _server.Call(login, HttpMethod.Get, uri);
            Assert.Equal("Picked " + _name, (string)read["status"]["name"]);
            Assert.Equal("1 Dock Rd", (string)read["pickupAtAddress"]["street1"]);
            Assert.Equal("Left depot", (string)read["trackings"][0]["comment"]);
            Assert.Equal("GST", (string)read["taxes"][0]["tax"]["name"]);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, "api/Waybill/" + Guid.NewGuid(), login).StatusCode);

            var maps = _server.Host.Context.GetObject<IPrincipalSharingMapDao>("PrincipalSharingMapDao");
            // Single shows the shared user's row is the only sharing row stored for the waybill.
            Assert.Equal(shared, maps.GetQuery().Single(m => m.EntityId == (Guid)waybill["id"]).UserId);

            read["total"] = 99;
            read["sharedToUsers"] = new JArray();
            _server.Call(login, HttpMethod.Put, uri, read.ToString());
            Assert.Equal(99m, (decimal)_server.Call(login, HttpMethod.Get, uri)["total"]);
            // Emptying sharedToUsers in the PUT removes that row, leaving the waybill with no
            // sharing rows.
            Assert.False(maps.GetQuery().Any(m => m.EntityId == (Guid)waybill["id"]));

            _server.Call(login, HttpMethod.Delete, uri);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, login).StatusCode);
        }

        [Fact]
        public void PhoneCallsAndTheirLinks()
        {
            var login = _server.Login(_name);
            var phone = _server.Call(login, HttpMethod.Post, "api/Phone", $"{{\"callerName\":\"Kim {_name}\",\"callerNumber\":\"555\",\"duration\":60,\"comment\":\"Call back\"}}");
            _server.Call(login, HttpMethod.Post, "api/Phone", "{\"callerNumber\":\"556\"}");
            var uri = "api/Phone/" + phone["id"];
            // The comment is read back through the phone service's addition for the phone's id,
            // not from the API reply.
            Assert.Equal("Call back", _server.Host.Context.GetObject<IPhoneService>("PhoneServiceImpl").GetPhoneAddition((Guid)phone["id"]).Comment);

            var contact = Guid.NewGuid();
            foreach (var link in new[] { "Calendar", "Company", "Contact", "Email", "Invoice", "Project" })
            {
                // Each link kind has its own endpoint and id property, e.g. "Company" posts to
                // api/PhoneToCompany with "companyId"; all six use the same Guid.
                var created = _server.Call(login, HttpMethod.Post, "api/PhoneTo" + link, $"{{\"phoneId\":\"{phone["id"]}\",\"{link.ToLower()}Id\":\"{contact}\"}}");
                Assert.Equal((string)phone["id"], (string)_server.Call(login, HttpMethod.Get, $"api/PhoneTo{link}/{created["id"]}")["phoneId"]);
            }
            var read = _server.Call(login, HttpMethod.Get, uri);
            Assert.Equal(contact, (Guid)read["contacts"][0]["id"]);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, "api/Phone/" + Guid.NewGuid(), login).StatusCode);

            read["duration"] = 61;
            _server.Call(login, HttpMethod.Put, uri, read.ToString());
            Assert.Equal(61, (int)_server.Call(login, HttpMethod.Get, uri)["duration"]);
            _server.Call(login, HttpMethod.Delete, uri);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, login).StatusCode);
        }

        /// <summary>One phone system stand-in for the run: the server's PBX service keeps the first address it reads.</summary>
        internal static readonly Lazy<PhoneSystem> PhoneSystem = new Lazy<PhoneSystem>(() => new PhoneSystem(Loopback.FreePort(), "pbx", "secret"));

        /// <summary>Gives the signed-in user a new extension, has the phone system stand-in report the calls that addCalls
        /// adds for it (ending a minute ago, to the second), and returns the first that the server's monitor takes in on its
        /// next round (every 15 s), as api/Phone lists it.</summary>
        internal static JToken CallTakenIn(ServerFixture server, HttpResponseMessage login, Action<PhoneSystem, string, DateTime> addCalls)
        {
            var user = Guid.Parse(login.Headers.GetValues(ContextHeader.COOKIE_USER).Single());
            // Next excludes its upper bound, so the extension runs from 200000 to 999998;
            // filtering api/Phone by SourceNumber then finds this call rather than another test's.
            var extension = new Random().Next(200000, 999999).ToString();
            server.Host.Context.GetObject<IUserExtensionDao>("UserExtensionDao").Save(new UserExtension(user, extension));
            // A minute back, cut to a whole second by subtracting the current sub-second ticks;
            // e.g. at 10:00:05.700 it becomes 09:59:05.000.
            var end = DateTime.UtcNow.AddMinutes(-1).AddTicks(-(DateTime.UtcNow.Ticks % TimeSpan.TicksPerSecond));
            addCalls(PhoneSystem.Value, extension, end);
            // The settings are written after the calls are added, so the phone system already
            // holds them when the monitor reads its address; the password goes in through
            // EncryptRegistry.
            GlobalConfiguration.Configuration["AudioVisual:PBXBaseUrl"] = PhoneSystem.Value.BaseUrl;
            GlobalConfiguration.Configuration["AudioVisual:PBXUserName"] = "pbx";
            GlobalConfiguration.Configuration["AudioVisual:PBXPassword"] = "secret".EncryptRegistry();
            // Until is handed a query returning the first listed phone with this extension as
            // source number, or null while there is none.
            var phone = ServerFixture.Until(() => server.Call(login, HttpMethod.Get, "api/Phone?filter=" + ServerFixture.Filter("SourceNumber", extension))["data"].FirstOrDefault());
            // Only the user name is cleared afterwards; the base URL and encrypted password stay
            // in the configuration.
            GlobalConfiguration.Configuration["AudioVisual:PBXUserName"] = null;
            return phone;
        }

        [Fact]
        public void ThePhoneMonitorTakesInTheCallsOfThePhoneSystem()
        {
            var login = _server.Login(_name);
            var user = Guid.Parse(login.Headers.GetValues(ContextHeader.COOKIE_USER).Single());
            var phone = CallTakenIn(_server, login, (phoneSystem, extension, end) =>
            {
                // The answered call runs from end minus 90 s to end, which the duration check
                // below reads back as 90.
                phoneSystem.AddCall("call" + _name, extension, "5551234", $"\"Ann\" <{extension}>", end.AddSeconds(-90), end, "ANSWERED");
                phoneSystem.AddCall("skip" + _name, extension, "c", "", end.AddSeconds(-90), end, "NOANSWER");
            });
            Assert.NotNull(phone);
            Assert.Equal(user, (Guid)phone["ownerId"]);
            Assert.Equal(90, (int)phone["duration"]);
            Assert.Equal(ItemDirection.Outgoing, phone["direction"].ToObject<ItemDirection>());
            Assert.Equal(PhoneStatus.Answered, phone["status"].ToObject<PhoneStatus>());
            Assert.Equal("5551234", (string)phone["destinationNumber"]);
            // The unanswered call is looked for only among the captures, by its phone id.
            Assert.Contains(_server.Host.Context.GetObject<IPhoneCaptureService>("PhoneCaptureServiceImpl").LoadAll(), c => c.PhoneId == "skip" + _name);
        }
    }
}
