/*
 * Runs the header stage of a two-sided sync engine over stored sync entity states, each holding a
 * JalneLix header, an external header, or both. PairEntityHeaders makes three passes over the
 * states from the entity-state service. First it marks as paired each state that needs no partner.
 * Then it matches unpaired live JalneLix states to unpaired live external states through shared
 * distinction strings, saving a new paired state per match. Last it re-reads and reapplies the
 * first pass's rules. The other overrides build, clone or mark states, and read or write per-side
 * header info on a TSyncInfo; nothing in the class flushes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    /// <summary>
    /// Headers are compared through IEquatable to detect changes. The state type must derive from
    /// DefaultSyncEntityState so the flags and headers below can be set. TSyncInfo must derive from
    /// DefaultSyncInfo, which carries one header-info value per side.
    /// </summary>
    public abstract class DefaultSyncEngineHeaderService<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader, 
        TSyncEntityState, TJalneLixSyncHeaderInfo, TExternalSyncHeaderInfo, TSyncInfo> :
        SyncEngineHeaderService<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader, TSyncEntityState, TJalneLixSyncHeaderInfo, TExternalSyncHeaderInfo, TSyncInfo>
        where TJalneLixHeader : IEntityHeaderBase<TJalneLixId>, IEquatable<TJalneLixHeader>
        where TExternalHeader : IEntityHeaderBase<TExternalId>, IEquatable<TExternalHeader>
        where TSyncEntityState : DefaultSyncEntityState<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader>
        where TSyncInfo : DefaultSyncInfo<TJalneLixSyncHeaderInfo, TExternalSyncHeaderInfo>
    {
        /// <summary>
        /// Typed as the Default entity-state service because pairing needs its id, removal-flag,
        /// clone, lookup and save methods. It is assigned only in the constructor.
        /// </summary>
        private IDefaultSyncEngineEntityStateService<
        TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo> _defaultSyncEngineEntityStateService;
        private readonly ISyncJalneLixHeaderService<TJalneLixId, TJalneLixHeader, TJalneLixSyncHeaderInfo>
            _syncJalneLixHeaderService;
        private readonly ISyncExternalHeaderService<TExternalId, TExternalHeader, TExternalSyncHeaderInfo>
            _syncExternalHeaderService;

        /// <summary>
        /// The same three services go to the base constructor and are also kept here for the
        /// overrides below.
        /// </summary>
        protected DefaultSyncEngineHeaderService(
            ISyncJalneLixHeaderService<TJalneLixId, TJalneLixHeader, TJalneLixSyncHeaderInfo> syncJalneLixHeaderService,
            ISyncExternalHeaderService<TExternalId, TExternalHeader, TExternalSyncHeaderInfo> syncExternalHeaderService,
            IDefaultSyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo> syncEngineEntityStateService)
            : base(syncJalneLixHeaderService, syncExternalHeaderService, syncEngineEntityStateService)
        {
            _syncJalneLixHeaderService = syncJalneLixHeaderService;
            _syncExternalHeaderService = syncExternalHeaderService;
            _defaultSyncEngineEntityStateService = syncEngineEntityStateService;
        }

        /// <summary>
        /// 配对
        /// </summary>
        /// <returns></returns>
        protected override async Task PairEntityHeaders(IDictionary<TJalneLixId, TJalneLixHeader> jalneLixUpdatedHeaders,
            IDictionary<TExternalId, TExternalHeader> externalUpdatedHeaders, IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
        {
            await Task.CompletedTask;
            // Cancellation is checked only at this point; once the passes start they run to the
            // end.
            token.ThrowIfCancellationRequested();
            // This is the only progress report the method makes, with both counters at zero.
            progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Running,0,0,"开始配对"));

            // First pass: settle every state that cannot take part in distinction matching by
            // marking it paired.
            var allExistingSyncEntityStates = await _defaultSyncEngineEntityStateService.GetRelatedSyncEntityStates();
            foreach (var syncEntityState in allExistingSyncEntityStates)
            {
                var jalneLixId = _defaultSyncEngineEntityStateService.GetJalneLixId(syncEntityState);
                var externalId = _defaultSyncEngineEntityStateService.GetExternalId(syncEntityState);
                var jalneLixIsRemoved =
                    _defaultSyncEngineEntityStateService.GetJalneLixIsRemoved(syncEntityState);
                var externalIsRemoved =
                    _defaultSyncEngineEntityStateService.GetExternalIsRemoved(syncEntityState);
                // Both ids set: pair when both sides are removed, or when both are live but
                // unpaired. A state with exactly one side removed stays unpaired. With only one id
                // set, pair only when that side is removed. With no id at all, always pair.
                if (!jalneLixId.IsDefault() && !externalId.IsDefault())
                {
                    if (jalneLixIsRemoved && externalIsRemoved)
                    {
                        //双方都不存在状态
                        if (!syncEntityState.IsPaired)
                        {
                            // The loaded state is cloned and the clone saved, so the list being
                            // iterated is not modified.
                            var editingSyncEntityState =
                                _defaultSyncEngineEntityStateService.CloneSyncEntityState(syncEntityState);
                            editingSyncEntityState.IsPaired = true;
                            await _defaultSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(
                                editingSyncEntityState);
                        }
                    }
                    else if (!jalneLixIsRemoved && !externalIsRemoved && !syncEntityState.IsPaired)
                    {
                        //这种情况理论上不会出现，做保底配对
                        var editingSyncEntityState =
                            _defaultSyncEngineEntityStateService.CloneSyncEntityState(syncEntityState);
                        editingSyncEntityState.IsPaired = true;
                        await _defaultSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(
                            editingSyncEntityState);
                    }
                }
                else if (!jalneLixId.IsDefault())
                {
                    //仅云枢侧存在
                    if (jalneLixIsRemoved && !syncEntityState.IsPaired)
                    {
                        var editingSyncEntityState =
                            _defaultSyncEngineEntityStateService.CloneSyncEntityState(syncEntityState);
                        editingSyncEntityState.IsPaired = true;
                        await _defaultSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(
                            editingSyncEntityState);
                    }
                }
                else if (!externalId.IsDefault())
                {
                    //仅外部侧存在
                    if (externalIsRemoved && !syncEntityState.IsPaired)
                    {
                        var editingSyncEntityState =
                            _defaultSyncEngineEntityStateService.CloneSyncEntityState(syncEntityState);
                        editingSyncEntityState.IsPaired = true;
                        await _defaultSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(
                            editingSyncEntityState);
                    }
                }
                else
                {
                    //双侧Id都不存在........
                    if (!syncEntityState.IsPaired)
                    {
                        var editingSyncEntityState =
                            _defaultSyncEngineEntityStateService.CloneSyncEntityState(syncEntityState);
                        editingSyncEntityState.IsPaired = true;
                        await _defaultSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(
                            editingSyncEntityState);
                    }
                }
            }

            //创建映射集
            allExistingSyncEntityStates = await _defaultSyncEngineEntityStateService.GetRelatedSyncEntityStates();
            // Keys compare case-insensitively under the invariant culture, so "Abc" and "ABC"
            // share one set. Each set gathers every external id that carries that distinction.
            var externalDistinctionIdMap = new Dictionary<string, ISet<TExternalId>>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var externalState in allExistingSyncEntityStates)
            {
                var externalId = _defaultSyncEngineEntityStateService.GetExternalId(externalState);
                var isRemoved = _defaultSyncEngineEntityStateService.GetExternalIsRemoved(externalState);
                // Only unpaired, live external sides can be candidates. After the first pass, such
                // a state has either no JalneLix id or a removed one.
                if (!externalState.IsPaired && !externalId.IsDefault() && !isRemoved)
                {

                    foreach (var distinction in _syncExternalHeaderService.GetDistinctions(externalState
                                 .CurrentExternalHeader))
                    {
                        // Blank or whitespace-only distinctions are skipped so they cannot link
                        // unrelated records.
                        if (!string.IsNullOrWhiteSpace(distinction))
                        {
                            if (!externalDistinctionIdMap.TryGetValue(distinction, out var idSet))
                            {
                                idSet = new HashSet<TExternalId>();
                                externalDistinctionIdMap[distinction] = idSet;
                            }

                            idSet.Add(externalId);
                        }
                    }
                }
            }

            //好了我们开始解析云枢里的
            foreach (var syncEntityState in allExistingSyncEntityStates)
            {
                var jalneLixId =
                    _defaultSyncEngineEntityStateService.GetJalneLixId(syncEntityState);
                var jalneLixIsRemoved =
                    _defaultSyncEngineEntityStateService.GetJalneLixIsRemoved(syncEntityState);
                // Only unpaired, live JalneLix sides look for a partner. After the first pass,
                // such a state has no external id or a removed one, so it cannot also be in the
                // candidate map.
                if (!syncEntityState.IsPaired && !jalneLixId.IsDefault() && !jalneLixIsRemoved)
                {
                    var distinctions = _syncJalneLixHeaderService.GetDistinctions(syncEntityState
                        .CurrentJalneLixHeader);
                    // One count per candidate, incremented once per matching distinction. A
                    // distinction repeated in the list therefore counts again.
                    IDictionary<TExternalId, int> externalHitCount = new Dictionary<TExternalId, int>();
                    foreach (var distinction in distinctions)
                    {
                        if (!string.IsNullOrWhiteSpace(distinction))
                        {
                            if (externalDistinctionIdMap.TryGetValue(distinction, out var externalIds))
                            {
                                foreach (var externalId in externalIds)
                                {
                                    if (externalHitCount.TryGetValue(externalId, out var hitCount))
                                    {
                                        externalHitCount[externalId] = hitCount + 1;
                                    }
                                    else
                                    {
                                        externalHitCount[externalId] = 1;
                                    }
                                }
                            }
                        }
                    }

                    // The highest count wins, and OrderByDescending is stable, so ties keep the
                    // dictionary's enumeration order. For distinctions "A" and "b" with map
                    // A→{x1,x2} and B→{x1}, the counts are x1=2 and x2=1, so x1 is chosen. With no
                    // hits, FirstOrDefault yields a default pair whose Key fails the next check.
                    var selectedExternalId =
                        externalHitCount.OrderByDescending(m => m.Value).FirstOrDefault().Key;
                    if (!selectedExternalId.IsDefault())
                    {
                        // The candidate is looked up by external id and its header is merged with
                        // this record's header into a new paired state. The external candidate
                        // is then removed from the map, so no other record can select the same
                        // external id within one run.
                        foreach (var candidateIds in externalDistinctionIdMap.Values)
                        {
                            // Matching is greedy in list order. A later record whose best hit was
                            // the removed id gets its next-best candidate, or none.
                            candidateIds.Remove(selectedExternalId);
                        }
                        // The partner's header is read from the state fetched by external id, not
                        // from the map, which holds only ids.
                        var selectedExternalEntity = await _defaultSyncEngineEntityStateService.GetByExternalId(selectedExternalId);
                        var selectExternalHeader = selectedExternalEntity.CurrentExternalHeader;
                        // The pair is built from scratch with IsPaired set, rather than by cloning
                        // either source state.
                        var mergedEntityState = CreatePairedSyncEntityState(syncEntityState.CurrentJalneLixHeader, selectExternalHeader);
                        await _defaultSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(mergedEntityState);
                    }
                }
            }

            //最后进行未配对的源处理
            allExistingSyncEntityStates = await _defaultSyncEngineEntityStateService.GetRelatedSyncEntityStates();
            // Third pass: re-read the states and apply the first pass's rules to those still
            // unpaired. The only states left unpaired are those with exactly one side removed, or
            // a single live side that found no match.
            foreach (var syncEntityState in allExistingSyncEntityStates)
            {
                // Already-paired states are skipped here, so the IsPaired checks below are always
                // true.
                if(syncEntityState.IsPaired){continue;}
                var jalneLixId =
                    _defaultSyncEngineEntityStateService.GetJalneLixId(syncEntityState);
                var externalId =
                    _defaultSyncEngineEntityStateService.GetExternalId(syncEntityState);
                var jalneLixIsRemoved =
                    _defaultSyncEngineEntityStateService.GetJalneLixIsRemoved(syncEntityState);
                var externalIsRemoved =
                    _defaultSyncEngineEntityStateService.GetExternalIsRemoved(syncEntityState);
                if (!jalneLixId.IsDefault() && !externalId.IsDefault())
                {
                    if (jalneLixIsRemoved && externalIsRemoved)
                    {
                        //双方都不存在状态
                        if (!syncEntityState.IsPaired)
                        {
                            var editingSyncEntityState =
                                _defaultSyncEngineEntityStateService.CloneSyncEntityState(syncEntityState);
                            editingSyncEntityState.IsPaired = true;
                            await _defaultSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(
                                editingSyncEntityState);
                        }
                    }
                    else if (!jalneLixIsRemoved && !externalIsRemoved)
                    {
                        //这种情况理论上不会出现，做保底配对
                        var editingSyncEntityState =
                            _defaultSyncEngineEntityStateService.CloneSyncEntityState(syncEntityState);
                        editingSyncEntityState.IsPaired = true;
                        await _defaultSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(
                            editingSyncEntityState);
                    }
                }
                else if (!jalneLixId.IsDefault())
                {
                    //仅云枢侧存在
                    if (jalneLixIsRemoved)
                    {
                        var editingSyncEntityState =
                            _defaultSyncEngineEntityStateService.CloneSyncEntityState(syncEntityState);
                        editingSyncEntityState.IsPaired = true;
                        await _defaultSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(
                            editingSyncEntityState);
                    }
                }
                else if (!externalId.IsDefault())
                {
                    //仅外部侧存在
                    if (externalIsRemoved)
                    {
                        var editingSyncEntityState =
                            _defaultSyncEngineEntityStateService.CloneSyncEntityState(syncEntityState);
                        editingSyncEntityState.IsPaired = true;
                        await _defaultSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(
                            editingSyncEntityState);
                    }
                }
                else
                {
                    //双侧Id都不存在........
                    var editingSyncEntityState =
                        _defaultSyncEngineEntityStateService.CloneSyncEntityState(syncEntityState);
                    // A state with neither id is always paired here, with no removal check.
                    editingSyncEntityState.IsPaired = true;
                    await _defaultSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(
                        editingSyncEntityState);
                }
            }
        }

        /// <summary>
        /// Builds a new unsynced, unstable, unpaired state with cleared last-sync timestamps and
        /// removal flags. Only the JalneLix header is filled.
        /// </summary>
        protected override TSyncEntityState CreateNewFromJalneLixHeader(TJalneLixHeader jalneLixHeader)
        {
            var newEntity = _defaultSyncEngineEntityStateService.CreateNewSyncEntityState();
            newEntity.LastCircleEntityState = SyncEntityState.UnSync;
            newEntity.IsStable = false;
            newEntity.IsPaired = false;
            newEntity.IsSynced = false;
            newEntity.LastSyncJalneLixTimestamp = default;
            newEntity.LastSyncJalneLixIsRemoved = false;
            newEntity.LastSyncExternalTimestamp = default;
            newEntity.LastSyncExternalIsRemoved = false;
            newEntity.CurrentJalneLixHeader = jalneLixHeader;
            return newEntity;
        }

        protected override TSyncEntityState UpdateJalneLixHeader(TSyncEntityState originalEntityState,
            TJalneLixHeader jalneLixHeader)
        {
            // The caller always receives a clone and never the original state.
            var newEntity = _defaultSyncEngineEntityStateService.CloneSyncEntityState(originalEntityState);
            // An equal header returns the clone as is, keeping IsStable. A changed header clears
            // IsStable so the state is treated as needing work.
            if (jalneLixHeader.Equals(originalEntityState.CurrentJalneLixHeader)) return newEntity;
            newEntity.IsStable = false;
            newEntity.CurrentJalneLixHeader = jalneLixHeader;
            return newEntity;
        }

        /// <summary>
        /// Mirror of CreateNewFromJalneLixHeader, filling only the external header.
        /// </summary>
        protected override TSyncEntityState CreateNewFromExternalHeader(TExternalHeader externalHeader)
        {
            var newEntity = _defaultSyncEngineEntityStateService.CreateNewSyncEntityState();
            newEntity.LastCircleEntityState = SyncEntityState.UnSync;
            newEntity.IsStable = false;
            newEntity.IsPaired = false;
            newEntity.IsSynced = false;
            newEntity.LastSyncJalneLixTimestamp = default;
            newEntity.LastSyncJalneLixIsRemoved = false;
            newEntity.LastSyncExternalTimestamp = default;
            newEntity.LastSyncExternalIsRemoved = false;
            newEntity.CurrentExternalHeader = externalHeader;
            return newEntity;
        }

        protected override TSyncEntityState UpdateExternalHeader(TSyncEntityState originalEntityState,
            TExternalHeader externalHeader)
        {
            // The caller always receives a clone and never the original state.
            var newEntity = _defaultSyncEngineEntityStateService.CloneSyncEntityState(originalEntityState);
            // An equal header returns the clone as is, keeping IsStable. A changed header clears
            // IsStable.
            if (externalHeader.Equals(originalEntityState.CurrentExternalHeader)) return newEntity;
            newEntity.IsStable = false;
            newEntity.CurrentExternalHeader = externalHeader;
            return newEntity;
        }

        /// <summary>
        /// Unlike the Update methods, this mutates the passed state in place. The header is
        /// replaced by whatever the header service's MarkAsDeleted returns.
        /// </summary>
        protected override void MarkJalneLixDeleted(TSyncEntityState updatingSyncEntityState)
        {
            updatingSyncEntityState.IsStable = false;
            updatingSyncEntityState.CurrentJalneLixHeader =
                _syncJalneLixHeaderService.MarkAsDeleted(updatingSyncEntityState.CurrentJalneLixHeader);
        }

        /// <summary>
        /// Mutates the passed state in place, clearing IsStable and replacing the external header
        /// with the header service's deleted form.
        /// </summary>
        protected override void MarkExternalDeleted(TSyncEntityState updatingSyncEntityState)
        {
            updatingSyncEntityState.IsStable = false;
            updatingSyncEntityState.CurrentExternalHeader =
                _syncExternalHeaderService.MarkAsDeleted(updatingSyncEntityState.CurrentExternalHeader);
        }

        /// <summary>
        /// Same reset values as the single-header factories, except IsPaired is true and both
        /// headers are set. Only PairEntityHeaders uses it, for each distinction match.
        /// </summary>
        private TSyncEntityState CreatePairedSyncEntityState(TJalneLixHeader jalneLixHeader,
         TExternalHeader externalHeader)
        {
            var newEntity = _defaultSyncEngineEntityStateService.CreateNewSyncEntityState();
            newEntity.LastCircleEntityState = SyncEntityState.UnSync;
            newEntity.IsStable = false;
            newEntity.IsPaired = true;
            newEntity.IsSynced = false;
            newEntity.LastSyncJalneLixTimestamp = default;
            newEntity.LastSyncJalneLixIsRemoved = false;
            newEntity.LastSyncExternalTimestamp = default;
            newEntity.LastSyncExternalIsRemoved = false;
            newEntity.CurrentJalneLixHeader = jalneLixHeader;
            newEntity.CurrentExternalHeader = externalHeader;
            return newEntity;
        }

        /// <summary>
        /// The JalneLix header info is read straight from TSyncInfo, with no copy or check.
        /// </summary>
        protected override TJalneLixSyncHeaderInfo GetJalneLixSyncHeaderInfo(TSyncInfo syncInfo)
        {
            return syncInfo.JalneLixSyncHeaderInfo;
        }

        /// <summary>
        /// The external header info is read straight from TSyncInfo, with no copy or check.
        /// </summary>
        protected override TExternalSyncHeaderInfo GetExternalSyncHeaderInfo(TSyncInfo syncInfo)
        {
            return syncInfo.ExternalSyncHeaderInfo;
        }

        /// <summary>
        /// Overwrites the JalneLix header info on the given TSyncInfo in place.
        /// </summary>
        protected override void UpdateJalneLixSyncHeaderInfo(TSyncInfo syncInfo,
            TJalneLixSyncHeaderInfo jalneLixSyncHeaderInfo)
        {
            syncInfo.JalneLixSyncHeaderInfo = jalneLixSyncHeaderInfo;
        }

        /// <summary>
        /// Overwrites the external header info on the given TSyncInfo in place.
        /// </summary>
        protected override void UpdateExternalSyncHeaderInfo(TSyncInfo syncInfo,
            TExternalSyncHeaderInfo externalSyncHeaderInfo)
        {
            syncInfo.ExternalSyncHeaderInfo = externalSyncHeaderInfo;
        }
    }
}
