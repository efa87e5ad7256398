/*
 * Specializes the generic Outlook entity header service for categories. It wires the JalneLix and
 * Outlook header services, the exclusion and folder services, and an id-pair service built here
 * over the category id-pair repository into the base class. The base class does the header
 * pairing. This class changes only the hook that adjusts a pair when an id pair already exists.
 */
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookCategorySyncHeaderService : OutlookEntitySyncHeaderService<CategorySyncHeader, OutlookSyncCategoryHeader, OutlookSyncCategoryHeaderPair>, IOutlookCategorySyncHeaderService
    {
        public OutlookCategorySyncHeaderService(IOutlookSyncJalneLixCategoryHeaderService outlookSyncJalneLixCategoryHeaderService,
            IOutlookSyncCategoryHeaderService outlookSyncCategoryHeaderService,
            IOutlookSyncCategoryHeaderIdPairRepositoryService outlookSyncCategoryHeaderIdPairRepositoryService,
            IOutlookExclusionService outlookExclusionService,
            IOutlookFolderService outlookFolderService)
            : base(outlookSyncJalneLixCategoryHeaderService, outlookSyncCategoryHeaderService,
                new OutlookSyncHeaderIdPairService<CategorySyncHeader, OutlookSyncCategoryHeader, OutlookSyncCategoryHeaderPair>(outlookSyncCategoryHeaderIdPairRepositoryService),
                outlookExclusionService, outlookFolderService)
        {
        }

        /// <summary>
        /// Category pairs need no adjustment when a stored id pair exists, so the pair built by the
        /// base class is returned as it is. The id pair, the headers and the full-sync flags are
        /// not consulted.
        /// </summary>
        protected override BaseSyncHeaderPair<System.Guid, OutlookEntryId> CheckBuildSyncHeaderPairWithExistIdPair(
            BaseHeaderIdPair<System.Guid, OutlookEntryId> idHeaderPair, 
            CategorySyncHeader jalneLixSyncHeader, OutlookSyncCategoryHeader externalSyncHeader,
            bool isFullJalneLixSync, bool isFullExternalSync, 
            BaseSyncHeaderPair<System.Guid, OutlookEntryId> syncHeaderPair)
        {
            return syncHeaderPair;
        }
    }
}
