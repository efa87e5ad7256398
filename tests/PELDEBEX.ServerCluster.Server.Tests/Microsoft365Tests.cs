using System;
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
    /// the account factory asks (refused without a licence file), the token refresh against the login stand-in.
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
            var account = new Microsoft365Account { OwnerId = Guid.NewGuid(), EmailAddress = address, AutoSync = true, Token = new Microsoft365Token { RefreshToken = "r1", AccessToken = "a1", ExpiredDate = DateTime.Now.AddHours(1) } };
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

        [Fact]
        public void RefreshRotatesTheTokenAndAStaleOneIsRefused()
        {
            GlobalConfiguration.Configuration["Microsoft365OAuthClientId"] = "client";
            GlobalConfiguration.Configuration["Microsoft365OAuthClientSecret"] = "secret";
            using (var login = new LoginService(Loopback.FreePort(), "client", "secret", "r1"))
            {
                GlobalConfiguration.Configuration["Microsoft365LoginAddress"] = login.BaseUrl;

                var token = Get<IMicrosoft365TokenRefreshService>().Refresh("r1").Result;

                Assert.Equal(login.RefreshToken, token.RefreshToken);
                Assert.Equal(login.AccessToken, token.AccessToken);
                Assert.ThrowsAny<Exception>(() => Get<IMicrosoft365TokenRefreshService>().Refresh("r1").GetAwaiter().GetResult());
                Assert.Equal(1, login.Refused);
            }
        }
    }
}
