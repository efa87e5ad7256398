using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Module;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>The DrataLor API: its own login (a token of connect/token) and its controllers behind DrataLorApiPolicy.</summary>
    [Collection("Server")]
    public class DrataLorTests
    {
        private readonly ServerFixture _server;
        private readonly string _name = "dl" + Guid.NewGuid().ToString("N");

        public DrataLorTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>The tokens of a DrataLor login of a new user.</summary>
        public static JObject Login(ServerFixture server, string name)
        {
            server.Login(name);
            var response = server.Client.PostAsync("api/DrataLorUserAccount/login", ServerFixture.Json($"{{\"Username\":\"{name}\",\"Password\":\"pw\"}}")).Result;
            Assert.True(HttpStatusCode.OK == response.StatusCode, response.Content.ReadAsStringAsync().Result);
            return JObject.Parse(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>The call with the access token as bearer.</summary>
        public static HttpResponseMessage Bearer(ServerFixture server, HttpMethod method, string uri, string accessToken, string json = null)
        {
            var request = new HttpRequestMessage(method, uri) { Content = json == null ? null : ServerFixture.Json(json) };
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            return server.Client.SendAsync(request).Result;
        }

        [Fact]
        public void LoginRefreshAndLogoutWithTokens()
        {
            var tokens = Login(_server, _name);
            Assert.Equal(HttpStatusCode.Unauthorized, _server.Client.PostAsync("api/DrataLorUserAccount/login", ServerFixture.Json($"{{\"Username\":\"{_name}\",\"Password\":\"no\"}}")).Result.StatusCode);

            var refreshed = _server.Client.PostAsync("api/DrataLorUserAccount/RefreshToken", ServerFixture.Json($"\"{tokens["refreshToken"]}\"")).Result;
            Assert.Equal(HttpStatusCode.OK, refreshed.StatusCode);
            tokens = JObject.Parse(refreshed.Content.ReadAsStringAsync().Result);

            Assert.Equal(HttpStatusCode.Unauthorized, Bearer(_server, HttpMethod.Post, "api/DrataLorUserAccount/logout", tokens["accessToken"] + "x").StatusCode);
            // A caller signed in by headers, without the API's token, is refused by the policy.
            Assert.Equal(HttpStatusCode.Forbidden, _server.Signed(HttpMethod.Post, "api/DrataLorUserAccount/logout", _server.Login(_name + "h")).StatusCode);
            Assert.Equal(HttpStatusCode.OK, Bearer(_server, HttpMethod.Post, "api/DrataLorUserAccount/logout", (string)tokens["accessToken"]).StatusCode);
            // Logout revokes the refresh tokens.
            Assert.Equal(HttpStatusCode.Unauthorized, _server.Client.PostAsync("api/DrataLorUserAccount/RefreshToken", ServerFixture.Json($"\"{tokens["refreshToken"]}\"")).Result.StatusCode);
        }

        [Fact]
        public void OpportunitiesOfProjectsCreatedAndMovedToAStage()
        {
            var token = (string)Login(_server, _name)["accessToken"];
            var project = _server.Host.Context.GetObject<IProjectDao>().Save(new Project { Name = "Pump " + _name });
            var stages = _server.Host.Context.GetObject<IOpportunityStageService>("OpportunityStageServiceImpl");
            var lead = stages.Save(new OpportunityStage { Name = "Lead " + _name });
            var won = stages.Save(new OpportunityStage { Name = "Won " + _name });
            var form = $"{{\"ProjectId\":\"{project.Id}\",\"SalesAmount\":12.5,\"TaxAmount\":1,\"Stage\":\"{lead.Name}\"}}";

            var created = Bearer(_server, HttpMethod.Post, "api/DrataLorOpportunity", token, form);
            Assert.True(HttpStatusCode.OK == created.StatusCode, created.Content.ReadAsStringAsync().Result);
            var id = JToken.Parse(created.Content.ReadAsStringAsync().Result).ToObject<Guid>();
            var opportunity = _server.Host.Context.GetObject<IOpportunityService>("OpportunityServiceImpl").Get(id);
            Assert.Equal("Pump " + _name + " 销售机会", opportunity.Name);
            Assert.Equal(12.5m, opportunity.SaleAmount);
            Assert.Equal(lead.Id, opportunity.Stage.Id);

            Assert.Equal(HttpStatusCode.BadRequest, Bearer(_server, HttpMethod.Post, "api/DrataLorOpportunity", token, form.Replace(project.Id.ToString(), Guid.NewGuid().ToString())).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, Bearer(_server, new HttpMethod("PATCH"), "api/DrataLorOpportunity/" + id, token, "{\"Stage\":\"no such stage\"}").StatusCode);
            Assert.Equal(HttpStatusCode.OK, Bearer(_server, new HttpMethod("PATCH"), "api/DrataLorOpportunity/" + id, token, $"{{\"Stage\":\"{won.Name}\"}}").StatusCode);
            Assert.Equal(won.Id, _server.Host.Context.GetObject<IOpportunityService>("OpportunityServiceImpl").Get(id).Stage.Id);
        }
    }
}
