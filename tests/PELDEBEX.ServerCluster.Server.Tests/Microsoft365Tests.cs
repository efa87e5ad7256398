using System;
using System.IO;
using System.Linq;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.ServerCluster.Sync.Microsoft365;
using PELDEBEX.Utils.Common;
using MicrosoftGraph.StandIn;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>
    /// The Microsoft 365 sync from the server's object graph: its accounts and tokens stored, the user's licence that
    /// the account factory asks (refused without a licence file), the token refresh and
    /// mail sent through the mailbox against the Graph stand-in.
    /// </summary>
    [Collection("Server")]
    public sealed class Microsoft365Tests
    {
        private readonly ServerFixture _server;

        public Microsoft365Tests(ServerFixture server)
        {
            _server = server;
        }

        private T Get<T>() => _server.Host.Context.GetObject<T>();

        private Microsoft365Account SaveAccount()
        {
            var address = "m" + Guid.NewGuid().ToString("N") + "@mailbox.test";
            var account = new Microsoft365Account { OwnerId = Guid.NewGuid(), EmailAddress = address, AutoSync = true, Token = new Microsoft365Token { RefreshToken = "r1", AccessToken = "a1", ExpiredDate = DateTime.Now.AddHours(-1) } };
            Get<IAccountService>().Save(account);
            return account;
        }

        [Fact]
        public void AccountAndTokenLoadedForTheMonitor()
        {
            var account = SaveAccount();

            var loaded = Get<ISyncAccountService>().LoadAllMicrosoft365Account().Result.Single(a => a.Id == account.Id);

            Assert.Equal(account.EmailAddress, loaded.EmailAddress);
            Assert.Equal("r1", Get<ISyncAccountService>().GetMicrosoft365Token(account.Id).RefreshToken);
        }

        [Fact]
        public void AccountOfAnUnlicensedUserIsRefused()
        {
            var factory = new Microsoft365AccountSyncServiceFactory(null, Get<ISyncAccountProgressServiceFactory>(), Get<ISyncAccountEventService>(),
                Get<IMicrosoft365EmailSendService>(), Get<IEmailSyncEventService>(), Get<IUserLicenseService>());

            Assert.Throws<UnauthorizedAccessException>(() => factory.RefreshMicrosoft365Account(new[] { SaveAccount() }).GetAwaiter().GetResult());
        }

        private GraphService StandIn()
        {
            var graph = new GraphService(Loopback.FreePort(), "client", "secret", "r1");
            GlobalConfiguration.Configuration["Microsoft365OAuthClientId"] = "client";
            GlobalConfiguration.Configuration["Microsoft365OAuthClientSecret"] = "secret";
            GlobalConfiguration.Configuration["Microsoft365LoginAddress"] = graph.BaseUrl;
            GlobalConfiguration.Configuration["Microsoft365GraphAddress"] = graph.GraphUrl;
            return graph;
        }

        [Fact]
        public void RefreshRotatesTheTokenAndAStaleOneIsRefused()
        {
            using (var graph = StandIn())
            {
                var token = Get<IMicrosoft365TokenRefreshService>().Refresh("r1").Result;

                Assert.Equal(graph.RefreshToken, token.RefreshToken);
                Assert.Equal(graph.AccessToken, token.AccessToken);
                Assert.ThrowsAny<Exception>(() => Get<IMicrosoft365TokenRefreshService>().Refresh("r1").GetAwaiter().GetResult());
                Assert.Equal(1, graph.Refused);
            }
        }

        [Fact]
        public void MailSentThroughTheMailbox()
        {
            using (var graph = StandIn())
            {
                var account = SaveAccount();
                var eml = Path.GetTempFileName();
                File.WriteAllText(eml, "From: Owner <" + account.EmailAddress + ">\r\nTo: friend@crm.test\r\nSubject: Hello 365\r\nContent-Type: text/html\r\n\r\n<p>Hi</p>\r\n");

                Get<IMicrosoft365EmailSendService>().SendEmail(account.Id, eml).Wait();

                Assert.Equal("Hello 365", (string)graph.Sent.Single()["subject"]);
                Assert.Equal(graph.RefreshToken, Get<ISyncAccountService>().GetMicrosoft365Token(account.Id).RefreshToken);
            }
        }
    }
}
