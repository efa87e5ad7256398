/*
 * Repository of category header pairs, built on the generic Outlook header-pair repository, with
 * the category pair database supplied by a factory. The overrides here keep category pairs free of
 * store and folder ids. The per-pair store update strips them, folder listing returns nothing, and
 * the account-level store and folder updates change nothing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncCategoryHeaderIdPairRepositoryService : OutlookSyncEntityHeaderIdPairRepositoryService<OutlookSyncCategoryHeaderPair, OutlookCategoryHeaderPair, OutlookSyncCategoryHeader>, IOutlookSyncCategoryHeaderIdPairRepositoryService
    {
        private readonly IOutlookEntityHeaderPairDBFactory<IOutlookCategoryHeaderPairDB> m_outlookCategoryHeaderPairDBFactory;

        public OutlookSyncCategoryHeaderIdPairRepositoryService(ICacheService<Guid, OutlookSyncCategoryHeaderPair> cacheService, IOutlookEntityHeaderPairDBFactory<IOutlookCategoryHeaderPairDB> outlookCategoryHeaderPairDBFactory, IOutlookSyncCategoryHeaderService outlookSyncCategoryHeaderService) : base(cacheService, outlookCategoryHeaderPairDBFactory, outlookSyncCategoryHeaderService)
        {
            m_outlookCategoryHeaderPairDBFactory = outlookCategoryHeaderPairDBFactory;
        }

        protected override OutlookSyncCategoryHeaderPair UpdateStoreId(OutlookSyncCategoryHeaderPair entityHeaderPair)
        {
            // With no external id there is nothing to strip, so the pair is returned unchanged and
            // nothing is written.
            if (entityHeaderPair.ExternalId == null)
            {
                return entityHeaderPair;
            }

            // Example: an external id of (store "S1", entry "E1") becomes ("", "E1") with an empty
            // folder id and is saved via Update. A pair whose store id is already empty skips the
            // write, so repeated calls cause no further updates.
            if (entityHeaderPair.ExternalId.StoreId != "")
            {
                entityHeaderPair.ExternalId = new OutlookEntryId("", entityHeaderPair.ExternalId.EntryId);
                entityHeaderPair.FolderId = "";
                Update(entityHeaderPair);
            }

            return entityHeaderPair;
        }

        /// <summary>
        /// Returns a new empty list on each call, so callers see no folder ids for categories.
        /// </summary>
        public override System.Collections.Generic.IList<OutlookFolderId> GetOutlookFolderIds(OutlookAccount outlookAccount) => new System.Collections.Generic.List<OutlookFolderId>();

        public override void UpdateStoreId(OutlookAccount outlookAccount, System.Collections.Generic.IDictionary<string, string> newStoreIdsByOldStoreId)
        {
        }

        public override void UpdateFolderId(OutlookAccount outlookAccount, IDictionary<OutlookFolderId, OutlookFolderId> newFolderIdByOldFolderIdDictionary)
        {
        }

        /// <summary>
        /// Reads every pair for the owner directly from the database through the factory and
        /// converts each one to its front-end form.
        /// </summary>
        public IList<OutlookSyncCategoryHeaderPair> LoadAllHeaderPairFromDatabase(Guid ownerId) => m_outlookCategoryHeaderPairDBFactory.GetHeaderPairDB().LoadAll(ownerId).Select(ConvertBackEndToFront).ToList();
    }
}
