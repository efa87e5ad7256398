/*
 * Exercises relation records and saved searches on the shared server. The relation controllers are
 * tested over HTTP, while the relation links between entities and items are tested through the
 * relation service. Saved searches are created, shared and deleted over HTTP, and the sharing map
 * rows that follow from sharedToUsers are checked through their DAO. The last test empties those
 * maps and waits for the sharing monitor to rebuild them. Each test instance logs in once, in the
 * constructor, and reuses that login for all of its calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    [Collection("Server")]
    public class RelationsTests
    {
        private readonly ServerFixture _server;
        private readonly HttpResponseMessage _login;

        public RelationsTests(ServerFixture server)
        {
            _server = server;
            _login = server.Login("rel" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Every call goes through the fixture's Call, which fails the test on any status other
        /// than 200.
        /// </summary>
        private JObject Call(HttpMethod method, string uri, string json = null) => _server.Call(_login, method, uri, json);

        [Theory]
        [InlineData("EntityRelation", "type", 1)]
        [InlineData("ItemRelation", "direction", 2)]
        [InlineData("PropertyRelation", "rightType", 1)]
        public void RelationsCreateGetUpdateDelete(string controller, string name, int value)
        {
            // For example, ("ItemRelation", "direction", 2) gives "direction":2, which is appended
            // to every posted body.
            var field = $"\"{name}\":{value}";
            var left = Guid.NewGuid();
            var first = Call(HttpMethod.Post, "api/" + controller, $"{{\"leftType\":2,\"leftId\":\"{left}\",\"rightId\":\"{Guid.NewGuid()}\",{field}}}");
            // Both relations share the left id and differ in the left type. The second one is used
            // to show that the update and delete of the first leave it alone.
            var second = Call(HttpMethod.Post, "api/" + controller, $"{{\"leftType\":1,\"leftId\":\"{left}\",\"rightId\":\"{Guid.NewGuid()}\",{field}}}");
            Assert.NotEqual((string)first["id"], (string)second["id"]);

            var uri = $"api/{controller}/{first["id"]}";
            var right = Guid.NewGuid().ToString();
            first["rightId"] = right;
            Call(HttpMethod.Put, uri, first.ToString());
            var read = Call(HttpMethod.Get, uri);
            Assert.Equal(right, (string)read["rightId"]);
            // The controller-specific field must still hold its value after a PUT that only
            // changed rightId.
            Assert.Equal(value, (int)read[name]);

            Call(HttpMethod.Delete, uri);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, _login).StatusCode);
            Assert.Equal(left.ToString(), (string)Call(HttpMethod.Get, $"api/{controller}/{second["id"]}")["leftId"]);
        }

        [Fact]
        public void ItemsLinkOnceMoveBetweenEntitiesAndEstimatesUseTheInvoiceLinks()
        {
            var links = _server.Host.Context.GetObject<IRelationService>("RelationServiceImpl");
            var contact = new Object.Entity(EntityType.Contact, Guid.NewGuid());
            var company = new Object.Entity(EntityType.Company, Guid.NewGuid());
            Guid first = Guid.NewGuid(), second = Guid.NewGuid(), estimate = Guid.NewGuid();

            // first is listed twice and then saved again on its own. The reads below expect first
            // and second exactly once each.
            links.Save(contact, ItemType.Task, new[] { first, first, second });
            links.Save(contact, ItemType.Task, new[] { first });
            // An estimate is saved under Estimate but is expected back under the Accounting key,
            // and no other key than Task and Accounting is expected.
            links.Save(contact, ItemType.Estimate, new[] { estimate });
            // The same entity is passed twice, and the ids must still not repeat.
            var related = links.GetAllRelatedIds(new[] { contact, contact });
            Assert.Equal(new[] { ItemType.Task, ItemType.Accounting }, related.Keys.OrderBy(k => k).ToArray());
            Assert.Equal(new[] { first, second }.OrderBy(g => g), related[ItemType.Task].OrderBy(g => g));
            Assert.Equal(new[] { estimate }, related[ItemType.Accounting]);

            links.Move(contact, company, ItemType.Task, new[] { first });
            Assert.Equal(new[] { second }, links.GetAllRelatedIds(new[] { contact })[ItemType.Task]);
            Assert.Equal(new[] { first }, links.GetAllRelatedIds(new[] { company })[ItemType.Task]);
            links.Delete(company, ItemType.Task, new[] { first });
            // Once the company's only link is deleted, the result for it has no keys at all.
            Assert.Empty(links.GetAllRelatedIds(new[] { company }));
            // Saving links of the SavedSearch item type is expected to throw.
            Assert.Throws<NotSupportedException>(() => links.Save(contact, ItemType.SavedSearch, new[] { first }));
        }

        /// <summary>
        /// The service is looked up again on every access.
        /// </summary>
        private ISavedSearchService SavedSearches => _server.Host.Context.GetObject<ISavedSearchService>("SavedSearchServiceImpl");

        [Fact]
        public void SavedSearchesCreateUpdateDeleteWithTheirSharing()
        {
            var reader = Guid.NewGuid();
            // The POST answers a list of one under "data". The search is shared with one reader
            // id.
            var first = Call(HttpMethod.Post, "api/SavedSearch", $"{{\"name\":\"Open deals\",\"conditions\":[{{\"field\":\"Stage\",\"value\":\"1\"}}],\"sharedToUsers\":[\"{reader}\"]}}")["data"][0];
            var second = Call(HttpMethod.Post, "api/SavedSearch", "{\"name\":\"Won deals\",\"sharedToUsers\":[]}")["data"][0];
            var id = (Guid)first["id"];
            Assert.Equal(new[] { reader }, SavedSearches.Get(id).SharedToUsers);
            Assert.Contains(Maps(id), m => m.UserId == reader);

            first["name"] = "Open deals this year";
            // Emptying sharedToUsers in the PUT must empty both the stored list and the reader's
            // map rows.
            first["sharedToUsers"] = new JArray();
            Assert.Equal("Open deals this year", (string)Call(HttpMethod.Put, "api/SavedSearch", first.ToString())["data"][0]["name"]);
            Assert.Empty(SavedSearches.Get(id).SharedToUsers);
            Assert.Empty(Maps(id));

            // The delete takes the id in the query string. Only the second search may go.
            Call(HttpMethod.Delete, "api/SavedSearch?id=" + second["id"]);
            Assert.Null(SavedSearches.Get((Guid)second["id"]));
            Assert.Equal("Open deals this year", SavedSearches.Get(id).Name);
        }

        [Fact]
        public void TheSharingMonitorRebuildsTheMapsOfQueuedSavedSearchesAndDropsUnknownIds()
        {
            var reader = Guid.NewGuid();
            var id = (Guid)Call(HttpMethod.Post, "api/SavedSearch", $"{{\"name\":\"Late invoices\",\"sharedToUsers\":[\"{reader}\"]}}")["data"][0]["id"];
            // The maps are removed directly through the DAO, so only the monitor can bring them
            // back.
            foreach (var map in Maps(id))
            {
                _server.Host.Context.GetObject<IPrincipalSharingMapDao>("PrincipalSharingMapDao").Delete(map);
            }

            // The queue holds the new search and a random id that matches no saved search.
            _server.Host.Context.GetObject<ISharingMonitorService>().Share(new Dictionary<ItemType, HashSet<Guid>> { [ItemType.SavedSearch] = new HashSet<Guid> { id, Guid.NewGuid() } });
            // Until needs a reference type, so the lambda answers "" when done and null to keep
            // waiting. It polls every 200 ms for up to a minute, until the maps are back and the
            // Sharing/SavedSearch file reads "[]".
            ServerFixture.Until(() => Maps(id).Any() && File.ReadAllText("Sharing/SavedSearch") == "[]" ? "" : null);
            Assert.Contains(Maps(id), m => m.UserId == reader);
            Assert.Equal("[]", File.ReadAllText("Sharing/SavedSearch"));
        }

        private IList<PrincipalSharingMap> Maps(Guid entityId)
        {
            // Loads every map and filters by entity id in memory.
            return _server.Host.Context.GetObject<IPrincipalSharingMapDao>("PrincipalSharingMapDao").LoadAll().Where(m => m.EntityId == entityId).ToList();
        }
    }
}
