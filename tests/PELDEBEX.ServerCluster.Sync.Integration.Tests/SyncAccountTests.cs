/*
 * Checks the sync account services against an account store held in memory. The first test
 * snapshots the store through SyncAccountEventService.Initialize, replaces the store's lists, then
 * calls Run and records every AccountChangedEvent and TokenChangedEvent to see what is reported
 * against the earlier load. The second test builds a GoogleAccountTokenProviderFactory over the
 * same store and an event service. It checks that a provider is reused for the same token id, and
 * that a token change raised through the event service makes the next call build a new provider.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Google;
using Xunit;

namespace PELDEBEX.ServerCluster.Sync.Integration.Tests
{
    public class SyncAccountTests
    {
        /// <summary>The Google and Microsoft 365 accounts as the account store holds them now.</summary>
        private class AccountStore : ISyncAccountService
        {
            /// <summary>
            /// The lists are public and can be replaced, and the load methods read the field at
            /// call time, so each load sees whatever list a test has most recently assigned.
            /// </summary>
            public List<GoogleAccount> Google = new List<GoogleAccount>();
            public IList<Microsoft365Account> Microsoft365 = new List<Microsoft365Account>();

            public Task<IList<Microsoft365Account>> LoadAllMicrosoft365Account() => System.Threading.Tasks.Task.FromResult(Microsoft365);
            public Task<IList<GoogleAccount>> LoadAllGoogleAccount() => System.Threading.Tasks.Task.FromResult<IList<GoogleAccount>>(Google);
            public Microsoft365Token UpdateMicrosoft365Token(Microsoft365Token microsoft365Token) => throw new NotSupportedException();
            public Microsoft365Token GetMicrosoft365Token(Guid microsoft365TokenId) => throw new NotSupportedException();
            /// <summary>
            /// Searches by token id, not account id; the null-conditional turns a failed Find into
            /// a KeyNotFoundException rather than a null result.
            /// </summary>
            public GoogleToken GetGoogleToken(Guid googleTokenId) =>
                Google.Find(a => a.Token.Id == googleTokenId)?.Token ?? throw new KeyNotFoundException();
            public GoogleToken UpdateGoogleToken(GoogleToken googleToken) => throw new NotSupportedException();
        }

        /// <summary>
        /// Each call gives the token a fresh random Id, so two builds with the same account id
        /// carry different token ids.
        /// </summary>
        private static GoogleAccount Google(Guid id, int version, string refreshToken) =>
            new GoogleAccount { Id = id, Version = version, Token = new GoogleToken { Id = Guid.NewGuid(), RefreshToken = refreshToken } };

        /// <summary>
        /// Same shape as the Google builder, but only the refresh token is set on the token.
        /// </summary>
        private static Microsoft365Account Microsoft365(Guid id, int version, string refreshToken) =>
            new Microsoft365Account { Id = id, Version = version, Token = new Microsoft365Token { RefreshToken = refreshToken } };

        [Fact]
        public void ARunReportsAddedChangedAndRemovedAccountsAgainstThePreviousLoad()
        {
            // One id per case: renewed gets a new version and refresh token, edited gets a new
            // version only, unchanged stays as it is, removed is missing from the second load and
            // added appears only in it.
            Guid renewed = Guid.NewGuid(), edited = Guid.NewGuid(), unchanged = Guid.NewGuid(), removed = Guid.NewGuid(), added = Guid.NewGuid();
            var store = new AccountStore();
            store.Google.Add(Google(renewed, 1, "r1"));
            store.Google.Add(Google(removed, 1, "r1"));
            store.Microsoft365.Add(Microsoft365(edited, 1, "m1"));
            store.Microsoft365.Add(Microsoft365(unchanged, 1, "m1"));
            var service = new SyncAccountEventService(store);
            var accountEvents = new List<(Guid, OperationType)>();
            var tokenEvents = new List<(Guid, OperationType)>();
            // The handlers are attached before Initialize, so the Empty assert below shows that
            // the first load reports nothing.
            service.AccountChangedEvent += (_, e) => accountEvents.Add((e.Account.Id, e.OperationType));
            service.TokenChangedEvent += (_, e) => tokenEvents.Add((e.TokenId, e.OperationType));

            service.Initialize();
            Assert.Empty(accountEvents);

            // The next store state is renewed at version 2 with r2, edited at version 2 with the
            // same m1, unchanged as before, added new, and removed absent.
            store.Google = new List<GoogleAccount> { Google(renewed, 2, "r2") };
            store.Microsoft365 = new List<Microsoft365Account>
            {
                Microsoft365(edited, 2, "m1"), Microsoft365(unchanged, 1, "m1"), Microsoft365(added, 1, "m9")
            };
            // Assert.Equal compares sequences in order, so the expected order fixes how the
            // service reports changes: Google updates first, then Microsoft365 changes in list
            // order, then deletions last.
            service.Run();

            Assert.Equal(new[]
            {
                (renewed, OperationType.Update), (edited, OperationType.Update), (added, OperationType.Insert), (removed, OperationType.Delete)
            }, accountEvents);
            // Only a new refresh token, a new account or a removed one touches the token.
            Assert.Equal(new[] { (renewed, OperationType.Update), (added, OperationType.Insert), (removed, OperationType.Delete) }, tokenEvents);

            // The next run compares with this load: nothing changed, nothing is reported.
            accountEvents.Clear();
            service.Run();
            Assert.Empty(accountEvents);
        }
    
        /// <summary>
        /// Fixed client id and secret handed to the factory; the test reads the client id back from
        /// the credential's flow.
        /// </summary>
        private class AuthInfo : IGoogleAuthInfoService
        {
            public string GetGoogleAuthClientId() => "client-id";
            public string GetGoogleAuthClientSecret() => "client-secret";
        }

        [Fact]
        public async System.Threading.Tasks.Task AGoogleCredentialIsKeptPerTokenUntilTheTokenChanges()
        {
            var store = new AccountStore();
            var account = Google(Guid.NewGuid(), 1, "r1");
            // Built with a blank refresh token; the test expects ApplicationException for its
            // token id.
            var unlinked = Google(Guid.NewGuid(), 1, "");
            store.Google.AddRange(new[] { account, unlinked });
            var events = new SyncAccountEventService(store);
            // The same event service is passed to the factory, and the test raises a token change
            // through it further down.
            var factory = new GoogleAccountTokenProviderFactory(new AuthInfo(), store, events);

            var provider = await factory.CreateTokenProvider(account.Token.Id);
            Assert.Equal("r1", provider.UserCredential.Token.RefreshToken);
            // The flow is cast to GoogleAuthorizationCodeFlow to reach ClientSecrets, whose client
            // id must be the one AuthInfo gives.
            Assert.Equal("client-id", ((global::Google.Apis.Auth.OAuth2.Flows.GoogleAuthorizationCodeFlow)provider.UserCredential.Flow).ClientSecrets.ClientId);
            // A second call with the same token id returns the very same instance, so providers
            // are cached per token id.
            Assert.Same(provider, await factory.CreateTokenProvider(account.Token.Id));

            // An Update for this token id, raised through the event service, must make the next
            // call build a different provider.
            events.TriggerTokenChanged(new TokenChangedEventArgs(account.Token.Id, OperationType.Update));
            Assert.NotSame(provider, await factory.CreateTokenProvider(account.Token.Id));

            await Assert.ThrowsAsync<ArgumentNullException>(() => factory.CreateTokenProvider(Guid.Empty));
            await Assert.ThrowsAsync<ApplicationException>(() => factory.CreateTokenProvider(unlinked.Token.Id));
        }
    }
}
