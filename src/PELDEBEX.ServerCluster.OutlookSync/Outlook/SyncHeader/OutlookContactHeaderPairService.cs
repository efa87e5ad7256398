using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    /// <summary>
    ///     The service for Outlook contact header pairs.
    /// </summary>
    public class OutlookContactHeaderPairService : ObjectService<OutlookContactHeaderPair>, IOutlookContactHeaderPairService
    {
        /// <summary>
        /// The data access object for Outlook contact header pairs.
        /// </summary>
        private readonly IOutlookContactHeaderPairDao m_outlookContactHeaderPairDao;

        /// <summary>
        ///     Initializes a new instance of the <see cref="OutlookContactHeaderPairService" /> class.
        /// </summary>
        /// <param name="outlookContactHeaderPairDao"> The IOutlookContactHeaderPairDao. </param>
        public OutlookContactHeaderPairService(IOutlookContactHeaderPairDao outlookContactHeaderPairDao) :
            base(outlookContactHeaderPairDao)
        {
            m_outlookContactHeaderPairDao = outlookContactHeaderPairDao;
        }

        #region IOutlookContactHeaderPairService Members

        /// <summary>
        /// Loads all contact header pairs for the given owner.
        /// </summary>
        /// <param name="ownerId"> The identifier of the owner. </param>
        /// <returns> A list of all contact header pairs for the owner. </returns>
        [TransactionAttribute(ReadOnly = true)]
        public IList<OutlookContactHeaderPair> LoadAll(Guid ownerId)
        {
            return m_objectDao.GetQuery()
                .Where(m => m.OwnerId == ownerId)
                .ToList();
        }

        /// <summary>
        /// Counts all contact header pairs of the given owner.
        /// </summary>
        /// <param name="ownerId"> The identifier of the owner. </param>
        /// <returns> The count of contact header pairs for the owner. </returns>
        [TransactionAttribute(ReadOnly = true)]
        public int Count(Guid ownerId)
        {
            return m_objectDao.GetQuery()
                .Where(m => m.OwnerId == ownerId)
                .Count();
        }

        /// <summary>
        /// Loads all distinct folder ids.
        /// </summary>
        /// <param name="ownerId"> The identifier of the owner. </param>
        /// <returns> A list of tuples of store ids and folder ids. </returns>
        [TransactionAttribute(ReadOnly = true)]
        public IList<(string StoreId, string FolderId)> LoadAllDistinctFolderIds(Guid ownerId)
        {
            // Rows without a store or folder are skipped so that every returned tuple has both
            // parts. Distinct runs in the query, so each store and folder pair appears once.
            var result = m_objectDao.GetQuery()
                .Where(m =>
                    m.OwnerId == ownerId &&
                    m.StoreId != null &&
                    m.FolderId != null)
                .Select(m => new
                {
                    m.StoreId,
                    m.FolderId
                })
                .Distinct()
                .ToList();
            IList<(string StoreId, string FolderId)> returnValue = new List<(string StoreId, string FolderId)>();

            foreach (var temp in result)
            {
                returnValue.Add((temp.StoreId, temp.FolderId));
            }

            return returnValue;
        }

        /// <summary>
        /// Updates the store ids in case a dia file split occurred (old store id -> new store id).
        /// </summary>
        /// <param name="ownerId"> The identifier of the owner. </param>
        /// <param name="newStoreIdsByOldStoreId"> Dictionary containing the new store ids per old store id. </param>
        [TransactionAttribute(IsolationLevel.RepeatableRead)]
        public void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId)
        {
            foreach (var oldStoreIdAndNewStoreId in newStoreIdsByOldStoreId)
            {
                var newStoreId = oldStoreIdAndNewStoreId.Value;
                var oldStoreId = oldStoreIdAndNewStoreId.Key;
                if (newStoreId == oldStoreId)
                {
                    continue;
                }

                // Moves every row of this owner from the old store to the new one. Entries whose
                // key and value are equal are skipped above.
                var toUpdate = m_objectDao.GetQuery()
                    .Where(m => m.OwnerId == ownerId && m.StoreId == oldStoreId)
                    .ToList();
                foreach (var update in toUpdate)
                {
                    // A row that would duplicate an existing external id in the new store is
                    // deleted rather than updated. The duplicate check filters by owner, external id
                    // and store, and runs before the row is changed, so no pending change of it is
                    // flushed into the query.
                    // check if there is an other entry with the same new store id (this can be the case when one new entry is split to several ones)
                    var count = m_objectDao.GetQuery()
                        .Where(m => m.OwnerId == ownerId &&
                        m.ExternalId == update.ExternalId &&
                        m.StoreId == newStoreId)
                        .ToList()
                        .Count;

                    // if there is an other entry with the same new store id, delete it, otherwise save
                    if (count != 0)
                    {
                        this.Delete(update.Id);
                    }
                    else
                    {
                        update.StoreId = newStoreId;
                        this.Update(update);
                    }
                }
            }
        }

        /// <summary>
        /// Merges a new jalnelix contact into the local entry.
        /// </summary>
        /// <param name="ownerId"> The identifier of the owner. </param>
        /// <param name="mergeJalneLixIds"> The ids of the list of jalnelix contacts that are merged. </param>
        /// <param name="mergeToJalneLixId">The jalnelix contact id that will be kept.</param>
        [TransactionAttribute(IsolationLevel.RepeatableRead)]
        public void MergeContact(Guid ownerId, IList<Guid> mergeJalneLixIds, Guid mergeToJalneLixId)
        {
            // An empty target id means there is nothing to merge into.
            if (mergeToJalneLixId == Guid.Empty)
            {
                return;
            }

            // if the kept contact already has a header pair, there is nothing to merge
            var mergeCandidates = m_objectDao.GetQuery().Where(m => m.OwnerId == ownerId && m.JalneLixId == mergeToJalneLixId).ToList().Where(m => m.HeaderPairState != HeaderPairState.None);

            if (mergeCandidates.Any())
            {
                return;
            }

            var mergeList = new List<OutlookContactHeaderPair>();
            // The ids are queried in batches of 2000 to keep each Contains list, which becomes an
            // IN clause, bounded. Empty ids and the target id itself are dropped from every batch.
            foreach (var mergeJalneLixIdsForThisRun in mergeJalneLixIds.Split(2000))
            {
                var mergeJalneLixIdsForThisRunAsList = mergeJalneLixIdsForThisRun.Where(m => m != Guid.Empty && m != mergeToJalneLixId).ToList();

                foreach (var items in m_objectDao.GetQuery().Where(
                    m => m.OwnerId == ownerId &&
                         mergeJalneLixIdsForThisRunAsList.Contains(m.JalneLixId)).ToList())
                {
                    mergeList.Add(items);
                }

            }

            // Only live pairs are kept, newest first. Only the most recent one is copied onto the
            // target; the others are left as they are.
            mergeList = mergeList.Where(m => m.HeaderPairState != HeaderPairState.None).OrderByDescending(m => m.Timestamp).ToList();

            if (mergeList.Count > 0)
            {
                var outlookContactHeaderPair = new OutlookContactHeaderPair();
                // The copy goes into a new object, so the source row keeps its own id and is not
                // rewritten here.
                RefreshOutlookContactHeaderPair(mergeList[0], outlookContactHeaderPair);

                outlookContactHeaderPair.JalneLixId = mergeToJalneLixId;
                // Goes through SaveOrUpdate with no removal flags, so the copy's external id can
                // claim or relink the existing external-side row through ItemMixHelper.
                this.SaveOrUpdate(outlookContactHeaderPair, false, false);
            }
        }

        /// <summary>
        /// Applies folder moves first and then store id changes. The folder query uses the old
        /// store id, so the store ids must still be unchanged while it runs.
        /// </summary>
        [TransactionAttribute(IsolationLevel.RepeatableRead)]
        public void UpdateFolderIds(Guid ownerId, IList<(string StoreId, string FolderId, string ExternalId, string ExternalFolderId)> changeList)
        {
            foreach (var change in changeList)
            {
                var storeId = change.StoreId;
                var folderId = change.FolderId;
                var outlookEntryId = change.ExternalFolderId;

                // A change whose new folder equals the old one has no folder move; its store id
                // part is still handled below.
                if (outlookEntryId == folderId)
                {
                    continue;
                }

                var toUpdate = m_objectDao.GetQuery()
                    .Where(m => m.OwnerId == ownerId && m.StoreId == storeId && m.FolderId == folderId)
                    .ToList();
                // One timestamp, trimmed to whole seconds, is shared by every row moved in this
                // change.
                var timestamp = DateTimeUtils.TrimMillSeconds(DateTime.UtcNow);
                foreach (var update in toUpdate)
                {
                    update.FolderId = outlookEntryId;
                    update.Timestamp = timestamp;
                    this.Update(update);
                }
            }

            var dictionary = new Dictionary<string, string>();

            foreach (var change in changeList)
            {
                var storeId = change.StoreId;
                var newStoreId = change.ExternalId;

                if (storeId != newStoreId)
                {
                    // If the same old store appears more than once, the last mapping wins.
                    dictionary[storeId] = newStoreId;
                }
            }
            UpdateStoreIds(ownerId, dictionary);
        }

        /// <summary>
        /// Saves or updates an jalnelix contact header pair.
        /// </summary>
        /// <param name="outlookContactHeaderPair">
        /// The jalnelix contact header pair.
        /// </param>
        /// <param name="isJalneLixRemove">Specifies if the contact was removed on the JalneLix side.</param>
        /// <param name="isExternalRemove">Specifies if the contact was removed on the Local side.</param>
        /// <returns>
        /// The list of jalnelix contact header pairs that were created or changed and the list of ids to be removed..
        /// </returns>
        [TransactionAttribute(IsolationLevel.RepeatableRead)]
        public (IList<OutlookContactHeaderPair>, IList<Guid>) SaveOrUpdate(OutlookContactHeaderPair outlookContactHeaderPair, bool isJalneLixRemove, bool isExternalRemove)
        {
            // Rows already holding this pair's JalneLix id for the same owner; an empty JalneLixId
            // means the pair has no JalneLix side yet, so no lookup is done and the list stays
            // empty.
            IList<OutlookContactHeaderPair> oldJalneLixIdList = outlookContactHeaderPair.JalneLixId != Guid.Empty ? m_objectDao.GetQuery().Where(m => m.OwnerId == outlookContactHeaderPair.OwnerId && m.JalneLixId == outlookContactHeaderPair.JalneLixId).ToList() : new List<OutlookContactHeaderPair>();

            // Rows already holding this pair's external id for the same owner; a null ExternalId
            // means no local side, so the list stays empty. Matching by store happens on the next
            // lines through GetId2.
            IList<OutlookContactHeaderPair> oldExternalIdList = outlookContactHeaderPair.ExternalId != null ? m_objectDao.GetQuery().Where(m => m.OwnerId == outlookContactHeaderPair.OwnerId && m.ExternalId == outlookContactHeaderPair.ExternalId).ToList() : new List<OutlookContactHeaderPair>();

            var oldJalneLixObject = oldJalneLixIdList.FirstOrDefault(m => m.JalneLixId == outlookContactHeaderPair.JalneLixId);
            // Matches on store id and external id together, so the same external id in another
            // store is a different record. A null ExternalId gives a null key and never matches.
            var oldExternalObject = oldExternalIdList.FirstOrDefault(m => GetId2(m) == GetId2(outlookContactHeaderPair));
            if (oldJalneLixObject != null)
            {
                // The loaded rows are evicted so that the objects handed back by ItemMixHelper can
                // be saved or updated without clashing with instances already held by the session
                // for the same ids.
                base.Evict(oldJalneLixObject);
            }

            if (oldExternalObject != null)
            {
                base.Evict(oldExternalObject);
            }

            // ItemMixHelper compares the stored JalneLix-side row, the stored external-side row and
            // the incoming pair, and returns the rows to insert, the rows to update and the ids to
            // delete. The clear functions below detach one side of a row when that side is removed
            // or relinked.
            var (newItems, updateItems, toRemove) = ItemMixHelper<OutlookContactHeaderPair, Guid, OutlookEntryId>.GetChangeList(new ItemMixHelper<OutlookContactHeaderPair, Guid, OutlookEntryId>.ItemMixHelperConfig()
            {
                GetId1Func = k => k?.JalneLixId ?? Guid.Empty,
                GetId2Func = GetId2,
                ClearId1Func = k =>
                {
                    // Dropping the JalneLix side also resets the state to None, so the row no
                    // longer counts as a live pair (MergeContact ignores None rows).
                    k.JalneLixId = Guid.Empty;
                    k.JalneLixLastSync = null;
                    k.HeaderPairState = HeaderPairState.None;
                },
                ClearId2Func = k =>
                {
                    // Store and folder are cleared together with the external id, because GetId2
                    // builds its key from StoreId and ExternalId.
                    k.ExternalId = null;
                    k.FolderId = null;
                    k.StoreId = null;
                    k.ExternalLastSync = null;
                    k.HeaderPairState = HeaderPairState.None;
                },
                CreateNewObjFunc = () => new OutlookContactHeaderPair(),
                RefreshObjFunc = RefreshOutlookContactHeaderPair
            }, oldJalneLixObject, oldExternalObject, outlookContactHeaderPair, isJalneLixRemove, isExternalRemove);

            IList<OutlookContactHeaderPair> result = new List<OutlookContactHeaderPair>();

            // Inserts run before updates and deletes run last, all inside one RepeatableRead
            // transaction.
            foreach (OutlookContactHeaderPair pairItem in newItems)
            {
                result.Add(this.Save(pairItem));
            }

            foreach (OutlookContactHeaderPair pairItem in updateItems)
            {
                result.Add(this.Update(pairItem));
            }

            foreach (Guid id in toRemove)
            {
                Delete(id);
            }

            // The removed ids are returned next to the saved rows so the caller can act on them as
            // well.
            return (result, toRemove);

        }

        /// <summary>
        /// Key for the external side of a pair. Two keys are equal only when both store id and
        /// entry id are equal; nulls compare as equal.
        /// </summary>
        [Serializable]
        [DataContract]
        public class OutlookEntryId : IEquatable<OutlookEntryId>
        {
            private readonly string m_storeId;

            private readonly string m_entryId;

            public OutlookEntryId(string storeId, string entryId)
            {
                m_storeId = storeId;
                m_entryId = entryId;
            }

            [DataMember]
            public string StoreId
            {
                get
                {
                    return m_storeId;
                }
            }

            [DataMember]
            public string EntryId
            {
                get
                {
                    return m_entryId;
                }
            }

            public override string ToString()
            {
                return StoreId + " - " + EntryId;
            }

            public bool Equals(OutlookEntryId other)
            {
                if (ReferenceEquals(other, this))
                {
                    return true;
                }

                if (other == null)
                {
                    return false;
                }

                return StoreId == other.StoreId && EntryId == other.EntryId;
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(obj, this))
                {
                    return true;
                }

                if (null == obj)
                {
                    return false;
                }

                if (obj.GetType() != this.GetType())
                {
                    return false;
                }

                var other = (OutlookEntryId)obj;

                return this.Equals(other);
            }

            public static bool operator ==(OutlookEntryId obj1, OutlookEntryId obj2)
            {
                if (ReferenceEquals(obj1, obj2))
                {
                    return true;
                }

                if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                {
                    return false;
                }

                return obj1.Equals(obj2);
            }

            public static bool operator !=(OutlookEntryId obj1, OutlookEntryId obj2)
            {
                return !(obj1 == obj2);
            }

            /// <summary>
            /// These overloads let a key be compared with a plain object. Equals(object) demands
            /// the exact runtime type, so a different type is never equal.
            /// </summary>
            public static bool operator ==(OutlookEntryId obj1, object obj2)
            {
                if (ReferenceEquals(obj1, obj2)) return true;

                if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;

                return obj1.Equals(obj2);
            }

            public static bool operator !=(OutlookEntryId obj1, object obj2)
            {
                return !(obj1 == obj2);
            }

            public static bool operator ==(object obj1, OutlookEntryId obj2)
            {
                if (ReferenceEquals(obj1, obj2)) return true;

                if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;

                return obj2.Equals(obj1);
            }

            public static bool operator !=(object obj1, OutlookEntryId obj2)
            {
                return !(obj1 == obj2);
            }

            public override int GetHashCode()
            {
                // Mixes both parts with the multiplier 397, so keys with their parts swapped hash
                // differently; equal keys hash alike as Equals requires.
                return EquatableUtils.GetObjectHashCode(StoreId) * 397 ^ EquatableUtils.GetObjectHashCode(EntryId);
            }
        }

        #endregion

        #region private methods

        private OutlookEntryId GetId2(OutlookContactHeaderPair outlookContactHeaderPair)
        {
            // A pair without an external id has no key, even if it has a store id.
            if (outlookContactHeaderPair == null || outlookContactHeaderPair.ExternalId == null)
            {
                return null;
            }

            return new OutlookEntryId(outlookContactHeaderPair.StoreId, outlookContactHeaderPair.ExternalId);
        }


        /// <summary>
        /// Copies every tracked field from the first argument into the second and returns true only
        /// if a field actually changed. Each field is compared before it is written, so unchanged
        /// rows report false.
        /// </summary>
        private bool RefreshOutlookContactHeaderPair(OutlookContactHeaderPair newOutlookContactHeaderPair, OutlookContactHeaderPair outlookContactHeaderPair)
        {
            var result = false;

            if (outlookContactHeaderPair.JalneLixId != newOutlookContactHeaderPair.JalneLixId)
            {
                outlookContactHeaderPair.JalneLixId = newOutlookContactHeaderPair.JalneLixId;
                result = true;
            }

            if (outlookContactHeaderPair.JalneLixLastSync != newOutlookContactHeaderPair.JalneLixLastSync)
            {
                outlookContactHeaderPair.JalneLixLastSync = newOutlookContactHeaderPair.JalneLixLastSync;
                result = true;
            }

            if (outlookContactHeaderPair.ExternalId != newOutlookContactHeaderPair.ExternalId)
            {
                outlookContactHeaderPair.ExternalId = newOutlookContactHeaderPair.ExternalId;
                result = true;
            }

            if (outlookContactHeaderPair.StoreId != newOutlookContactHeaderPair.StoreId)
            {
                outlookContactHeaderPair.StoreId = newOutlookContactHeaderPair.StoreId;
                result = true;
            }

            if (outlookContactHeaderPair.FolderId != newOutlookContactHeaderPair.FolderId)
            {
                outlookContactHeaderPair.FolderId = newOutlookContactHeaderPair.FolderId;
                result = true;
            }

            if (outlookContactHeaderPair.ExternalLastSync != newOutlookContactHeaderPair.ExternalLastSync)
            {
                outlookContactHeaderPair.ExternalLastSync = newOutlookContactHeaderPair.ExternalLastSync;
                result = true;
            }

            if (outlookContactHeaderPair.HeaderPairState != newOutlookContactHeaderPair.HeaderPairState)
            {
                outlookContactHeaderPair.HeaderPairState = newOutlookContactHeaderPair.HeaderPairState;
                result = true;
            }

            if (outlookContactHeaderPair.OwnerId != newOutlookContactHeaderPair.OwnerId)
            {
                outlookContactHeaderPair.OwnerId = newOutlookContactHeaderPair.OwnerId;
                result = true;
            }

            return result;
        }
        #endregion
    }
}
