/*
 * Stores OutlookCategoryHeaderPair records per owner and rewrites their store and folder ids in
 * bulk. LoadAll, Count and LoadAllDistinctFolderIds are read-only queries filtered by OwnerId.
 * Update applies adds, then updates, then deletes in one repeatable-read transaction.
 * UpdateFolderIds first changes folder ids with direct SQL through the typed dao. It then builds
 * an old-to-new store id map and passes it to UpdateStoreIds, which moves each row to its new
 * store or deletes it when that store already holds a row with the same ExternalId.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Data;

using Spring.Transaction;
using Spring.Transaction.Interceptor;

using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    /// <summary>
    /// OutlookCategoryHeaderPair service.
    /// </summary>
    public class OutlookCategoryHeaderPairService : Object.ObjectService<OutlookCategoryHeaderPair>, IOutlookCategoryHeaderPairService
    {
        /// <summary>
        /// Same dao instance that is passed to the base class, held under its own type so that
        /// UpdateFolderIds can call ExecuteSql on it.
        /// </summary>
        private readonly IOutlookCategoryHeaderPairDao m_outlookCategoryHeaderPairDao;
        /// <summary>
        /// OutlookCategoryHeaderPair service construct method.
        /// </summary>
        /// <param name="outlookCategoryHeaderPairDao">OutlookCategoryHeaderPair dao component.</param>
        public OutlookCategoryHeaderPairService(IOutlookCategoryHeaderPairDao outlookCategoryHeaderPairDao)
            : base(outlookCategoryHeaderPairDao)
        {
            m_outlookCategoryHeaderPairDao = outlookCategoryHeaderPairDao;
        }

        /// <summary>
        /// Load OutlookCategoryHeaderPair list.
        /// </summary>
        /// <param name="ownerId">OutlookCategoryHeaderPair owner id.</param>
        /// <returns></returns>
        [TransactionAttribute(ReadOnly = true)]
        public IList<OutlookCategoryHeaderPair> LoadAll(Guid ownerId)
        {
            return m_objectDao.GetQuery().Where(p => p.OwnerId == ownerId).ToList();
        }

        /// <summary>
        /// Count OutlookCategoryHeaderPair list.
        /// </summary>
        /// <param name="ownerId">OutlookCategoryHeaderPair owner id.</param>
        /// <returns></returns>
        [TransactionAttribute(ReadOnly = true)]
        public int Count(Guid ownerId)
        {
            return m_objectDao.GetQuery().Count(p => p.OwnerId == ownerId);
        }

        /// <summary>
        /// Returns the saved adds followed by the updated entities. Deletes add nothing, so 2 adds,
        /// 1 update and 3 deletes return 3 entities.
        /// </summary>
        [TransactionAttribute(System.Data.IsolationLevel.RepeatableRead)]
        public IList<OutlookCategoryHeaderPair> Update(IList<OutlookCategoryHeaderPair> addList, IList<OutlookCategoryHeaderPair> updateList, IList<Guid> deleteList)
        {
            IList<OutlookCategoryHeaderPair> returnList = new List<OutlookCategoryHeaderPair>();

            foreach (OutlookCategoryHeaderPair add in addList)
            {
                returnList.Add(Save(add));
            }

            foreach (OutlookCategoryHeaderPair update in updateList)
            {
                returnList.Add(Update(update));
            }

            foreach (Guid delete in deleteList)
            {
                Delete(delete);
            }

            return returnList;
        }

        /// <summary>
        /// Load OutlookCategoryHeaderPair list.
        /// </summary>
        /// <param name="ownerId">OutlookCategoryHeaderPair owner id.</param>
        /// <returns></returns>
        [TransactionAttribute(ReadOnly = true)]
        public IList<(string StoreId, string FolderId)> LoadAllDistinctFolderIds(Guid ownerId)
        {
            // Rows with a null StoreId or FolderId are left out, and Distinct runs on the store
            // and folder pairs in the query. ToList ends the query before the tuples are built, so
            // the tuple step runs in memory.
            return m_objectDao.GetQuery().Where(p => ((p.OwnerId == ownerId) && (p.StoreId != null)) && (p.FolderId != null)).Select(p => new { p.StoreId, p.FolderId }).Distinct().ToList().Select(a => (a.StoreId, a.FolderId)).ToList();
        }

        /// <summary>
        /// Each map entry is handled on its own and moves every row of the owner from the old store
        /// id to the new one.
        /// </summary>
        [TransactionAttribute(System.Data.IsolationLevel.RepeatableRead)]
        public void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId)
        {
            foreach (var idPair in newStoreIdsByOldStoreId)
            {
                var newStoreId = idPair.Value;
                var oldStoreId = idPair.Key;
                // An entry that maps a store id to itself has nothing to move.
                if (newStoreId == oldStoreId)
                    continue;
                var souceList = m_objectDao.GetQuery().Where(p => ((p.OwnerId == ownerId) && (p.StoreId == oldStoreId))).ToList();
                foreach (var source in souceList)
                {
                    // The check runs before the entity is changed, so no pending change of this row
                    // is flushed into the query.
                    // 若目标ID已存在，则删除源
                    if (m_objectDao.GetQuery().Where(p => ((p.OwnerId == ownerId) && (p.ExternalId == source.ExternalId) && (p.StoreId == newStoreId))).ToList().Count != 0)
                    {
                        // Example: row A has ExternalId 1 in store S1 and row B has ExternalId 1
                        // in store S2. Mapping S1 to S2 deletes A and leaves B, so S2 keeps one
                        // row for that ExternalId.
                        Delete(source.Id);
                    }
                    else
                    {
                        // No row with this ExternalId is in the target store, so the row is moved
                        // there.
                        source.StoreId = newStoreId;
                        Update(source);
                    }
                }
            }
        }

        /// <summary>
        /// Each change moves rows from StoreId and OldFolderId to TemplateStoreId and
        /// TemplateFolderId. Folder ids change first, then store ids change through UpdateStoreIds.
        /// </summary>
        [TransactionAttribute(System.Data.IsolationLevel.RepeatableRead)]
        public void UpdateFolderIds(Guid ownerId, IList<(string StoreId, string OldFolderId, string TemplateStoreId, string TemplateFolderId)> changeList)
        {
            foreach (var change in changeList)
            {
                var storeId = change.StoreId;
                var oldFolderId = change.OldFolderId;
                var templateFolderId = change.TemplateFolderId;
                // Only the folder rewrite is skipped here. The second loop still records this
                // change's store move.
                if (templateFolderId == oldFolderId)
                    continue;
                // Matches rows by owner, store and old folder, and sets OPTLOCK to the current UTC
                // time passed through DateTimeUtils.TrimMillSeconds. String values have their
                // quotes doubled; ownerId is a Guid and is inserted as formatted.
                var sql = string.Format("update ice_map set FolderId = '{0}',OPTLOCK = N'{1}' where OwnerId='{2}' and StoreId='{3}' and FolderId='{4}'",
                   EscapeSqlLiteral(templateFolderId), DateTimeUtils.TrimMillSeconds(DateTime.UtcNow), ownerId, EscapeSqlLiteral(storeId), EscapeSqlLiteral(oldFolderId));
                m_outlookCategoryHeaderPairDao.ExecuteSql(sql);
            }

            // When several changes share a StoreId, the last change's TemplateStoreId wins in this
            // map.
            var dic = new Dictionary<string, string>();
            foreach (var change in changeList)
            {
                var oldStoreId = change.StoreId;
                var newStoreId = change.TemplateStoreId;
                if (oldStoreId != newStoreId)
                {
                    dic[oldStoreId] = newStoreId;
                }
            }
            // Runs only after every folder rewrite has been issued.
            UpdateStoreIds(ownerId, dic);
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote, so a'b becomes a''b. A null value stays null, and
            // string.Format writes it as an empty string.
            return value?.Replace("'", "''");
        }
    }
}
