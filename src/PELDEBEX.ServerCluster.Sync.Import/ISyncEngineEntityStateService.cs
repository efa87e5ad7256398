/*
 * Account-scoped store of sync entity states, each of which yields both a JalneLix id and an
 * external id. Init takes the account and sync info; states can then be loaded by id lists, or
 * through the variants named unpaired, all and unstable, and fetched by either side's id.
 * Accessors read each side's id, removal flag, modification time and last-sync time, plus the
 * operation type. Saving is split between SaveOrUpdate, SaveOrUpdateWithoutFlush and a separate
 * Flush.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    /// <summary>
    /// Only TSyncInfo is contravariant; the other three type parameters appear both as inputs and
    /// as results, for example TJalneLixId in LoadAll and GetJalneLixId, so they must stay
    /// invariant.
    /// </summary>
    public interface ISyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, in TSyncInfo>
    {
        Task Init(AccountBase account, TSyncInfo syncInfo);

        Task LoadAll(IList<TJalneLixId> jalneLixIds, IList<TExternalId> externalIds);

        Task LoadAllUnPaired();

        Task LoadAll();

        Task LoadAllUnstable();

        Task<IList<TSyncEntityState>> GetRelatedSyncEntityStates();

        Task<TSyncEntityState> GetByJalneLixId(TJalneLixId jalneLixId);

        Task<TSyncEntityState> GetByExternalId(TExternalId externalId);

        bool IsSyncEntityStateChanged(TSyncEntityState syncEntityState);

        TSyncEntityState CreateNewSyncEntityState();

        TSyncEntityState CloneSyncEntityState(TSyncEntityState syncEntityState);

        /// <summary>
        /// Besides the state, callers pass flags saying whether its JalneLix id and its external id
        /// changed.
        /// </summary>
        Task SaveOrUpdate(TSyncEntityState syncEntityState, bool isJalneLixIdChanged, bool isExternalIdChanged);

        Task SaveOrUpdateWithoutFlush(TSyncEntityState syncEntityState);

        /// <summary>
        /// Deletion takes a Guid rather than either side's id type.
        /// </summary>
        Task DeleteByRealId(Guid realId);

        Task Flush();

        TJalneLixId GetJalneLixId(TSyncEntityState syncEntityState);

        TExternalId GetExternalId(TSyncEntityState syncEntityState);

        bool GetJalneLixIsRemoved(TSyncEntityState syncEntityState);

        bool GetExternalIsRemoved(TSyncEntityState syncEntityState);

        DateTime GetJalneLixDateTime(TSyncEntityState syncEntityState);

        DateTime GetExternalDateTime(TSyncEntityState syncEntityState);

        DateTime GetJalneLixLastSyncDateTime(TSyncEntityState syncEntityState);

        DateTime GetExternalLastSyncDateTime(TSyncEntityState syncEntityState);

        SyncOperationType GetSyncOperationType(TSyncEntityState syncEntityState);
    }
}
