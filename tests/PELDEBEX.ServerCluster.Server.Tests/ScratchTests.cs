using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    public class ScratchTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;
        public ScratchTests(ServerFixture server) { _server = server; }

        [Fact]
        public void Scratch()
        {
            var role = _server.Host.Context.GetObject<IRoleDao>().Save(new Role("Sales"));
            var user = _server.Host.Context.GetObject<ISystemUserDao>().Save(new SystemUser
            {
                Username = "x" + Guid.NewGuid().ToString("N"), Password = "pw".EncryptRegistry(), FullName = "Ann", RoleId = role.Id, IsEnabled = true,
                Roles = { new SystemUserRole { Role = role } }
            });
            _server.Host.Context.GetObject<IPermissionService>().InitCache();
            System.Threading.Thread.Sleep(2000);
            var sig = _server.Host.Context.GetObject<ISecretService>().GetSignature(user.Id.ToString());
            var auth = _server.Host.Context.GetObject<PELDEBEX.Utils.WebApi.IAuthenticationService>();
            var ok = auth.Authorize(new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> { ["UserId"] = new[] { user.Id.ToString() }, ["Token"] = new[] { "t" }, ["tokenSignature"] = new[] { sig } });
            var p = System.Threading.Thread.CurrentPrincipal;
            Assert.True(false, ((System.Security.Claims.ClaimsPrincipal)p).Identities.Count() + " " + ok + " " + p?.GetType() + " " + p?.Identity?.IsAuthenticated + " " + p?.Identity?.Name + " " + (p as System.Security.Claims.ClaimsPrincipal)?.Identity?.AuthenticationType);
            foreach (var req in new[] { new HttpRequestMessage(HttpMethod.Get, "api/Permission/KeepAlive"), new HttpRequestMessage(HttpMethod.Post, "api/GatheringToCategory") { Content = new StringContent("{\"GatheringId\":\"" + Guid.NewGuid() + "\"}", System.Text.Encoding.UTF8, "application/json") } })
            {
                req.Headers.Add("UserId", user.Id.ToString());
                req.Headers.Add("Token", "t");
                req.Headers.Add("tokenSignature", sig);
                var r = _server.Client.SendAsync(req).Result;
                Assert.True(r.StatusCode == HttpStatusCode.OK, r.StatusCode + " " + r.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
