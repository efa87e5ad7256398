using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    public class LoginTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public LoginTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void ACallWithoutValidHeadersIsRefused()
        {
            var r = _server.Client.GetAsync("api/Permission/KeepAlive").Result;
            Assert.True(HttpStatusCode.Unauthorized == r.StatusCode, r.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void LoginKeepAliveLogout()
        {
            var role = _server.Host.Context.GetObject<IRoleDao>().Save(new Role("Sales"));
            var name = "ann" + Guid.NewGuid().ToString("N");
            _server.Host.Context.GetObject<ISystemUserDao>().Save(new SystemUser
            {
                Username = name, Password = "pw".EncryptRegistry(), FullName = "Ann", RoleId = role.Id, IsEnabled = true,
                Roles = { new SystemUserRole { Role = role } }
            });
            _server.Host.Context.GetObject<IPermissionService>().InitCache();

            var login = _server.Client.PostAsync("api/Permission/Login", Json($"{{\"Username\":\"{name}\",\"Password\":\"pw\"}}")).Result;
            Assert.True(HttpStatusCode.OK == login.StatusCode, login.Content.ReadAsStringAsync().Result);
            var wrong = _server.Client.PostAsync("api/Permission/Login", Json($"{{\"Username\":\"{name}\",\"Password\":\"no\"}}")).Result;
            Assert.NotEqual(HttpStatusCode.OK, wrong.StatusCode);

            var keepAlive = Signed(HttpMethod.Get, "api/Permission/KeepAlive", login);
            Assert.Equal(HttpStatusCode.OK, keepAlive.StatusCode);
            Assert.Equal(HttpStatusCode.OK, Signed(HttpMethod.Post, "api/Permission/Logout", login).StatusCode);
        }

        private static StringContent Json(string json) => new StringContent(json, Encoding.UTF8, "application/json");

        /// <summary>The call with the headers that the login handed back.</summary>
        private HttpResponseMessage Signed(HttpMethod method, string uri, HttpResponseMessage login)
        {
            var request = new HttpRequestMessage(method, uri);
            foreach (var name in new[] { ContextHeader.COOKIE_USER, ContextHeader.COOKIE_CLIENT, ContextHeader.COOKIE_SESSION })
            {
                request.Headers.Add(name, login.Headers.GetValues(name).Single());
            }
            return _server.Client.SendAsync(request).Result;
        }
    }
}
