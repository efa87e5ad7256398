/*
 * Implements the header pair service interface by passing each call unchanged to the wrapped
 * service. The base ObjectServiceProxy receives both that service and an object message service.
 * None of the owner-scoped methods here use the message service, so transactions, ordering and the
 * rules for remapping stores and folders come from the wrapped service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public class OutlookCalendarHeaderPairServiceProxy : ObjectServiceProxy<OutlookCalendarHeaderPair, 
        IOutlookCalendarHeaderPairService, IObjectMessageService>, IOutlookCalendarHeaderPairService
    {
        /// <summary>
        /// Both dependencies go to the base class. This class keeps no fields of its own and
        /// reaches the wrapped service through m_objectService.
        /// </summary>
        public OutlookCalendarHeaderPairServiceProxy(IOutlookCalendarHeaderPairService outlookCalendarHeaderPairService,
            IObjectMessageService objectMessageService)
            : base(outlookCalendarHeaderPairService, objectMessageService)
        {
        }

        public int Count(Guid ownerId)
        {
            return m_objectService.Count(ownerId);
        }

        public IList<OutlookCalendarHeaderPair> Update(IList<OutlookCalendarHeaderPair> addList,
            IList<OutlookCalendarHeaderPair> updateList, IList<Guid> deleteList)
        {
            return m_objectService.Update(addList, updateList, deleteList);
        }

        public IList<OutlookCalendarHeaderPair> LoadAll(Guid ownerId)
        {
            return m_objectService.LoadAll(ownerId);
        }

        public IList<(string StoreId, string FolderId)> LoadAllDistinctFolderIds(Guid ownerId)
        {
            return m_objectService.LoadAllDistinctFolderIds(ownerId);
        }

        /// <summary>
        /// The mapping is passed on as is, including identity entries, which the wrapped service
        /// skips.
        /// </summary>
        public void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId)
        {
            m_objectService.UpdateStoreIds(ownerId, newStoreIdsByOldStoreId);
        }

        public void UpdateFolderIds(Guid ownerId, 
            IList<(string StoreId, string OldFolderId, string NewStoreId, string NewFolderId)> changeList)
        {
            m_objectService.UpdateFolderIds(ownerId, changeList);
        }
    }
}
