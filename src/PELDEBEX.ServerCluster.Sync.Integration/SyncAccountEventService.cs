/*
 * Keeps an in-memory copy of all Google and Microsoft 365 accounts, keyed by account Id, and turns
 * changes in that set into account and token events. Initialize fills the cache and must run
 * before the first Run; otherwise the first Run reports every account as an Insert. Each Run
 * reloads both lists, hands them to DiffAccount together with the cache, then replaces the cache
 * with the fresh list. The public trigger methods raise the same events for outside callers. Loads
 * block on the returned tasks, and events fire synchronously on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    ///  account event service, raising account and token change events
    /// </summary>
    public class SyncAccountEventService : ISyncAccountEventService, ISyncAccountEventTriggerService, IBufferedEventTarget
    {
        #region Fields

        /// <summary>
        /// Source of both account lists. It is read on every Initialize and Run call.
        /// </summary>
        private ISyncAccountService accountService;
        /// <summary>
        /// Last known account set keyed by Id. DiffAccount removes matched entries from it, and Run
        /// then replaces the whole dictionary.
        /// </summary>
        private IDictionary<Guid, AccountBase> accountCache;

        #endregion

        #region Public Methods

        public SyncAccountEventService(ISyncAccountService syncAccountService)
        {
            accountService = syncAccountService;
            accountCache = new Dictionary<Guid, AccountBase>();
        }

        #region trigger events

        /// <summary>
        /// account changed event
        /// </summary>
        public event EventHandler<AccountChangedEventArgs> AccountChangedEvent;

        /// <summary>
        /// token changed event
        /// </summary>
        public event EventHandler<TokenChangedEventArgs> TokenChangedEvent;

        /// <summary>
        /// manage account sync status event
        /// </summary>
        public event EventHandler<AccountSyncStatusManageEventArgs> AccountSyncStatusManageEvent;

        /// <summary>
        /// trigger account changed event
        /// </summary>
        /// <param name="accountChangedEventArgs"></param>
        public void TriggerAccountChanged(AccountChangedEventArgs accountChangedEventArgs)
        {
            // Handlers run synchronously before this returns. With no subscribers the call does
            // nothing.
            AccountChangedEvent?.Invoke(this, accountChangedEventArgs);
        }

        /// <summary>
        /// trigger token changed event
        /// </summary>
        /// <param name="tokenChangedEventArgs"></param>
        public void TriggerTokenChanged(TokenChangedEventArgs tokenChangedEventArgs)
        {
            TokenChangedEvent?.Invoke(this, tokenChangedEventArgs);
        }

        /// <summary>
        /// trigger manage account sync status
        /// </summary>
        /// <param name="accountSyncStatusManageEventArgs"></param>
        public void TriggerAccountSyncStatusManageEvent(AccountSyncStatusManageEventArgs accountSyncStatusManageEventArgs)
        {
            AccountSyncStatusManageEvent?.Invoke(this, accountSyncStatusManageEventArgs);
        }

        #endregion

        #region IBufferedEventTarget implementation

        public void Initialize()
        {
            var googleAccount = accountService.LoadAllGoogleAccount().GetAwaiter().GetResult();
            var microsoftAccount = accountService.LoadAllMicrosoft365Account().GetAwaiter().GetResult();

            // Dictionary.Add throws on a repeated Id. An Id present in both lists, or twice in one
            // list, stops Initialize part way, with the cache only partly filled.
            foreach (var g in googleAccount)
            {
                accountCache.Add(g.Id, g);
            }

            foreach (var m in microsoftAccount)
            {
                accountCache.Add(m.Id, m);
            }
        }

        /// <summary>
        /// 1. Fetch the google accounts
        /// 2. Fetch the microsoft 365 accounts
        /// 3. Compare them with the cached accounts and replace the cache
        /// </summary>
        public void Run()
        {
            var googleAccounts = accountService.LoadAllGoogleAccount().GetAwaiter().GetResult();
            var microsoft365Accounts = accountService.LoadAllMicrosoft365Account().GetAwaiter().GetResult();            

            // Merges both lists into one AccountBase list so DiffAccount can treat them alike.
            // ToDictionary below throws if two entries share an Id.
            var accounts = googleAccounts.Union<AccountBase>(microsoft365Accounts.Cast<AccountBase>()).ToList();

            // Must run before the cache is replaced, because it compares against the previous
            // snapshot.
            DiffAccount(accounts, accountCache);

            accountCache = accounts.ToDictionary(x => x.Id);

        }

        /// <summary>
        /// Example: cache {A v1, B v1} and reloaded list {A v2, C v1}. A raises an account Update,
        /// plus a token Update if its refresh token differs. C raises an account Insert and a token
        /// Insert. B is left in the dictionary and raises an account Delete and a token Delete.
        /// </summary>
        private void DiffAccount(IList<AccountBase> accounts, IDictionary<Guid, AccountBase> accountCache)
        {
            foreach (var account in accounts)
            {
                if (accountCache.TryGetValue(account.Id, out var existAccount))
                {
                    // An account whose Version is unchanged raises no event, even if other fields
                    // differ.
                    if (existAccount.Version != account.Version)
                    {
                        TriggerAccountChanged(new AccountChangedEventArgs(account, OperationType.Update));

                        var isTokenChanged = false;
                        if (existAccount is GoogleAccount googleExist)
                        {
                            // Casts the reloaded account to the cached account's type, so an Id
                            // whose concrete type changed would throw here.
                            isTokenChanged = ((GoogleAccount)account).Token.RefreshToken != googleExist.Token.RefreshToken;
                        }
                        else if (existAccount is Microsoft365Account microsoftExist)
                        {
                            isTokenChanged = ((Microsoft365Account)account).Token.RefreshToken != microsoftExist.Token.RefreshToken;
                        }

                        if (isTokenChanged)
                        {
                            TriggerTokenChanged(new TokenChangedEventArgs(account.Id, OperationType.Update));
                        }
                    }

                    // Removing matched Ids leaves only accounts missing from the reload, which the
                    // loop below reports as deleted. This mutates the cache dictionary that was
                    // passed in.
                    accountCache.Remove(account.Id);
                }
                else
                {
                    TriggerAccountChanged(new AccountChangedEventArgs(account, OperationType.Insert));
                    TriggerTokenChanged(new TokenChangedEventArgs(account.Id, OperationType.Insert));
                }
            }

            foreach (var account in accountCache.Values)
            {
                TriggerAccountChanged(new AccountChangedEventArgs(account, OperationType.Delete));
                TriggerTokenChanged(new TokenChangedEventArgs(account.Id, OperationType.Delete));
            }
        }
        #endregion
        #endregion
    }
}
