/*
 * Drives a running server over HTTP, using the host's object context to seed records directly. It
 * covers permission sign-in, keep-alive and logout, the UserAccount and connect/token endpoints,
 * category link CRUD, gathering and roster reads with their child rows, and paged, scoped
 * gathering lists. Requests either go out unsigned through _server.Client or are signed with the
 * headers of a response from _server.Login. Because _name has a random suffix, each test works on
 * its own user and records in the shared server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>
    /// Classes in the "Server" collection share the one ServerFixture that xUnit injects, and xUnit
    /// does not run them in parallel with each other.
    /// </summary>
    [Collection("Server")]
    public class ServerJobTests
    {
        private readonly ServerFixture _server;
        /// <summary>
        /// xUnit builds a new instance for each test method, so every test gets its own
        /// 32-hex-digit suffix and no test sees another's user or rows.
        /// </summary>
        private readonly string _name = "ann" + Guid.NewGuid().ToString("N");

        public ServerJobTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void ACallWithoutValidHeadersIsRefused()
        {
            // This request carries no signing headers at all, so the permission filter must answer
            // 401 before the action runs.
            Assert.Equal(HttpStatusCode.Unauthorized, _server.Client.GetAsync("api/Permission/KeepAlive").Result.StatusCode);
        }

        [Fact]
        public void LoginKeepAliveLogout()
        {
            // The returned response is kept because its headers sign every later call; the raw
            // post below checks that the wrong password "no" gets 401.
            var login = _server.Login(_name);
            Assert.Equal(HttpStatusCode.Unauthorized, _server.Client.PostAsync("api/Permission/Login", ServerFixture.Json($"{{\"Username\":\"{_name}\",\"Password\":\"no\"}}")).Result.StatusCode);

            // The same login response signs both keep-alive and logout, so the session stays valid
            // between the two calls.
            Assert.Equal(HttpStatusCode.OK, _server.Signed(HttpMethod.Get, "api/Permission/KeepAlive", login).StatusCode);
            Assert.Equal(HttpStatusCode.OK, _server.Signed(HttpMethod.Post, "api/Permission/Logout", login).StatusCode);
        }

        [Fact]
        public void UsersStillSignInAfterARoleInUseIsRemoved()
        {
            // The role is saved already flagged as removed and is then referenced both by RoleId
            // and through the Roles collection of a second user.
            var role = _server.Host.Context.GetObject<IRoleDao>().Save(new Role("Gone") { IsRemoved = true });
            _server.Host.Context.GetObject<ISystemUserDao>().Save(new SystemUser { Username = _name + "r", Password = "pw".EncryptRegistry(), FullName = "Rob", RoleId = role.Id, IsEnabled = true, Roles = { new SystemUserRole { Role = role } } });
            // The test passes only if this sign-in does not throw while a removed role is still
            // attached to a user.
            _server.Login(_name);
        }

        [Fact]
        public void UsersStillSignInAfterTheAccessLevelOfAnUncachedUserIsAsked()
        {
            _server.Login(_name);
            // This asks for the access level of a random user id that was never loaded, with
            // Guid.Empty as the second id; the plain login that follows must still get 200.
            _server.Host.Context.GetObject<IPermissionService>().LoadAccessLevel(Guid.NewGuid(), Guid.Empty);
            Assert.Equal(HttpStatusCode.OK, _server.Client.PostAsync("api/Permission/Login", ServerFixture.Json($"{{\"Username\":\"{_name}\",\"Password\":\"pw\"}}")).Result.StatusCode);
        }

        [Fact]
        public void UserAccountLoginAndRefreshWithTokens()
        {
            // Fixture login comes first; the raw posts below rely on "pw" being this user's
            // password and "no" being wrong.
            _server.Login(_name);
            Assert.Equal(HttpStatusCode.Unauthorized, _server.Client.PostAsync("api/UserAccount/login", ServerFixture.Json($"{{\"Username\":\"{_name}\",\"Password\":\"no\"}}")).Result.StatusCode);
            var login = _server.Client.PostAsync("api/UserAccount/login", ServerFixture.Json($"{{\"Username\":\"{_name}\",\"Password\":\"pw\"}}")).Result;
            var body = login.Content.ReadAsStringAsync().Result;
            Assert.True(HttpStatusCode.OK == login.StatusCode, body);

            // The refresh token from the login body is sent as a bare quoted JSON string, not
            // wrapped in an object.
            var refreshed = _server.Client.PostAsync("api/UserAccount/RefreshToken", ServerFixture.Json($"\"{JObject.Parse(body)["refreshToken"]}\"")).Result;
            Assert.True(HttpStatusCode.OK == refreshed.StatusCode, refreshed.Content.ReadAsStringAsync().Result);

            // The password and the refresh token go to this server's token endpoint, whatever host the request names.
            foreach (var (uri, json) in new[] { ("api/UserAccount/login", $"{{\"Username\":\"{_name}\",\"Password\":\"pw\"}}"), ("api/UserAccount/RefreshToken", $"\"{JObject.Parse(refreshed.Content.ReadAsStringAsync().Result)["refreshToken"]}\"") })
            {
                // The second pair sends the refresh token returned by the refresh call above
                // rather than the one returned by the login.
                var request = new HttpRequestMessage(HttpMethod.Post, uri) { Content = ServerFixture.Json(json) };
                // Setting the Host header to a freshly picked loopback port makes the named host
                // differ from the one the fixture client targets.
                request.Headers.Host = "127.0.0.1:" + Loopback.FreePort();
                var response = _server.Client.SendAsync(request).Result;
                Assert.True(HttpStatusCode.OK == response.StatusCode, uri + ": " + response.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void ATokenFromConnectToken()
        {
            _server.Login(_name);
            // These are OAuth password-grant form fields, and client_id and client_secret must
            // name a client that the server accepts.
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "password", ["username"] = _name, ["password"] = "pw", ["scope"] = "healthbabytemperature.example",
                ["client_id"] = "C862F5DC-6032-1048-B693-82A3BC4132B4", ["client_secret"] = ServerFixture.PostmanSecret
            });
            var response = _server.Client.PostAsync("connect/token", form).Result;
            var body = response.Content.ReadAsStringAsync().Result;
            Assert.True(HttpStatusCode.OK == response.StatusCode, body);
            // A JWT is header.payload.signature, so a well-formed token splits into exactly 3
            // parts.
            var parts = ((string)JObject.Parse(body)["access_token"]).Split('.');
            Assert.Equal(3, parts.Length);
            // The payload is base64url; mapping '-' to '+' and '_' to '/' turns it into plain
            // base64 for Convert.FromBase64String.
            var payload = parts[1].Replace('-', '+').Replace('_', '/');
            // Pads to a multiple of 4: a length of 10 gives (4 - 2) % 4 = 2 '=' characters, while
            // a length of 12 gives (4 - 0) % 4 = 0.
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
            // The RoleName claim must match the role of the user that the fixture's Login created.
            Assert.Equal("Sales", (string)JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)))["RoleName"]);
        }

        [Fact]
        public void GatheringAndRosterCategoryLinksCreateGetUpdateDelete()
        {
            var login = _server.Login(_name);
            CategoryLinkCreateGetUpdateDelete(login, "GatheringToCategory", "GatheringId");
            CategoryLinkCreateGetUpdateDelete(login, "RosterToCategory", "RosterId");
        }

        /// <summary>
        /// Shared round trip for the link controllers: create, update CategoryId, read it back,
        /// delete, and then expect 404.
        /// </summary>
        private void CategoryLinkCreateGetUpdateDelete(HttpResponseMessage login, string controller, string owner)
        {
            // Both ids are fresh GUIDs naming no saved gathering, roster or category, and the
            // create must still return 200.
            var created = _server.Signed(HttpMethod.Post, "api/" + controller, login, $"{{\"{owner}\":\"{Guid.NewGuid()}\",\"CategoryId\":\"{Guid.NewGuid()}\"}}");
            Assert.True(HttpStatusCode.OK == created.StatusCode, created.Content.ReadAsStringAsync().Result);
            var link = JObject.Parse(created.Content.ReadAsStringAsync().Result);
            // The response body uses camelCase keys such as "id" and "categoryId", even though the
            // request used PascalCase.
            var uri = $"api/{controller}/{link["id"]}";

            var category = Guid.NewGuid().ToString();
            // The parsed create response is edited in place, so the PUT sends back every field the
            // server returned, including its id.
            link["categoryId"] = category;
            Assert.Equal(HttpStatusCode.OK, _server.Signed(HttpMethod.Put, uri, login, link.ToString()).StatusCode);
            Assert.Equal(category, (string)JObject.Parse(_server.Signed(HttpMethod.Get, uri, login).Content.ReadAsStringAsync().Result)["categoryId"]);

            Assert.Equal(HttpStatusCode.OK, _server.Signed(HttpMethod.Delete, uri, login).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, login).StatusCode);
        }

        [Fact]
        public void AGatheringAndARosterWithTheirMembersFromGet()
        {
            var login = _server.Login(_name);
            // These DAOs are looked up by object name in the host context, which seeds rows
            // without going through the API.
            var gathering = _server.Host.Context.GetObject<IGatheringDao>("GatheringDao").Save(new Gathering { Name = "Gala " + _name, Date = DateTime.Today });
            _server.Host.Context.GetObject<IGatheringAttendeeDao>("GatheringAttendeeDao").Save(new GatheringAttendee { LastName = "Lee", GatheringId = gathering.Id });

            var response = _server.Signed(HttpMethod.Get, "api/Gathering/" + gathering.Id, login);
            var body = response.Content.ReadAsStringAsync().Result;
            Assert.True(HttpStatusCode.OK == response.StatusCode, body);
            Assert.Equal("Gala " + _name, (string)JObject.Parse(body)["name"]);
            // The GET must embed the attendee saved separately, showing the controller loads
            // children by GatheringId.
            Assert.Equal("Lee", (string)JObject.Parse(body)["attendees"][0]["lastName"]);
            // An id that was never saved yields 404 rather than an empty body.
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, "api/Gathering/" + Guid.NewGuid(), login).StatusCode);

            var roster = _server.Host.Context.GetObject<IRosterDao>("RosterDao").Save(new Roster { Name = "List " + _name });
            _server.Host.Context.GetObject<IRosterMemberDao>("RosterMemberDao").Save(new RosterMember { LastName = "Kim", RosterId = roster.Id });
            response = _server.Signed(HttpMethod.Get, "api/Roster/" + roster.Id, login);
            body = response.Content.ReadAsStringAsync().Result;
            Assert.True(HttpStatusCode.OK == response.StatusCode, body);
            Assert.Equal("Kim", (string)JObject.Parse(body)["members"][0]["lastName"]);
        }

        [Fact]
        public void GatheringsListedByPageAndFilter()
        {
            var login = _server.Login(_name);
            // The signed-in user's id is read from the login response header so that one gathering
            // can be owned by it.
            var userId = Guid.Parse(login.Headers.GetValues(ContextHeader.UserIdHeaderName).Single());
            // Three gatherings share the unique _name: one owned by this user and two with
            // Guid.Empty as owner.
            foreach (var owner in new[] { userId, Guid.Empty, Guid.Empty })
            {
                _server.Host.Context.GetObject<IGatheringDao>("GatheringDao").Save(new Gathering { Name = _name, Date = DateTime.Today, OwnerId = owner });
            }
            var filter = ServerFixture.Filter("Name", _name);

            // With three matches and pageSize 2, page 2 holds only the third row, so total is 3
            // and data has exactly one item.
            var response = _server.Signed(HttpMethod.Get, $"api/Gathering?scope=All&pageSize=2&pageNumber=2&filter={filter}", login);
            var body = response.Content.ReadAsStringAsync().Result;
            Assert.True(HttpStatusCode.OK == response.StatusCode, body);
            Assert.Equal(3, (int)JObject.Parse(body)["total"]);
            Assert.Single(JObject.Parse(body)["data"]);

            // The caller's own records only: the user that the request's headers signed in.
            body = _server.Signed(HttpMethod.Get, $"api/Gathering?scope=Self&filter={filter}", login).Content.ReadAsStringAsync().Result;
            // Single also proves that the two Guid.Empty-owned gatherings are excluded under
            // scope=Self.
            Assert.Equal(userId.ToString(), (string)JObject.Parse(body)["data"].Single()["ownerId"]);
            // A keyword search on the same name must also count all three, since _name matches no
            // other test's rows.
            body = _server.Signed(HttpMethod.Get, "api/Gathering?scope=All&keyword=" + _name, login).Content.ReadAsStringAsync().Result;
            Assert.True(JObject.Parse(body)["total"] != null, body);
            Assert.Equal(3, (int)JObject.Parse(body)["total"]);
        }
        [Fact]
        public void TheSchemaUpgradeStartsFromTheRecordedVersion()
        {
            // After the fixture's startup, the version stored in the database must equal the
            // version the upgrade factory targets.
            Assert.Equal(new PELDEBEX.ServerCluster.Personal.UpdateDataFactory().TargetDatabaseVersion, new PELDEBEX.ServerCluster.Personal.DBAccess().GetDatabaseVersion());
        }
    }
}
