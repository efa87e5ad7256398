using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.Import {

    /// <summary>
    /// This is the main service for sync engine.
    /// </summary>
    public abstract class SyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo>
        : ISyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo>
        where TSyncEntityState : class, IBaseSyncEntityState {

        private readonly ISyncEntityStateService<TSyncEntityState> _syncEntityStateService;
        private ISet<Guid>                                         _deletedRealIds;
        private IDictionary<Guid, TSyncEntityState>                _needSaveOrUpdateStates;
        private bool                                               _loaded = false;

        protected SyncEngineEntityStateService(ISyncEntityStateService<TSyncEntityState> syncEntityStateService) {
            _syncEntityStateService = syncEntityStateService;
        }

        #region Entity State functions.

        // this property is store the communication chanel account.
        protected AccountBase Account { get; private set; }

        // this property is the sync information of sync engine.
        protected TSyncInfo SyncInfo { get; private set; }

        // this dictionary is cached entity state in memory, can be used quicly.
        protected IDictionary<Guid, DoubleSideKeyItem<TSyncEntityState, TJalneLixId, TExternalId>>        SyncEntityStateByIdDictionary { get; private set; }
        private   DoubleSideKeyDictionary<TSyncEntityState, TJalneLixId, TExternalId> syncEntityStateDictionay { get; set; }

        /// <summary>
        ///     initialize the sync entity state service.
        /// </summary>
        public virtual async Task Init(AccountBase account, TSyncInfo syncInfo) {
            await Task.CompletedTask;
            Account                       = account;
            SyncInfo                      = syncInfo;
            SyncEntityStateByIdDictionary = new Dictionary<Guid, DoubleSideKeyItem<TSyncEntityState, TJalneLixId, TExternalId>>();
            // Both key indexes and the real-id map are rebuilt here, so Init also discards any
            // earlier cache and pending changes.
            syncEntityStateDictionay      = new DoubleSideKeyDictionary<TSyncEntityState, TJalneLixId, TExternalId>(true);
            _needSaveOrUpdateStates       = new Dictionary<Guid, TSyncEntityState>();
            _deletedRealIds               = new HashSet<Guid>();
        }

        /// <summary>
        ///     The all sync entity states.
        /// </summary>
        public virtual async Task<IList<TSyncEntityState>> GetRelatedSyncEntityStates() {
            await Task.CompletedTask;
            return syncEntityStateDictionay.GetAll().ToList();
        }

        public async Task<TSyncEntityState> GetByJalneLixId(TJalneLixId jalneLixId) {
            await Task.CompletedTask;
            return syncEntityStateDictionay.GetDataById1(jalneLixId);
        }

        public async Task<TSyncEntityState> GetByExternalId(TExternalId externalId) {
            await Task.CompletedTask;
            return syncEntityStateDictionay.GetDataById2(externalId);
        }

        /// <summary>
        ///     push new submitted sync entity state to the store.
        /// </summary>
        public virtual async Task SaveOrUpdate(TSyncEntityState syncEntityState , bool isJalneLixIdChanged, bool isExternalIdChanged) {
            // you can save new sync entity state only when state changed.
            if (isJalneLixIdChanged || isExternalIdChanged) {
                // search the same id in memory.
                TJalneLixId jalneLixId  = GetJalneLixId(syncEntityState);
                TExternalId externalId = GetExternalId(syncEntityState);
                IList<TJalneLixId> loadJalneLixIds = new List<TJalneLixId>();
                // if jalnelix id is new, and the entity service is load none state from server,
                // then the jalnelix id cant be in memory, must get it from server.
                if (!jalneLixId.IsDefault()) {
                    var existed = await GetByJalneLixId(jalneLixId);
                    if (existed == null) {
                        loadJalneLixIds.Add(jalneLixId);
                    }
                }
                IList<TExternalId> loadExternalIds = new List<TExternalId>();
                // same for externalId.
                if (!externalId.IsDefault()) {
                    var existed = await GetByExternalId(externalId);
                    if (existed == null) {
                        loadExternalIds.Add(externalId);
                    }
                }
                // load them.
                if (loadJalneLixIds.Count + loadExternalIds.Count > 0) {
                     await LoadAll(loadJalneLixIds, loadExternalIds);
                }
            }
            // now start save.
            await SaveOrUpdateWithoutFlush(syncEntityState);
            await Flush();
        }

        /// <summary>
        ///     push new submitted sync entity state to the store, no flush.
        /// </summary>
        public async Task SaveOrUpdateWithoutFlush(TSyncEntityState syncEntityState) {
            await Task.CompletedTask;
            // null pointer validation
            if (syncEntityState == null) {
                return;
            }
            // delete or update, both is empty will be ignored.
            TJalneLixId jalneLixId  = GetJalneLixId(syncEntityState);
            TExternalId  externalId = GetExternalId(syncEntityState);
            // A state with neither id can't be indexed, so it is dropped silently and nothing is
            // queued for it.
            if(jalneLixId.IsDefault() && externalId.IsDefault()) {
                return;
            }
            // The cache and the pending queues are shared with Flush and DeleteByRealId, so all
            // changes to them happen under this same lock.
            lock (this) {
                // use this to refresh changed id.
                IList<TSyncEntityState> relatedStates, updateStates;
                IList<Guid> deleteRealIds;
                (updateStates, relatedStates, deleteRealIds) = GetChangeList(syncEntityState, jalneLixId, externalId);

                // delete related states.
                var finalDeleteStates = relatedStates.Concat(updateStates).ToList();
                DeleteStatesFromDictionary(finalDeleteStates, deleteRealIds);
                // construct new chain
                foreach (var state in finalDeleteStates) {
                    // Keyed by real id, so saving the same record twice before a flush keeps only
                    // the latest version and writes it once.
                    _needSaveOrUpdateStates[GetRealId(state)] = state;
                }
                // add object real id to delete list.
                foreach (var realId in deleteRealIds) {
                    _deletedRealIds.Add(realId);
                }
            }
        }

        /// <summary>
        ///     delete sync entity state by real id.
        /// </summary>
        public async Task DeleteByRealId(Guid realId) {
            // add lock, prevent when submit deleted action not complete, the entity chanced by result returen.
            lock (this) {
                // Only queued here; the cache is not touched, so the pair can still be found by
                // its ids until it is removed elsewhere.
                _deletedRealIds.Add(realId);
            }
            await Flush();
        }

        /// <summary>
        ///     flush and create relationship to entities, if return null tell the engine, chain is break.
        /// </summary>
        public async Task Flush() {
            List<TSyncEntityState> needUpdateStates;
            List<Guid> deletedRealIds;
            // Both collections are created in Init, so Flush does nothing until Init has run.
            if (_needSaveOrUpdateStates != null && _deletedRealIds != null) {
                lock (this) {
                    // The pending sets are copied and cleared under the lock, and the store call
                    // runs outside it; anything queued while the await is running waits for the
                    // next flush instead of being lost or sent twice.
                    needUpdateStates = _needSaveOrUpdateStates.Values.ToList();
                    _needSaveOrUpdateStates.Clear();
                    deletedRealIds = _deletedRealIds.ToList();
                    _deletedRealIds.Clear();
                }
                // commit delete and update, flush to database.
                var savedStates = await Update(needUpdateStates, deletedRealIds);

                // A null result means nothing is copied back; the cached items keep their old Id
                // values.
                if (savedStates != null) {
                    lock (this) {
                        foreach (var state in savedStates) {
                            // Saved records whose real id is no longer cached, for example because
                            // a later change removed them, are skipped rather than re-added.
                            if (!SyncEntityStateByIdDictionary.TryGetValue(state.RealId, out var item)) {
                                continue;
                            }

                            // Only the storage Id is copied back into the cached object; the id
                            // keys and all other fields stay as they were in memory.
                            item.Item.Id = state.Id;
                        }
                    }
                }
            }
        }

        #endregion
        #region Object find/sync helper functions.

        /// <summary>
        ///     find the sync operation type of a sync entity state.
        /// </summary>
        public SyncOperationType GetSyncOperationType(TSyncEntityState syncEntityState) {
            // get state information
            TJalneLixId jalneLixId   = GetJalneLixId(syncEntityState);
            TExternalId  externalId = GetExternalId(syncEntityState);
            bool isJalneLixRemoved  = GetJalneLixIsRemoved(syncEntityState);
            bool isExternalRemoved = GetExternalIsRemoved(syncEntityState);
            // default is nothing to do.
            SyncOperationType syncOperationType = SyncOperationType.SetAsSyncSuccess;
            // lost both.
            if (jalneLixId.IsDefault() && externalId.IsDefault()) {
                // remove, may caused by a list may contaioner dupicate info id and external id.
                syncOperationType = SyncOperationType.Remove;
            }
            // need new external.
            else if (!jalneLixId.IsDefault() && externalId.IsDefault()) {
                // Only the JalneLix side exists: create it externally unless it was already removed
                // there too.
                syncOperationType = isJalneLixRemoved ? SyncOperationType.Remove : SyncOperationType.AddExternal;
            }
            // need new jalnelix. 
            else if (jalneLixId.IsDefault() && !externalId.IsDefault()) {
                // Only the external side exists: create it in JalneLix unless it was already
                // removed.
                syncOperationType = isExternalRemoved ? SyncOperationType.Remove : SyncOperationType.AddJalneLix;
            }
            // both exists.
            else {
                DateTime externalDateTime = GetExternalDateTime(syncEntityState);
                DateTime externalLastSyncDateTime = GetExternalLastSyncDateTime(syncEntityState);
                // A side counts as changed only when its modification time is strictly later than
                // its last sync time; equal times mean unchanged.
                bool externalChanged = externalDateTime > externalLastSyncDateTime;
                DateTime jalneLixDateTime = GetJalneLixDateTime(syncEntityState);
                DateTime jalneLixLastSyncDateTime = GetJalneLixLastSyncDateTime(syncEntityState);
                bool jalneLixChanged = jalneLixDateTime > jalneLixLastSyncDateTime;
                // both is deleted.
                if (isJalneLixRemoved && isExternalRemoved) {
                    syncOperationType = SyncOperationType.Remove;
                }
                // jalnelix is deleted.
                else if (isJalneLixRemoved){
                    // A removed JalneLix side loses to an external edit made after the last sync:
                    // the item is recreated in JalneLix rather than deleted externally.
                    syncOperationType =  externalChanged ? SyncOperationType.AddJalneLix : SyncOperationType.RemoveExternal;
                }
                // external is deleted.
                else if (isExternalRemoved) {
                    // Mirror of the rule above: an JalneLix edit after the last sync wins over the
                    // external removal.
                    syncOperationType = jalneLixChanged ? SyncOperationType.AddExternal : SyncOperationType.RemoveJalneLix;
                } 
                // both are changed.
                else if (jalneLixChanged && externalChanged) {
                    // When both sides changed, the later modification time wins; on equal times
                    // the external side wins and JalneLix is updated.
                    syncOperationType = jalneLixDateTime > externalDateTime ? SyncOperationType.UpdateExternal : SyncOperationType.UpdateJalneLix;
                }
                else if (jalneLixChanged) {
                    syncOperationType = SyncOperationType.UpdateExternal;
                }
                else if (externalChanged) {
                    syncOperationType = SyncOperationType.UpdateJalneLix;
                }
                else {
                    // both is not changed.
                    if (!GetIsStable(syncEntityState) || GetLastCircleEntityState(syncEntityState) != SyncEntityState.SyncSuccess) {
                        syncOperationType = SyncOperationType.Retry;
                    }
                }
            }
            return syncOperationType;
        }
        
        #endregion

        #region Functions may need implement.
        /// <summary>
        ///     get all sync entity state.
        /// </summary>
        private Task<IList<TSyncEntityState>> CommonLoadAll() {
            // we prefer not filter by any where clause because we want the sync entity state in memory could more correct, 
            // but in some case we may only load out the stable and this will make syncengine no error but unable to collect all the data to try fix error, 
            return _syncEntityStateService.LoadAll(Account);
        }

        /// <summary>
        ///     get sync entity states matching the where clause.
        /// </summary>
        private Task<IList<TSyncEntityState>> CommonLoadAll(Expression<Func<TSyncEntityState, bool>> whereClause) {
            return _syncEntityStateService.LoadAll(Account, whereClause);
        }

        /// <summary>
        ///     this dictionary is cached entity state in memory, can be used quicly.
        /// </summary>
        protected async Task CommonLoad(Expression<Func<TSyncEntityState, bool>> whereClause = null) {
            // we prefer not filter by any where clause because we want the sync entity state in memory could more correct, 
            if (_loaded == false) {
                // A missing filter always means a full load, whatever IsLoadAll returns.
                bool loadAll = IsLoadAll() || whereClause == null;
                var states = loadAll ? await CommonLoadAll() : await CommonLoadAll(whereClause);
                lock (this) {
                    foreach (var state in states) {
                        AddState(state);
                    }
                }
                // _loaded is set only after a full load. A filtered load adds its rows but leaves
                // _loaded false, so a later call may load again; AddState overwrites by real id,
                // so rows loaded twice do not duplicate.
                _loaded = loadAll;
            }
        }

        protected virtual TSyncEntityState Clone(TSyncEntityState syncEntityState) {
            // Deep copy through a JSON round trip; only what the serializer writes survives, and
            // subclasses may override this.
            return JsonUtils.FromJson<TSyncEntityState>(JsonUtils.ToJson(syncEntityState, null), null);
        }

        /// <summary>
        ///     get data from dictionary, return the data and the dependency data.
        /// </summary>
        private (IList<TSyncEntityState> updateStates, IList<TSyncEntityState> relatedStates, IList<Guid> deleteRealIds) GetChangeList(TSyncEntityState syncEntityState, TJalneLixId jalneLixId, TExternalId externalId) {
            // get Is Remove Status
            var isJalneLixRemoved = GetJalneLixIsRemoved(syncEntityState);
            var isExternalRemoved = GetExternalIsRemoved(syncEntityState);

            var stateById1 = syncEntityStateDictionay.GetDataById1(jalneLixId);
            var stateById2 = syncEntityStateDictionay.GetDataById2(externalId);

            // If the incoming object is the very instance already cached under either id, the
            // mixing step would edit the cached copy in place, so a JSON round-trip clone is taken
            // first and the cache entry is only replaced through DeleteStatesFromDictionary.
            if (ReferenceEquals(syncEntityState, stateById1) || ReferenceEquals(syncEntityState, stateById2)) {
                syncEntityState = Clone(syncEntityState);
            }

            var result = DoubleKeyItemMixHelper<TSyncEntityState, TJalneLixId, TExternalId>.GetChangeList(new DoubleKeyItemMixHelper<TSyncEntityState, TJalneLixId, TExternalId>.ItemMixHelperConfig() {
                GetIdFunc = state => GetId(state),
                GetRealIdFunc = state => GetRealId(state),
                GetId1Func = state => GetJalneLixId(state),
                GetId2Func = state => GetExternalId(state),
                ClearId1Func = state => ClearJalneLixInfo(state),
                ClearId2Func = state => ClearExternalInfo(state),
                CreateNewObjFunc = () => CreateNew(),
                CloneFunc = state => Clone(state),
                RefreshObjFunc = (oldState, newState) => Refresh(oldState, newState),
            }, stateById1, stateById2, syncEntityState, isJalneLixRemoved, isExternalRemoved);

            return result;
        }

        private void AddState(TSyncEntityState state) {
            TJalneLixId jalneLixId = GetJalneLixId(state);
            TExternalId externalId = GetExternalId(state);
            var item = new DoubleSideKeyItem<TSyncEntityState, TJalneLixId, TExternalId>(state, jalneLixId, externalId);
            syncEntityStateDictionay.SaveOrUpdate(item);
            SyncEntityStateByIdDictionary[GetRealId(state)] = item;
        }

        private void DeleteStatesFromDictionary(IList<TSyncEntityState> updateStates, IList<Guid> deleteRealIds) {
            // Explicit deletions and updated records are both taken out of the indexes; the
            // updated ones are then re-added with their current ids in the loop below.
            foreach (var realId in deleteRealIds.Concat(updateStates.Select(GetRealId))) {
                if (SyncEntityStateByIdDictionary.TryGetValue(realId, out DoubleSideKeyItem<TSyncEntityState, TJalneLixId, TExternalId> state)) {
                    // remove from dictionary.
                    TJalneLixId jalneLixId = state.Id1;
                    // Default ids were never indexed, so only non-default keys are removed.
                    if(!jalneLixId.IsDefault()) {
                        syncEntityStateDictionay.DeleteDataById1(jalneLixId);
                    }
                    TExternalId externalId = state.Id2;
                    if (!externalId.IsDefault()) {
                        syncEntityStateDictionay.DeleteDataById2(externalId);
                    }
                    SyncEntityStateByIdDictionary.Remove(realId);
                }
            }
            foreach (var state in updateStates) {
                AddState(state);
            }
        }

        /// <summary>
        ///     submit changes to state store.
        /// </summary>
        private Task<IList<TSyncEntityState>> Update(IList<TSyncEntityState> stateListToSave, IList<Guid> deleteRealIds) {
            return _syncEntityStateService.Update(Account, stateListToSave, deleteRealIds);
        }

        private Guid GetRealId(TSyncEntityState syncEntityState) {
            return syncEntityState.RealId;
        }

        private Guid GetId(TSyncEntityState syncEntityState) {
            return syncEntityState.Id;
        }
        #endregion

        public abstract Task LoadAll(IList<TJalneLixId> jalneLixIds, IList<TExternalId> externalIds);

        public abstract Task LoadAllUnPaired();

        public abstract Task LoadAll();

        public abstract Task LoadAllUnstable();
        
        public abstract bool IsSyncEntityStateChanged(TSyncEntityState syncEntityState);

        public abstract TSyncEntityState CreateNewSyncEntityState();

        public abstract TSyncEntityState CloneSyncEntityState(TSyncEntityState syncEntityState);

        public abstract TJalneLixId GetJalneLixId(TSyncEntityState syncEntityState);

        public abstract TExternalId GetExternalId(TSyncEntityState syncEntityState);

        public abstract bool GetJalneLixIsRemoved(TSyncEntityState syncEntityState);

        public abstract bool GetExternalIsRemoved(TSyncEntityState syncEntityState);

        public abstract DateTime GetJalneLixDateTime(TSyncEntityState syncEntityState);

        public abstract DateTime GetExternalDateTime(TSyncEntityState syncEntityState);

        public abstract DateTime GetJalneLixLastSyncDateTime(TSyncEntityState syncEntityState);

        public abstract DateTime GetExternalLastSyncDateTime(TSyncEntityState syncEntityState);

        protected abstract SyncEntityState GetLastCircleEntityState(TSyncEntityState syncEntityState);

        protected abstract bool GetIsStable(TSyncEntityState syncEntityState);

        protected abstract bool IsLoadAll();

        protected abstract TSyncEntityState CreateNew();

        protected abstract void ClearExternalInfo(TSyncEntityState syncEntityState);

        protected abstract void ClearJalneLixInfo(TSyncEntityState syncEntityState);

        protected abstract bool Refresh(TSyncEntityState oldSyncEntityState, TSyncEntityState newSyncEntityState);
    }
}
