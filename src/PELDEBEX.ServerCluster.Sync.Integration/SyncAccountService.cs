/*
 * Adapts the general account and token services to the sync layer's account interface. Both
 * account loads run synchronously and are wrapped in already-completed tasks. Callers such as the
 * event service can therefore block on them without waiting on other work. Token reads and updates
 * pass straight through to the matching Google or Microsoft 365 token service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// Sync account service, use account service to query database. 
    /// </summary>
    public class SyncAccountService : ISyncAccountService
    {
        #region Fields
        /// <summary>
        /// Queried for both account types through its generic LoadAll.
        /// </summary>
        private readonly IAccountService accountService;
        private readonly IMicrosoft365TokenService microsoft365TokenService;
        private readonly IGoogleTokenService googleTokenService;

        #endregion

        #region Constructors

        public SyncAccountService(IAccountService accountService, IMicrosoft365TokenService microsoft365TokenService, IGoogleTokenService googleTokenService)
        {
            this.accountService = accountService;
            this.microsoft365TokenService = microsoft365TokenService;
            this.googleTokenService = googleTokenService;
        }


        #endregion


        #region ISyncAccountService Implementation

        /// <summary>
        /// Load all microsoft365 account from account service. 
        /// </summary>
        /// <returns></returns>
        public Task<IList<Microsoft365Account>> LoadAllMicrosoft365Account()
        {
            // LoadAll runs before the task is created, so any exception it raises is thrown
            // directly from this call. It does not surface as a faulted task.
            return Task.FromResult(accountService.LoadAll<Microsoft365Account>(false));
        }

        /// <summary>
        /// Load all google account from account service. 
        /// </summary>
        /// <returns></returns>
        public Task<IList<GoogleAccount>> LoadAllGoogleAccount()
        {
            return Task.FromResult(accountService.LoadAll<GoogleAccount>(false));
        }

        public Microsoft365Token UpdateMicrosoft365Token(Microsoft365Token microsoft365Token)
        {
            // Returns whatever the token service's Update returns; no version or null check is
            // done here.
            return microsoft365TokenService.Update(microsoft365Token);            
        }

        public Microsoft365Token GetMicrosoft365Token(Guid microsoft365TokenId)
        {
            return microsoft365TokenService.Get(microsoft365TokenId);
        }

        public GoogleToken GetGoogleToken(Guid googleTokenId)
        {
            return googleTokenService.Get(googleTokenId);
        }

        public GoogleToken UpdateGoogleToken(GoogleToken googleToken)
        {
            return googleTokenService.Update(googleToken);
        }

        #endregion
    }
}
