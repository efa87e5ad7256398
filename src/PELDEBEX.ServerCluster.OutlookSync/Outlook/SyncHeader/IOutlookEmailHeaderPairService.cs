/*
 * Declares the email header pair service contract. It covers loading and counting by owner, saving
 * one pair with two removal flags, and remapping store and folder ids. Saving returns a merge list
 * and an unsuccessful tracking id list. Pairs can also be loaded split by success state.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public interface IOutlookEmailHeaderPairService : IObjectService<OutlookEmailHeaderPair>
    {
        IList<OutlookEmailHeaderPair> LoadAll(Guid ownerId);
        int Count(Guid ownerId);
        (IList<OutlookEmailHeaderPair> mergeInfoList, IList<Guid> unSuccessHeaderPairTrackingList) SaveOrUpdate(OutlookEmailHeaderPair outlookEmailHeaderPair, bool isJalneLixRemove, bool isExternalRemove);
        IList<(string storeId, string folderId)> LoadAllDistinctFolderIds(Guid ownerId);
        void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId);
        /// <summary>
        /// Loads only the owner's pairs that are in a success state.
        /// </summary>
        IList<OutlookEmailHeaderPair> LoadAllSuccessHeaderPairs(Guid ownerId);
        /// <summary>
        /// Loads the owner's unsuccessful pairs, limited to those that carry a JalneLix id.
        /// </summary>
        IList<OutlookEmailHeaderPair> LoadAllUnSuccessWithJalneLixIdHeaderPairs(Guid ownerId);
        void UpdateFolderIds(Guid ownerId, IList<(string oldStoreId, string oldFolderId, string newStoreId, string newFolderId)> changeList);
    }
}
