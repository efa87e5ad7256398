/*
 * Drives email, document, opportunity-to-document and opportunity handling through the shared
 * server, both over signed HTTP calls and through services taken from the host's object context by
 * name. Every test logs in with its own user and puts its unique name into the items it makes, so
 * exact-match filters and name lookups only see that test's rows. Each test creates items, reads
 * them back, updates them, deletes them and checks that the items it did not touch are unchanged.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>
    /// Every class in the "Server" collection shares one ServerFixture, and xUnit does not run
    /// tests of one collection in parallel.
    /// </summary>
    [Collection("Server")]
    public class OpportunitiesTests
    {
        private readonly ServerFixture _server;
        /// <summary>
        /// xUnit builds a new instance for each test method, so each test gets its own GUID,
        /// written as 32 hex digits with no hyphens. The same string is both the login username and
        /// the suffix of every item name.
        /// </summary>
        private readonly string _name = "opp" + Guid.NewGuid().ToString("N");

        public OpportunitiesTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>The written item: the document controller answers a write with a list of one.</summary>
        private JObject Write(HttpResponseMessage login, HttpMethod method, string uri, string json)
        {
            var value = _server.Call(login, method, uri, json);
            // Any other answer, one without a "data" array, is returned as it is, so one helper
            // serves both controllers.
            return value["data"] is JArray data ? (JObject)data[0] : value;
        }

        [Theory]
        [InlineData("Email", "subject")]
        [InlineData("Document", "name")]
        public void EmailsAndDocumentsCreateGetUpdateDelete(string controller, string field)
        {
            var login = _server.Login(_name);
            // Only ann carries size 12, so the check after the PUT proves that a field left out of
            // the update survives it.
            var ann = Write(login, HttpMethod.Post, "api/" + controller, $"{{\"{field}\":\"Ann {_name}\",\"size\":12}}");
            var bob = Write(login, HttpMethod.Post, "api/" + controller, $"{{\"{field}\":\"Bob {_name}\"}}");
            Assert.NotEqual((Guid)ann["id"], (Guid)bob["id"]);

            var uri = $"api/{controller}/{ann["id"]}";
            ann[field] = "Anna " + _name;
            // The PUT sends back the whole object from the POST, with only the name field changed.
            _server.Call(login, HttpMethod.Put, uri, ann.ToString());
            var stored = _server.Call(login, HttpMethod.Get, uri);
            Assert.Equal("Anna " + _name, (string)stored[field]);
            Assert.Equal(12, (long)stored["size"]);
            // The update of ann must leave bob as it was.
            Assert.Equal("Bob " + _name, (string)_server.Call(login, HttpMethod.Get, $"api/{controller}/{bob["id"]}")[field]);

            if (controller == "Email")
            {
                // Only the email list is checked with a filter. The subject holds this test's
                // unique name, so exactly one row can match.
                var page = _server.Call(login, HttpMethod.Get, "api/Email?filter=" + ServerFixture.Filter("Subject", "Bob " + _name));
                Assert.Equal(1, (int)page["total"]);
                Assert.Equal((Guid)bob["id"], (Guid)page["data"][0]["id"]);
            }

            _server.Call(login, HttpMethod.Delete, uri);
            // Signed is used rather than Call, because Call asserts a 200 and a 404 is expected
            // here.
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, login).StatusCode);
            bob["id"] = Guid.Empty;
            // An update sent to the empty id is expected to be refused, whatever status the server
            // picks.
            Assert.NotEqual(HttpStatusCode.OK, _server.Signed(HttpMethod.Put, $"api/{controller}/{Guid.Empty}", login, bob.ToString()).StatusCode);
        }

        [Fact]
        public void OpportunityToDocumentLinksShowInTheDocument()
        {
            var login = _server.Login(_name);
            var document = Write(login, HttpMethod.Post, "api/Document", $"{{\"name\":\"Offer {_name}\"}}");
            // These opportunity ids are fresh GUIDs with no opportunity behind them, and Call
            // still expects each link POST to answer 200.
            var first = Guid.NewGuid();
            var link = _server.Call(login, HttpMethod.Post, "api/OpportunityToDocument", $"{{\"opportunityId\":\"{first}\",\"documentId\":\"{document["id"]}\"}}");
            _server.Call(login, HttpMethod.Post, "api/OpportunityToDocument", $"{{\"opportunityId\":\"{Guid.NewGuid()}\",\"documentId\":\"{document["id"]}\"}}");
            // The document read is expected to list both links under "opportunities", and the
            // filtered link list to count the same two.
            Assert.Equal(2, _server.Call(login, HttpMethod.Get, "api/Document/" + document["id"])["opportunities"].Count());
            Assert.Equal(2, (int)_server.Call(login, HttpMethod.Get, "api/OpportunityToDocument?filter=" + ServerFixture.Filter("DocumentId", document["id"]))["total"]);

            var uri = "api/OpportunityToDocument/" + link["id"];
            Assert.Equal(first, (Guid)_server.Call(login, HttpMethod.Get, uri)["opportunityId"]);
            var second = Guid.NewGuid();
            link["opportunityId"] = second;
            // Only the opportunity side of the link changes. The GET after it must show the new
            // id.
            _server.Call(login, HttpMethod.Put, uri, link.ToString());
            Assert.Equal(second, (Guid)_server.Call(login, HttpMethod.Get, uri)["opportunityId"]);

            _server.Call(login, HttpMethod.Delete, uri);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, login).StatusCode);
            // After one link is deleted, the document must list only the other.
            Assert.Single(_server.Call(login, HttpMethod.Get, "api/Document/" + document["id"])["opportunities"]);
        }

        [Fact]
        public void AnOpportunityTracksEachNewStageAndKeepsItsLinks()
        {
            // Here the services are called directly, without HTTP or a login.
            var stages = _server.Host.Context.GetObject<IOpportunityStageService>("OpportunityStageServiceImpl");
            var lead = stages.Save(new OpportunityStage { Name = "Lead " + _name });
            var won = stages.Save(new OpportunityStage { Name = "Won " + _name });
            var service = _server.Host.Context.GetObject<IOpportunityService>("OpportunityServiceImpl");
            var contact = Guid.NewGuid();
            var id = service.Save(new Opportunity { Name = "Deal " + _name, Stage = lead, Contacts = { new EntityView { Id = contact } } }).Id;
            // A second opportunity in the same stage, so the delete at the end can be shown to
            // remove only the deal.
            service.Save(new Opportunity { Name = "Other " + _name, Stage = lead });
            var links = _server.Host.Context.GetObject<IOpportunityToContactDao>("OpportunityToContactDao");
            // The row id of the contact link is kept, to show that an update leaves that row in
            // place.
            var link = links.GetQuery().Single(x => x.OpportunityId == id).Id;

            // An update with unchanged data must not add a tracking or replace the contact link
            // row.
            service.Update(service.Get(id));
            var deal = service.Get(id);
            Assert.Single(deal.Trackings);
            Assert.Equal(contact, deal.Contacts.Single().Id);
            Assert.Equal(link, links.GetQuery().Single(x => x.OpportunityId == id).Id);
            Assert.True(stages.IsUsed(lead.Id));

            deal.Stage = won;
            service.Update(deal);
            // Moving to a new stage appends a tracking. The trackings are expected in order, lead
            // first and then won.
            Assert.Equal(new[] { lead.Id, won.Id }, service.Get(id).Trackings.Select(x => x.Stage.Id));

            service.Delete(id);
            Assert.Null(service.Get(id));
            Assert.Equal("Other " + _name, service.GetOpportunityByName("Other " + _name).Single().Name);
        }
    }
}
