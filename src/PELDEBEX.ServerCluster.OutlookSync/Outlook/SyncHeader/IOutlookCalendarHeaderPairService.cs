/*
 * Declares the calendar header pair service contract. It covers loading and counting by owner, one
 * batched add, update and delete call, and remapping of the store and folder ids already saved for
 * an owner.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public interface IOutlookCalendarHeaderPairService : IObjectService<OutlookCalendarHeaderPair>
    {
        IList<OutlookCalendarHeaderPair> LoadAll(Guid ownerId);
        int Count(Guid ownerId);
        /// <summary>
        /// Additions and updates pass whole pairs, but deletions pass only Guid ids.
        /// </summary>
        IList<OutlookCalendarHeaderPair> Update(IList<OutlookCalendarHeaderPair> addList, IList<OutlookCalendarHeaderPair> updateList, IList<Guid> deleteList);
        IList<(string StoreId, string FolderId)> LoadAllDistinctFolderIds(Guid ownerId);
        void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId);
        /// <summary>
        /// Each tuple maps an old store and folder id to the new store and folder id.
        /// </summary>
        void UpdateFolderIds(Guid ownerId, IList<(string StoreId, string OldFolderId, string NewStoreId, string NewFolderId)> changeList);
    }
}
