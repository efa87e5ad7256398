using System;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public partial class OutlookEntitySyncHeaderService<TJalneLixSyncHeader, TExternalSyncHeader, THeaderIdPair>
    {
        /// <summary>
        /// Lets an entity type amend the pair built from a stored id pair; by default it stays as built.
        /// </summary>
        protected virtual BaseSyncHeaderPair<Guid, OutlookEntryId> CheckBuildSyncHeaderPairWithExistIdPair(
            BaseHeaderIdPair<Guid, OutlookEntryId> idHeaderPair,
            TJalneLixSyncHeader jalneLixSyncHeader, TExternalSyncHeader externalSyncHeader,
            bool isFullJalneLixSync, bool isFullExternalSync,
            BaseSyncHeaderPair<Guid, OutlookEntryId> syncHeaderPair)
        {
            return syncHeaderPair;
        }
    }
}
