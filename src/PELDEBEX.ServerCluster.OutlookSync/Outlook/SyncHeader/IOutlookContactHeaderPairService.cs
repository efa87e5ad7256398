/*
 * Declares the contact header pair service contract. It covers loading and counting by owner,
 * saving one pair with two removal flags, and remapping store and folder ids. Saving returns a
 * merge list and a list of pair ids. It also merges several JalneLix ids into one.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public interface IOutlookContactHeaderPairService : IObjectService<OutlookContactHeaderPair>
    {
        IList<OutlookContactHeaderPair> LoadAll(Guid ownerId);
        int Count(Guid ownerId);
        (IList<OutlookContactHeaderPair> mergeInfoList, IList<Guid> outlookContactHeaderPairInfoIdList) SaveOrUpdate(OutlookContactHeaderPair outlookContactHeaderPair, bool isJalneLixRemove, bool isExternalRemove);
        IList<(string StoreId, string FolderId)> LoadAllDistinctFolderIds(Guid ownerId);
        void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId);
        /// <summary>
        /// The caller passes the JalneLix ids to merge and the single target id, and all of them
        /// are scoped to one owner.
        /// </summary>
        void MergeContact(Guid ownerId, IList<Guid> mergeJalneLixIds, Guid mergeToJalneLixId);
        void UpdateFolderIds(Guid ownerId, IList<(string StoreId, string FolderId, string ExternalId, string ExternalFolderId)> changeList);
    }
}
