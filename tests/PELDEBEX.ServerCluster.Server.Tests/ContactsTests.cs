/*
 * Checks the server's REST endpoints for contacts, companies and project auto items through the
 * test fixture's signed HTTP helpers. It also checks a bearer-token endpoint that creates or
 * updates a contact from a submitted web form. Each class instance has a name with a new GUID,
 * which keeps its records apart in the shared database. Call's result is read as JSON, while
 * Signed's raw response is used where the status code itself is checked.
 */
using System;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server.Config;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>
    /// Joins the "Server" collection, so it shares one server fixture with the other test classes
    /// in that collection.
    /// </summary>
    [Collection("Server")]
    public class ContactsTests
    {
        private readonly ServerFixture _server;
        private readonly string _name = "cid" + Guid.NewGuid().ToString("N");

        public ContactsTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// Runs once per controller, each with the JSON field that holds its name.
        /// </summary>
        [Theory]
        [InlineData("Contact", "firstName")]
        [InlineData("Company", "name")]
        public void ContactsAndCompaniesCreateGetUpdateDelete(string controller, string field)
        {
            var login = _server.Login(_name);
            // The doubled braces in the interpolated string produce literal JSON braces, for
            // example {"firstName":"Ann cid…"}.
            var ann = _server.Call(login, HttpMethod.Post, "api/" + controller, $"{{\"{field}\":\"Ann {_name}\"}}");
            var bob = _server.Call(login, HttpMethod.Post, "api/" + controller, $"{{\"{field}\":\"Bob {_name}\"}}");
            Assert.NotEqual((string)ann["id"], (string)bob["id"]);

            var uri = $"api/{controller}/{ann["id"]}";
            // The whole object as returned by the create is sent back with only the name changed.
            ann[field] = "Anna " + _name;
            _server.Call(login, HttpMethod.Put, uri, ann.ToString());
            Assert.Equal("Anna " + _name, (string)_server.Call(login, HttpMethod.Get, uri)[field]);
            // Bob is read back unchanged, so the update touched only Ann's record.
            Assert.Equal("Bob " + _name, (string)_server.Call(login, HttpMethod.Get, $"api/{controller}/{bob["id"]}")[field]);

            _server.Call(login, HttpMethod.Delete, uri);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, login).StatusCode);
            // A PUT to the empty id, with the empty id in the body as well, must not be answered
            // with OK.
            bob["id"] = Guid.Empty;
            Assert.NotEqual(HttpStatusCode.OK, _server.Signed(HttpMethod.Put, $"api/{controller}/{Guid.Empty}", login, bob.ToString()).StatusCode);
        }

        [Fact]
        public void ProjectAutoItemsKeepTheirProjectTypes()
        {
            var login = _server.Login(_name);
            var types = _server.Host.Context.GetObject<IProjectTypeDao>();
            // Two project types made directly through the server's data object, named with the
            // test's GUID.
            var order = types.Save(new ProjectType { Name = "Order " + _name });
            var repair = types.Save(new ProjectType { Name = "Repair " + _name });

            var item = _server.Call(login, HttpMethod.Post, "api/ProjectAutoItem", $"{{\"itemName\":\"Call {_name}\",\"metaTypes\":[{{\"id\":\"{order.Id}\",\"name\":\"{order.Name}\"}}]}}");
            _server.Call(login, HttpMethod.Post, "api/ProjectAutoItem", $"{{\"itemName\":\"Visit {_name}\"}}");
            // An item naming a type id that does not exist is answered with 204 No Content.
            var unknownType = _server.Signed(HttpMethod.Post, "api/ProjectAutoItem", login, $"{{\"itemName\":\"Bad {_name}\",\"metaTypes\":[{{\"id\":\"{Guid.NewGuid()}\",\"name\":\"x\"}}]}}");
            Assert.Equal(HttpStatusCode.NoContent, unknownType.StatusCode);

            var uri = "api/ProjectAutoItem/" + item["id"];
            Assert.Equal(order.Id, (Guid)_server.Call(login, HttpMethod.Get, uri)["metaTypes"][0]["id"]);
            // The type list is replaced by one holding only the repair type.
            item["metaTypes"] = new JArray(new JObject { ["id"] = repair.Id, ["name"] = repair.Name });
            _server.Call(login, HttpMethod.Put, uri, item.ToString());
            var updated = _server.Call(login, HttpMethod.Get, uri);
            // One type is left after the update, so the update replaced the list rather than
            // adding to it.
            Assert.Single(updated["metaTypes"]);
            Assert.Equal(repair.Id, (Guid)updated["metaTypes"][0]["id"]);

            // The filter is a JSON array escaped into the query. Only one item has this name, so
            // total is 1 and the one-row page holds it.
            var page = _server.Call(login, HttpMethod.Get, "api/ProjectAutoItem?pageSize=1&filter=" + Uri.EscapeDataString($"[{{\"property\":\"ItemName\",\"value\":\"Visit {_name}\"}}]"));
            Assert.Equal(1, (int)page["total"]);
            Assert.Equal("Visit " + _name, (string)page["data"][0]["itemName"]);

            _server.Call(login, HttpMethod.Delete, uri);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, login).StatusCode);
        }

        [Fact]
        public void ADrataLorContactIsCreatedOnceByEmailAddressThenUpdated()
        {
            var token = (string)DrataLorTests.Login(_server, _name)["accessToken"];
            var settings = _server.Host.Context.GetObject<IServerSettingDao>();
            // The setting is deleted and then saved, so only this one form rule applies: it maps
            // the referring page to a location and a tracking id prefix.
            settings.Delete(PluginGroups.DrataLorApi);
            settings.Save(new ServerSetting { Key = PluginGroups.DrataLorApi, Value = "[{\"ReferringUrl\":\"https://forms.test/a\",\"ReferringLocation\":\"ocdl-north\",\"TrackingIdPrefix\":\"A-\"}]" });
            // A company whose name matches the form's company field, so the contact should be
            // linked to it.
            var company = _server.Host.Context.GetObject<ICompanyDao>().Save(new Company { Name = "Acme " + _name });
            var form = $"{{\"firstName\":\"Ann\",\"lastName\":\"Lee\",\"emailAddress\":\"{_name}@mail.test\",\"mobilePhone\":\"+1 415 555 0100\",\"referralPage\":\"https://forms.test/a\",\"trackingId\":\"77\",\"company\":\"Acme {_name}\",\"dueDate\":\"2027-01-02\",\"shippingAddress\":{{\"street1\":\"1 Main St\",\"city\":\"Oakland\"}}}}";

            var created = DrataLorTests.Bearer(_server, HttpMethod.Post, "api/DrataLorContact", token, form);
            // The response body is the failure message, so a failed create shows the server's
            // reason.
            Assert.True(HttpStatusCode.OK == created.StatusCode, created.Content.ReadAsStringAsync().Result);
            var id = JToken.Parse(created.Content.ReadAsStringAsync().Result).ToObject<Guid>();
            // The same email address with a changed first name returns the same id, so the second
            // post updates the contact instead of creating one.
            var again = DrataLorTests.Bearer(_server, HttpMethod.Post, "api/DrataLorContact", token, form.Replace("\"Ann\"", "\"Anna\""));
            Assert.Equal(id, JToken.Parse(again.Content.ReadAsStringAsync().Result).ToObject<Guid>());

            var contact = _server.Host.Context.GetObject<Client.IContactService>().Get(id);
            Assert.Equal("Anna", contact.Contact.FirstName);
            Assert.Equal(_name + "@mail.test", Assert.Single(contact.EmailAddresses).Email);
            Assert.Single(contact.PhoneNumbers);
            Assert.Equal("Oakland", Assert.Single(contact.PostAddresses).City);
            Assert.Contains(contact.BusinessEntities, e => e.EntityType == EntityType.Company && e.Id == company.Id);
            // The rule's prefix "A-" plus the form's trackingId "77" gives "A-77".
            Assert.Equal("A-77", contact.Extension.Extensions["TrackingId"].ToString());
            Assert.Contains("ocdl-north", contact.Extension.Extensions["ocdl"].ToString());

            // A form without lastName is refused with 400 Bad Request.
            Assert.Equal(HttpStatusCode.BadRequest, DrataLorTests.Bearer(_server, HttpMethod.Post, "api/DrataLorContact", token, form.Replace("\"lastName\":\"Lee\",", "")).StatusCode);
        }
    }
}
