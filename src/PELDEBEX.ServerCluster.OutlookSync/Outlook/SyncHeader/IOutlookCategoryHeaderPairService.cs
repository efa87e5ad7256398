/*
 * Declares the category header pair service contract. It covers loading and counting by owner, one
 * batched add, update and delete call, and remapping of the store and folder ids already saved for
 * an owner.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public interface IOutlookCategoryHeaderPairService : IObjectService<OutlookCategoryHeaderPair>
    {
        IList<OutlookCategoryHeaderPair> LoadAll(Guid ownerId);
        int Count(Guid ownerId);
        IList<OutlookCategoryHeaderPair> Update(IList<OutlookCategoryHeaderPair> addList, IList<OutlookCategoryHeaderPair> updateList, IList<Guid> deleteList);
        IList<(string StoreId, string FolderId)> LoadAllDistinctFolderIds(Guid ownerId);
        void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId);
        /// <summary>
        /// In each tuple, the target store and folder are named as a template store and folder
        /// instead of a new store and folder.
        /// </summary>
        void UpdateFolderIds(Guid ownerId, IList<(string StoreId, string OldFolderId, string TemplateStoreId, string TemplateFolderId)> changeList);
    }
}
