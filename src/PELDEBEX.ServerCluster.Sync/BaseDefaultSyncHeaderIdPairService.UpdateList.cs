/*
 * Turns one pair of sync headers into the rows to insert, update and delete in the stored id
 * pairs. GetUpdateList builds a fresh pair from the headers, finds the stored rows holding its
 * JalneLix id and its external id in m_syncHeaderIdPairDictionary, and passes them to
 * ItemMixHelper.GetChangeList. That call also gets this class's delegates for reading, clearing,
 * creating and refreshing pairs. RefreshHeaderIdPair is the refresh step: it copies the fresh
 * values onto the chosen stored row.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync
{
    public partial class BaseDefaultSyncHeaderIdPairService<TJalneLixId, TExternalId, THeaderIdPair>
    {
        /// <summary>
        /// The stored pairs to insert, update and delete so that the store holds the given header
        /// pair. A missing header counts as removed on its side.
        /// </summary>
        protected (IList<THeaderIdPair> insertList, IList<THeaderIdPair> updateList, IList<Guid> deleteList) GetUpdateList(
            BaseSyncHeaderPair<TJalneLixId, TExternalId> headerPair)
        {
            var newHeaderIdPair = CreateFromEntityHeaderPair(headerPair);

            // A null header on either side passes true as that side's removed flag, so the helper
            // clears that id on the target row.
            return ItemMixHelper<THeaderIdPair, TJalneLixId, TExternalId>.GetChangeList(
                new ItemMixHelper<THeaderIdPair, TJalneLixId, TExternalId>.ItemMixHelperConfig
                {
                    GetId1Func = GetJalneLixId,
                    GetId2Func = GetExternalId,
                    ClearId1Func = ClearJalneLixInfo,
                    ClearId2Func = ClearExternalInfo,
                    CreateNewObjFunc = CreateNewHeaderIdPair,
                    RefreshObjFunc = RefreshHeaderIdPair
                },
                m_syncHeaderIdPairDictionary.GetDataById1(newHeaderIdPair.JalneLixId) as THeaderIdPair,
                m_syncHeaderIdPairDictionary.GetDataById2(newHeaderIdPair.ExternalId) as THeaderIdPair,
                newHeaderIdPair,
                headerPair.JalneLixSyncHeader?.IsRemoved ?? true,
                headerPair.ExternalSyncHeader?.IsRemoved ?? true);
        }

        protected virtual THeaderIdPair CreateFromEntityHeaderPair(BaseSyncHeaderPair<TJalneLixId, TExternalId> syncHeaderPair)
        {
            var headerIdPair = CreateNewHeaderIdPair();
            // When a header is null, that id keeps whatever CreateNewHeaderIdPair gave it, so a
            // one-sided pair carries a single id.
            if (syncHeaderPair.JalneLixSyncHeader != null)
                headerIdPair.JalneLixId = syncHeaderPair.JalneLixSyncHeader.Id;
            if (syncHeaderPair.ExternalSyncHeader != null)
                headerIdPair.ExternalId = syncHeaderPair.ExternalSyncHeader.Id;
            headerIdPair.JalneLixLastSync = syncHeaderPair.JalneLixLastSyncDate;
            headerIdPair.ExternalLastSync = syncHeaderPair.ExternalLastSyncdate;
            headerIdPair.HeaderPairState = syncHeaderPair.HeaderPairState;
            return headerIdPair;
        }

        /// <summary>
        /// Copies the pair's ids, sync times and state onto the stored row; true when any changed.
        /// </summary>
        protected virtual bool RefreshHeaderIdPair(THeaderIdPair source, THeaderIdPair target)
        {
            // The check runs before the copy, since afterwards every field would match. The static
            // Equals compares the generic ids without needing an == operator on them.
            var isChanged = !Equals(target.JalneLixId, source.JalneLixId) || target.JalneLixLastSync != source.JalneLixLastSync
                || !Equals(target.ExternalId, source.ExternalId) || target.ExternalLastSync != source.ExternalLastSync
                || target.HeaderPairState != source.HeaderPairState;
            target.JalneLixId = source.JalneLixId;
            target.JalneLixLastSync = source.JalneLixLastSync;
            target.ExternalId = source.ExternalId;
            target.ExternalLastSync = source.ExternalLastSync;
            target.HeaderPairState = source.HeaderPairState;
            // A false result keeps an existing row out of the update list.
            return isChanged;
        }
    }
}
