/*
 * Builds sync entity states for Microsoft 365 email. The base service creates each state, and this
 * class then stamps it with the email address of the account that the base class holds.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365EmailSyncEngineEntityStateService : DefaultSyncEngineEntityStateService<Guid, JalneLixEmailHeader, string, Microsoft365EmailHeader, Microsoft365EmailSyncEntityState, JalneLixEmailSyncHeaderInfo, Microsoft365EmailSyncHeaderInfo, Microsoft365EmailSyncInfo>, IMicrosoft365EmailSyncEngineEntityStateService
    {
        /// <summary>
        /// This casts the base account on every read. An account of another type makes the cast
        /// throw InvalidCastException, so the base account must be a Microsoft365Account before
        /// CreateNewSyncEntityState runs.
        /// </summary>
        private Microsoft365Account Microsoft365Account => (Microsoft365Account)base.Account;

        public Microsoft365EmailSyncEngineEntityStateService(IMicrosoft365EmailSyncEntityStateService syncEntityStateService) : base(syncEntityStateService)
        {

        }

        public override Microsoft365EmailSyncEntityState CreateNewSyncEntityState()
        {
            Microsoft365EmailSyncEntityState entityState =  base.CreateNewSyncEntityState();

            entityState.UserName = Microsoft365Account.EmailAddress;

            return entityState;
        }
    }
}
