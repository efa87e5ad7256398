/*
 * Specializes the generic sync-header service for Outlook items, which use Guid ids on the
 * internal side and OutlookEntryId on the Outlook side. Initialize keeps the config as an
 * OutlookSyncConfig. Headers from both sides are wrapped in OutlookEntityHeader. A pair built from
 * an existing id pair goes through an extra check step. Both deletion lists are passed to the
 * exclusion service together with the stored config, so Initialize has to run before the base
 * calls those delete hooks.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public partial class OutlookEntitySyncHeaderService<TJalneLixSyncHeader, TExternalSyncHeader, THeaderIdPair> 
        : SyncHeaderService<OutlookEntryId, TJalneLixSyncHeader, TExternalSyncHeader>
        where TJalneLixSyncHeader : GuidIdSyncHeader, new()
        where TExternalSyncHeader : OutlookSyncEntityHeader, new()
        where THeaderIdPair : OutlookSyncEntityHeaderPair, new()
    {
        private readonly IOutlookExclusionService m_outlookExclusionService;
        private readonly IOutlookFolderService m_outlookFolderService;
        /// <summary>
        /// Set only in Initialize. It stays null if the config given there is not an
        /// OutlookSyncConfig, and that null is then passed to the exclusion service.
        /// </summary>
        private OutlookSyncConfig m_config;

        public OutlookEntitySyncHeaderService(ISyncEntityHeaderService<Guid, TJalneLixSyncHeader> jalneLixEntityHeaderService, ISyncEntityHeaderService<OutlookEntryId, TExternalSyncHeader> externalEntityHeaderService, ISyncHeaderIdPairService<OutlookEntryId> headerIdPairService, IOutlookExclusionService outlookExclusionService, IOutlookFolderService outlookFolderService) 
            : base(jalneLixEntityHeaderService, externalEntityHeaderService, headerIdPairService)
        {
            m_outlookExclusionService = outlookExclusionService;
            m_outlookFolderService = outlookFolderService;
        }

        public override void Initialize(SyncConfig config)
        {
            // The base is initialized first so its own state is ready before the Outlook-specific
            // config is kept.
            base.Initialize(config);
            m_config = config as OutlookSyncConfig;
        }

        public override EntityHeader<Guid> CreateJalneLixEntityHeader(SyncHeader<Guid> jalneLixSyncHeader)
        {
            return new OutlookEntityHeader<Guid>(jalneLixSyncHeader);
        }

        public override EntityHeader<OutlookEntryId> CreateExternalEntityHeader(SyncHeader<OutlookEntryId> externalSyncHeader)
        {
            return new OutlookEntityHeader<OutlookEntryId>(externalSyncHeader);
        }

        protected override BaseSyncHeaderPair<Guid, OutlookEntryId> BuildSyncHeaderPairWithExistIdPair(BaseHeaderIdPair<Guid, OutlookEntryId> idHeaderPair, TJalneLixSyncHeader jalneLixSyncHeader, TExternalSyncHeader externalSyncHeader, bool isReadAllJalneLixHeaders, bool isReadAllExternalHeaders)
        {
            // The base does the normal matching of the id pair with the two headers. Its result is
            // not returned directly.
            BaseSyncHeaderPair<Guid, OutlookEntryId> baseSyncHeaderPair = base.BuildSyncHeaderPairWithExistIdPair(idHeaderPair, jalneLixSyncHeader, externalSyncHeader, isReadAllJalneLixHeaders, isReadAllExternalHeaders);

            // The caller gets whatever CheckBuildSyncHeaderPairWithExistIdPair returns. That
            // method receives the same inputs plus the base result.
            return CheckBuildSyncHeaderPairWithExistIdPair(idHeaderPair, jalneLixSyncHeader, externalSyncHeader, isReadAllJalneLixHeaders, isReadAllExternalHeaders, baseSyncHeaderPair);
        }

        protected override (List<BaseSyncHeaderPair<Guid, OutlookEntryId>>, List<BaseSyncHeaderPair<Guid, OutlookEntryId>>) PostProcessDeleteFromJalneLixList(List<BaseSyncHeaderPair<Guid, OutlookEntryId>> deleteFromJalneLixList)
        {
            // The exclusion service decides how the pending deletions on the internal side are
            // split, and its pair of lists is returned unchanged as this hook's result.
            return m_outlookExclusionService.HandleDeleteFromJalneLix(m_config, deleteFromJalneLixList);
        }

        protected override (List<BaseSyncHeaderPair<Guid, OutlookEntryId>>, List<BaseSyncHeaderPair<Guid, OutlookEntryId>>) PostProcessDeleteFromExternalList(List<BaseSyncHeaderPair<Guid, OutlookEntryId>> deleteFromExternalList)
        {
            // Same as the hook above, for pending deletions on the Outlook side, handled by the
            // Outlook-specific method of the exclusion service.
            return m_outlookExclusionService.HandleDeleteFromOutlook(m_config, deleteFromExternalList);
        }
    }
}
