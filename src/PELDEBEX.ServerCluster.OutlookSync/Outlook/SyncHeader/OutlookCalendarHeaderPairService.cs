/*
 * Stores and queries header pairs for each owner, with reads in read-only Spring transactions and
 * batch writes under RepeatableRead isolation. Batch Update applies adds, then updates, then
 * deletes. Store and folder ids can be remapped. UpdateFolderIds rewrites folder ids with raw SQL
 * through the typed DAO, then passes any store changes to UpdateStoreIds. UpdateStoreIds moves
 * each row to the new store, or deletes it when the new store already holds a row with the same
 * ExternalId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public class OutlookCalendarHeaderPairService : ObjectService<OutlookCalendarHeaderPair>, IOutlookCalendarHeaderPairService
    {
        /// <summary>
        /// Kept alongside the base class's m_objectDao because UpdateFolderIds calls ExecuteSql
        /// through this typed reference.
        /// </summary>
        private readonly IOutlookCalendarHeaderPairDao m_outlookCalendarHeaderPairDao;

        public OutlookCalendarHeaderPairService(IOutlookCalendarHeaderPairDao outlookCalendarHeaderPairDao)
            : base(outlookCalendarHeaderPairDao)
        {
            m_outlookCalendarHeaderPairDao = outlookCalendarHeaderPairDao;
        }

        [Transaction(ReadOnly = true)]
        public IList<OutlookCalendarHeaderPair> LoadAll(Guid ownerId)
        {
            return m_objectDao.GetQuery().Where(obj => obj.OwnerId == ownerId).ToList();
        }

        [Transaction(ReadOnly = true)]
        public int Count(Guid ownerId)
        {
            return m_objectDao.GetQuery().Where(obj => obj.OwnerId == ownerId).Count();
        }

        [Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
        public IList<OutlookCalendarHeaderPair> Update(IList<OutlookCalendarHeaderPair> addList,
            IList<OutlookCalendarHeaderPair> updateList, IList<Guid> deleteList)
        {
            // Holds the Save result for each added item, then the Update result for each updated
            // item. Deletions add nothing, so the count is addList.Count plus updateList.Count. A
            // null list makes its foreach throw.
            IList<OutlookCalendarHeaderPair> resultList = new List<OutlookCalendarHeaderPair>();
            foreach (OutlookCalendarHeaderPair outlookCalendarHeaderPair in addList) {
                resultList.Add(Save(outlookCalendarHeaderPair));
            }
            foreach (OutlookCalendarHeaderPair outlookCalendarHeaderPair in updateList) {
                resultList.Add(Update(outlookCalendarHeaderPair));
            }
            foreach (Guid outlookCalendarHeaderPairId in deleteList) {
                Delete(outlookCalendarHeaderPairId);
            }
            return resultList;
        }

        [Transaction(ReadOnly = true)]
        public IList<(string StoreId, string FolderId)> LoadAllDistinctFolderIds(Guid ownerId)
        {
            // Rows missing either id are left out, and Distinct runs in the query, so each store
            // and folder pair appears once before it is copied into a value tuple.
            var folders = m_objectDao.GetQuery()
                .Where(obj => obj.OwnerId == ownerId && obj.StoreId != null && obj.FolderId != null)
                .Select(obj => new { obj.StoreId, obj.FolderId })
                .Distinct().ToList();
            var result = new List<(string StoreId, string FolderId)>();
            foreach (var folder in folders) {
                result.Add((folder.StoreId, folder.FolderId));
            }
            return result;
        }

        [Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
        public void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId)
        {
            foreach (var newStoreIdForOldStoreId in newStoreIdsByOldStoreId) {
                string newStoreId = newStoreIdForOldStoreId.Value;
                string oldStoreId = newStoreIdForOldStoreId.Key;
                // An identity mapping is skipped and touches no rows.
                if (newStoreId == oldStoreId) {
                    continue;
                }
                // ToList loads the old-store rows before the loop deletes or updates any of them.
                foreach (var oldOutlookCalendarHeaderPair in m_objectDao.GetQuery()
                    .Where(obj => obj.OwnerId == ownerId && obj.StoreId == oldStoreId).ToList()) {
                    // Moving a row whose ExternalId already exists in the target store would leave
                    // two rows with that ExternalId, so the old row is deleted instead. Example:
                    // when A maps to B, a row X found in both A and B loses its A row, while a row
                    // Y found only in A gets StoreId B.
                    if (m_objectDao.GetQuery().Where(obj => obj.OwnerId == ownerId
                        && obj.ExternalId == oldOutlookCalendarHeaderPair.ExternalId
                        && obj.StoreId == newStoreId).ToList().Count > 0) {
                        Delete(oldOutlookCalendarHeaderPair.Id);
                    }
                    else {
                        oldOutlookCalendarHeaderPair.StoreId = newStoreId;
                        Update(oldOutlookCalendarHeaderPair);
                    }
                }
            }
        }

        [Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
        public void UpdateFolderIds(Guid ownerId, 
            IList<(string StoreId, string OldFolderId, string NewStoreId, string NewFolderId)> changeList)
        {
            foreach (var change in changeList) {
                string oldFolderId = change.OldFolderId;
                string newFolderId = change.NewFolderId;
                // An unchanged folder id issues no SQL.
                if (newFolderId == oldFolderId) {
                    continue;
                }
                // String values pass through EscapeSqlLiteral, which doubles their quotes. The
                // owner Guid and the timestamp are formatted into the statement directly.
                var sql = string.Format(
                    "UPDATE OUTLOOK_CLNDR_HEADER_PAIR " + "SET FLDR_ID = '{0}', LM = '{1}' " +
                    "WHERE OWNER_ID = '{2}' AND STR_ID = '{3}' AND FLDR_ID = '{4}'", 
                    EscapeSqlLiteral(newFolderId), DateTimeUtils.TrimMillSeconds(DateTime.UtcNow), ownerId,
                    EscapeSqlLiteral(change.StoreId), EscapeSqlLiteral(oldFolderId));
                m_outlookCalendarHeaderPairDao.ExecuteSql(sql);
            }
            // Store ids that are equal are left out of the map. When several changes share an old
            // store id, the NewStoreId of the last one overwrites the earlier ones.
            var map = new Dictionary<string, string>();
            foreach (var change in changeList) {
                string oldStoreId = change.StoreId;
                string newStoreId = change.NewStoreId;
                if (oldStoreId != newStoreId) {
                    map[oldStoreId] = newStoreId;
                }
            }
            // Runs after the SQL updates because their WHERE clause matches rows on the old store
            // id. Remapping the stores first would leave those rows unmatched.
            UpdateStoreIds(ownerId, map);
        }

        /// <summary>
        /// Returns null for null input. Otherwise it doubles each single quote so the value stays
        /// inside a quoted SQL literal.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
