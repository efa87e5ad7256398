/*
 * Implements IOutlookCategoryHeaderPairService by passing each call unchanged to the wrapped
 * service held in m_objectService. The message service is only handed to the base class.
 * Transaction attributes sit on the wrapped service, not on these methods.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public class OutlookCategoryHeaderPairServiceProxy : ObjectServiceProxy<OutlookCategoryHeaderPair, IOutlookCategoryHeaderPairService, IObjectMessageService>, IOutlookCategoryHeaderPairService
    {
        /// <summary>
        /// Both components go to the base class; the wrapped service is then reached through
        /// m_objectService.
        /// </summary>
        public OutlookCategoryHeaderPairServiceProxy(IOutlookCategoryHeaderPairService outlookCategoryHeaderPairService, IObjectMessageService objectMessageService)
            : base(outlookCategoryHeaderPairService, objectMessageService)
        {
        }

        public int Count(Guid ownerId)
        {
            return m_objectService.Count(ownerId);
        }

        /// <summary>
        /// Arguments and the returned list pass through unchanged, so adds come before updates in
        /// the result.
        /// </summary>
        public IList<OutlookCategoryHeaderPair> Update(IList<OutlookCategoryHeaderPair> addList, IList<OutlookCategoryHeaderPair> updateList, IList<Guid> deleteList)
        {
            return m_objectService.Update(addList, updateList, deleteList);
        }

        public IList<OutlookCategoryHeaderPair> LoadAll(Guid ownerId)
        {
            return m_objectService.LoadAll(ownerId);
        }

        public IList<(string StoreId, string FolderId)> LoadAllDistinctFolderIds(Guid ownerId)
        {
            return m_objectService.LoadAllDistinctFolderIds(ownerId);
        }

        public void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId)
        {
            m_objectService.UpdateStoreIds(ownerId, newStoreIdsByOldStoreId);
        }

        /// <summary>
        /// The folder rewrite and the store id moves both happen inside the wrapped service's call.
        /// </summary>
        public void UpdateFolderIds(Guid ownerId, IList<(string StoreId, string OldFolderId, string TemplateStoreId, string TemplateFolderId)> changeList)
        {
            m_objectService.UpdateFolderIds(ownerId, changeList);
        }

    }
}
