/*
 * Forwards each call of the header-pair service contract, with its arguments unchanged, to the
 * inner service held by the ObjectServiceProxy base as m_objectService, and returns that service's
 * result as is. The proxy adds no checks or caching of its own, so behaviour on null or unknown
 * owner ids comes from the wrapped service.
 */
namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Permission;

    public class OutlookEmailHeaderPairServiceProxy : ObjectServiceProxy<OutlookEmailHeaderPair, IOutlookEmailHeaderPairService, IObjectMessageService>, IOutlookEmailHeaderPairService
    {
        /// <summary>
        /// Both services go straight to the base constructor, and the header-pair service is the
        /// one every member below delegates to.
        /// </summary>
        public OutlookEmailHeaderPairServiceProxy(IOutlookEmailHeaderPairService outlookEmailHeaderPairService, IObjectMessageService objectMessageService)
            : base(outlookEmailHeaderPairService, objectMessageService)
        {
        }

        #region IOutlookEmailHeaderPairService Members

        public int Count(Guid ownerId)
        {
            return m_objectService.Count(ownerId);
        }

        /// <summary>
        /// The inner service's tuple comes back untouched, so callers get both the merge list and
        /// the tracking ids that did not succeed; the two remove flags pass through uninterpreted.
        /// </summary>
        public (IList<OutlookEmailHeaderPair> mergeInfoList, IList<Guid> unSuccessHeaderPairTrackingList) SaveOrUpdate(OutlookEmailHeaderPair outlookEmailHeaderPair, bool isJalneLixRemove, bool isExternalRemove)
        {
            return m_objectService.SaveOrUpdate(outlookEmailHeaderPair, isJalneLixRemove, isExternalRemove);
        }

        public IList<(string storeId, string folderId)> LoadAllDistinctFolderIds(Guid ownerId)
        {
            return m_objectService.LoadAllDistinctFolderIds(ownerId);
        }

        public void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId)
        {
            m_objectService.UpdateStoreIds(ownerId, newStoreIdsByOldStoreId);
        }

        public IList<OutlookEmailHeaderPair> LoadAllSuccessHeaderPairs(Guid ownerId)
        {
            return m_objectService.LoadAllSuccessHeaderPairs(ownerId);
        }

        public IList<OutlookEmailHeaderPair> LoadAllUnSuccessWithJalneLixIdHeaderPairs(Guid ownerId)
        {
            return m_objectService.LoadAllUnSuccessWithJalneLixIdHeaderPairs(ownerId);
        }

        /// <summary>
        /// Each tuple pairs an old store and folder id with its replacement.
        /// </summary>
        public void UpdateFolderIds(Guid ownerId, IList<(string oldStoreId, string oldFolderId, string newStoreId, string newFolderId)> changeList)
        {
            m_objectService.UpdateFolderIds(ownerId, changeList);
        }

        public IList<OutlookEmailHeaderPair> LoadAll(Guid ownerId)
        {
            return m_objectService.LoadAll(ownerId);
        }

        #endregion
    }
}
