/*
 * Extends the default entity-state service so that each newly created sync state records the
 * Microsoft 365 mailbox it belongs to. The factory creates one instance per engine and shares it
 * with both the header service and the entity service.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncEngineEntityStateService
        : DefaultSyncEngineEntityStateService<Guid, JalneLixContactHeader, string, Microsoft365ContactHeader,
            Microsoft365ContactSyncEntityState, JalneLixContactSyncHeaderInfo, Microsoft365ContactSyncHeaderInfo, Microsoft365ContactSyncInfo>,
            IMicrosoft365ContactSyncEngineEntityStateService
    {
        /// <summary>
        /// Recasts the base Account on every access, so a non-Microsoft365Account here throws an
        /// InvalidCastException.
        /// </summary>
        private Microsoft365Account _account => (Microsoft365Account)Account;

        public Microsoft365ContactSyncEngineEntityStateService(IMicrosoft365ContactSyncEntityStateService syncEntityStateService) : base(syncEntityStateService)
        {
        }

        public override Microsoft365ContactSyncEntityState CreateNewSyncEntityState()
        {
            var state = base.CreateNewSyncEntityState();
            // Requires Account to be set before this runs. The account's email address becomes the
            // state's UserName.
            state.UserName = _account.EmailAddress;

            return state;
        }
    }
}
