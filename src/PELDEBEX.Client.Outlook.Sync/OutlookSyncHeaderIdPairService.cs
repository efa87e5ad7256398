/*
 * Specializes the default header-id-pair service for Outlook entries. When the base creates an id
 * pair from a sync header pair, the extra Outlook fields are copied onto it. When the base
 * refreshes an existing id pair, the extra fields are compared as well. Initialize keeps the
 * config as an OutlookSyncConfig, and the result is null for any other config type.
 */
using System;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public partial class OutlookSyncHeaderIdPairService<TJalneLixSyncHeader, TExternalSyncHeader, THeaderIdPair> 
        : DefaultSyncHeaderIdPairService<OutlookEntryId, THeaderIdPair>
        where TJalneLixSyncHeader : GuidIdSyncHeader, new()
        where TExternalSyncHeader : OutlookSyncEntityHeader, new()
        where THeaderIdPair : OutlookSyncEntityHeaderPair, new()
    {
        private OutlookSyncConfig m_config;

        public OutlookSyncHeaderIdPairService(ISyncHeaderIdPairRepositoryService<OutlookEntryId, THeaderIdPair> syncHeaderIdRepositoryService) 
            : base(syncHeaderIdRepositoryService)
        {
        }

        public override void Initialize(SyncConfig config)
        {
            base.Initialize(config);
            m_config = config as OutlookSyncConfig;
        }

        protected override THeaderIdPair CreateFromEntityHeaderPair(BaseSyncHeaderPair<Guid, OutlookEntryId> syncHeaderPair)
        {
            THeaderIdPair headerIdPair = base.CreateFromEntityHeaderPair(syncHeaderPair);
            // The base fills the common fields first. This step then adds the Outlook-specific
            // fields taken from the same sync header pair.
            UpdateIdPairExtraFieldFromHeaderPair(syncHeaderPair, headerIdPair);

            return headerIdPair;
        }

        protected override bool RefreshHeaderIdPair(THeaderIdPair oldHeaderIdPair, THeaderIdPair newHeaderIdPair)
        {
            bool isChanged = base.RefreshHeaderIdPair(oldHeaderIdPair, newHeaderIdPair);
            // The |= operator does not short-circuit, so the extra refresh runs even after the
            // base reports a change. The result is true if either step changed something.
            isChanged |= RefreshExtraEntityHeaderPair(oldHeaderIdPair, newHeaderIdPair);

            return isChanged;
        }
    }
}
