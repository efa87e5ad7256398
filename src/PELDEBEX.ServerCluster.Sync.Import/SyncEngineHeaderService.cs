/*
 * Merges header changes from two sides, JalneLix and an external system, into a shared store of
 * sync entity states. Init must run first: it keeps the account and sync info, and takes an
 * original and a cloned updating header info for each side. AnalyzeAndSyncHeader then loads the
 * changed headers from both sides and loads the matching states. It applies the JalneLix headers,
 * then the external ones, marks deletions when a side needs a full reload, lets the subclass pair
 * records, and flushes once at the end. UpdateSyncInfo afterwards writes the updating header infos
 * into a sync info, while subclasses supply the per-entity create, update, mark and header-info
 * logic.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    /// <summary>
    /// Generic base for one account type. TSyncEntityState is the stored per-pair record, and each
    /// side has its own id, header and header-info types; TSyncInfo carries both header infos.
    /// </summary>
    public abstract class SyncEngineHeaderService<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader, TSyncEntityState, TJalneLixSyncHeaderInfo, TExternalSyncHeaderInfo, TSyncInfo> : ISyncEngineHeaderService<TSyncInfo>
        where TSyncEntityState : IBaseSyncEntityState
    {


        /// <summary>
        /// Loads the changed JalneLix headers and extracts the JalneLix id from a header.
        /// </summary>
        private readonly ISyncJalneLixHeaderService<TJalneLixId, TJalneLixHeader, TJalneLixSyncHeaderInfo> mSyncJalneLixHeaderService;

        /// <summary>
        /// Loads the changed external headers and extracts the external id from a header.
        /// </summary>
        private readonly ISyncExternalHeaderService<TExternalId, TExternalHeader, TExternalSyncHeaderInfo> mSyncExternalHeaderService;

        /// <summary>
        /// Holds the loaded states: lookup by either id, staged saves and the final Flush. It is
        /// shared across every loop in LoadAllEntityStates, so a state staged earlier can be
        /// returned by a later lookup.
        /// </summary>
        private readonly ISyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo> mSyncEngineEntityStateService;

        /// <summary>
        /// Set by Init and passed to both header loaders.
        /// </summary>
        private AccountBase mAccount;

        /// <summary>
        /// The sync info given to Init, from which both original header infos are read.
        /// </summary>
        private TSyncInfo mOriginalSyncInfo;

        private TJalneLixSyncHeaderInfo mOriginalJalneLixSyncHeaderInfo;

        /// <summary>
        /// Cloned from the original in Init and handed to the JalneLix loader next to the original;
        /// UpdateSyncInfo writes this copy back, while the original stays the baseline for loading
        /// and for the load-all check.
        /// </summary>
        private TJalneLixSyncHeaderInfo mUpdatingJalneLixSyncHeaderInfo;

        private TExternalSyncHeaderInfo mOriginalExternalSyncHeaderInfo;

        /// <summary>
        /// External counterpart of the updating JalneLix header info, also written back by
        /// UpdateSyncInfo.
        /// </summary>
        private TExternalSyncHeaderInfo mUpdatingExternalSyncHeaderInfo;

        /// <summary>
        /// Used only in the progress text shown while external headers load.
        /// </summary>
        protected abstract string AccountType { get; }

        protected AccountBase Account
        {
            get => mAccount;
            private set => mAccount = value;
        }

        protected TSyncInfo OriginalSyncInfo
        {
            get => mOriginalSyncInfo;
            private set => mOriginalSyncInfo = value;
        }

        protected TJalneLixSyncHeaderInfo OriginalJalneLixSyncHeaderInfo
        {
            get => mOriginalJalneLixSyncHeaderInfo;
            private set => mOriginalJalneLixSyncHeaderInfo = value;
        }

        protected TJalneLixSyncHeaderInfo UpdatingJalneLixSyncHeaderInfo
        {
            get => mUpdatingJalneLixSyncHeaderInfo;
            private set => mUpdatingJalneLixSyncHeaderInfo = value;
        }

        protected TExternalSyncHeaderInfo OriginalExternalSyncHeaderInfo
        {
            get => mOriginalExternalSyncHeaderInfo;
            private set => mOriginalExternalSyncHeaderInfo = value;
        }

        protected TExternalSyncHeaderInfo UpdatingExternalSyncHeaderInfo
        {
            get => mUpdatingExternalSyncHeaderInfo;
            private set => mUpdatingExternalSyncHeaderInfo = value;
        }

        /// <summary>
        /// Runs after every changed header has been applied to a state and before the flush.
        /// Implementations pair JalneLix and external records using the states that were loaded.
        /// </summary>
        protected abstract Task PairEntityHeaders(
            IDictionary<TJalneLixId, TJalneLixHeader> jalneLixUpdatedHeaders,
            IDictionary<TExternalId, TExternalHeader> externalUpdatedHeaders,
            IExtendProgress<AsyncRequestProgress> progress,
            CancellationToken token
        );
        /// <summary>
        /// Called when no state matches the header's JalneLix id; the returned state is staged for
        /// saving.
        /// </summary>
        protected abstract TSyncEntityState CreateNewFromJalneLixHeader(TJalneLixHeader jalneLixHeader);
        /// <summary>
        /// Receives the existing state; whatever it returns is staged, so it may modify in place or
        /// return a new state.
        /// </summary>
        protected abstract TSyncEntityState UpdateJalneLixHeader(TSyncEntityState originalEntityState, TJalneLixHeader jalneLixHeader);

        protected abstract TSyncEntityState CreateNewFromExternalHeader(TExternalHeader externalHeader);

        protected abstract TSyncEntityState UpdateExternalHeader(TSyncEntityState originalEntityState, TExternalHeader externalHeader);
        /// <summary>
        /// Returns nothing, so it must change the passed clone in place; that clone is then staged.
        /// </summary>
        protected abstract void MarkJalneLixDeleted(TSyncEntityState updatingSyncEntityState);

        protected abstract void MarkExternalDeleted(TSyncEntityState updatingSyncEntityState);

        /// <summary>
        /// Read once in Init from the original sync info.
        /// </summary>
        protected abstract TJalneLixSyncHeaderInfo GetJalneLixSyncHeaderInfo(TSyncInfo syncInfo);

        /// <summary>
        /// Called only from UpdateSyncInfo with the updating JalneLix header info.
        /// </summary>
        protected abstract void UpdateJalneLixSyncHeaderInfo(TSyncInfo syncInfo, TJalneLixSyncHeaderInfo jalneLixSyncHeaderInfo);

        protected abstract TExternalSyncHeaderInfo GetExternalSyncHeaderInfo(TSyncInfo syncInfo);

        protected abstract void UpdateExternalSyncHeaderInfo(TSyncInfo syncInfo, TExternalSyncHeaderInfo externalSyncHeaderInfo);

        protected SyncEngineHeaderService(
            ISyncJalneLixHeaderService<TJalneLixId, TJalneLixHeader, TJalneLixSyncHeaderInfo> syncJalneLixHeaderService,
            ISyncExternalHeaderService<TExternalId, TExternalHeader, TExternalSyncHeaderInfo> syncExternalHeaderService,
            ISyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo> syncEngineEntityStateService
        )
        {
            this.mSyncJalneLixHeaderService = syncJalneLixHeaderService;
            this.mSyncExternalHeaderService = syncExternalHeaderService;
            this.mSyncEngineEntityStateService = syncEngineEntityStateService;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public virtual async Task Init(AccountBase account, TSyncInfo syncInfo)
        {
            await Task.CompletedTask;
            this.Account = account;
            this.OriginalSyncInfo = syncInfo;
            this.OriginalJalneLixSyncHeaderInfo = this.GetJalneLixSyncHeaderInfo(this.OriginalSyncInfo);
            // Cloning keeps the original untouched, so ShouldLoadAllJalneLix and the loader still
            // see the state at the start of the run.
            this.UpdatingJalneLixSyncHeaderInfo = this.OriginalJalneLixSyncHeaderInfo.Clone();
            this.OriginalExternalSyncHeaderInfo = this.GetExternalSyncHeaderInfo(this.OriginalSyncInfo);
            this.UpdatingExternalSyncHeaderInfo = this.OriginalExternalSyncHeaderInfo.Clone();
        }

        /// <summary>
        /// Order matters: headers must be loaded and applied to states before PairEntityHeaders
        /// runs, and nothing is persisted until the single Flush at the end. A cancellation between
        /// steps leaves the staged changes unflushed by this method.
        /// </summary>
        public virtual async Task AnalyzeAndSyncHeader(
            IExtendProgress<AsyncRequestProgress> progress,
            CancellationToken token
        )
        {
            // 获取信通数据
            progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0, "开始加载JalneLix数据"));
            token.ThrowIfCancellationRequested();
            // JalneLix headers are loaded before external headers. Both dictionaries are keyed by
            // their own side's id and are reused for deletion detection and pairing.
            var jalneLixUpdatedHeaders = await this.LoadAllJalneLixUpdatedHeaders();
            progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0, $"加载{this.AccountType}数据中"));
            token.ThrowIfCancellationRequested();
            var externalUpdatedHeaders = await this.LoadAllExternalUpdatedHeaders();
            // Creates or updates states and marks deletions, so pairing sees every header already
            // applied.
            await this.LoadAllEntityStates(jalneLixUpdatedHeaders, externalUpdatedHeaders, progress, token);
            await this.PairEntityHeaders(jalneLixUpdatedHeaders, externalUpdatedHeaders, progress, token);
            // 保存更改
            await this.mSyncEngineEntityStateService.Flush();
        }

        /// <summary>
        /// Writes the updating header infos, not the originals, into the given sync info, which
        /// need not be the object passed to Init.
        /// </summary>
        public async Task UpdateSyncInfo(TSyncInfo syncInfo)
        {
            await Task.CompletedTask;
            this.UpdateJalneLixSyncHeaderInfo(syncInfo, this.UpdatingJalneLixSyncHeaderInfo);
            this.UpdateExternalSyncHeaderInfo(syncInfo, this.UpdatingExternalSyncHeaderInfo);
        }

        /// <summary>
        /// Overridable; passes the original header info together with the updating copy.
        /// </summary>
        protected virtual async Task<IDictionary<TJalneLixId, TJalneLixHeader>> LoadAllJalneLixUpdatedHeaders()
        {
            return await this.mSyncJalneLixHeaderService.LoadAllJalneLixHeaders(
                this.Account,
                this.OriginalJalneLixSyncHeaderInfo,
                this.UpdatingJalneLixSyncHeaderInfo
            );
        }

        protected virtual async Task<IDictionary<TExternalId, TExternalHeader>> LoadAllExternalUpdatedHeaders()
        {
            return await this.mSyncExternalHeaderService.LoadAllExternalHeaders(
                this.Account,
                this.OriginalExternalSyncHeaderInfo,
                this.UpdatingExternalSyncHeaderInfo
            );
        }

        /// <summary>
        /// Stages state changes without flushing. With no changed headers on either side and no
        /// full reload requested, it returns before reporting progress or touching the state store.
        /// </summary>
        private async Task LoadAllEntityStates(
            IDictionary<TJalneLixId, TJalneLixHeader> jalneLixUpdatedHeaders,
            IDictionary<TExternalId, TExternalHeader> externalUpdatedHeaders,
            IExtendProgress<AsyncRequestProgress> progress,
            CancellationToken token
        )
        {
            if (!this.ShouldLoadAllJalneLix() && !this.ShouldLoadAllExternal() && jalneLixUpdatedHeaders.Count == 0 && externalUpdatedHeaders.Count == 0)
            {
                return;
            }
            token.ThrowIfCancellationRequested();
            progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0, "加载同步状态数据中"));
            // Loads states before LoadAllUnPaired and before the lookups below, so GetByJalneLixId
            // and GetByExternalId can find existing records.
            await this.LoadEntityStates(jalneLixUpdatedHeaders, externalUpdatedHeaders);
            await this.LoadAllUnPaired(jalneLixUpdatedHeaders, externalUpdatedHeaders);

            // JalneLix headers are applied first, then external headers. A state updated here can
            // be found again by its external id in the second loop, and that update is applied on
            // top.
            foreach (var jalneLixHeader in jalneLixUpdatedHeaders.Values)
            {
                token.ThrowIfCancellationRequested();
                var jalneLixId = this.mSyncJalneLixHeaderService.GetJalneLixId(jalneLixHeader);
                var entityState = await this.mSyncEngineEntityStateService.GetByJalneLixId(jalneLixId);
                // A default result means no state has this JalneLix id yet, so a new one is
                // created from the header.
                if (entityState.IsDefault())
                {
                    var newEntityState = this.CreateNewFromJalneLixHeader(jalneLixHeader);
                    await this.mSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(newEntityState);
                }
                else
                {
                    var updatedEntityState = this.UpdateJalneLixHeader(entityState, jalneLixHeader);
                    await this.mSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(updatedEntityState);
                }
            }

            // Runs after the JalneLix loop, so a state created or updated there can be found by
            // its external id and receive the external update on top.
            foreach (var externalHeader in externalUpdatedHeaders.Values)
            {
                token.ThrowIfCancellationRequested();
                var externalId = this.mSyncExternalHeaderService.GetExternalId(externalHeader);
                var entityState = await this.mSyncEngineEntityStateService.GetByExternalId(externalId);
                // A default result means no state has this external id, whether it was just staged
                // by the JalneLix loop or not.
                if (entityState.IsDefault())
                {
                    var newEntityState = this.CreateNewFromExternalHeader(externalHeader);
                    await this.mSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(newEntityState);
                }
                else
                {
                    var updatedEntityState = this.UpdateExternalHeader(entityState, externalHeader);
                    await this.mSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(updatedEntityState);
                }
            }

            // Deletion marking runs only when a side asked for a full reload, because only then
            // does a missing header mean the record is gone on that side.
            var jalneLixLoadAll = this.ShouldLoadAllJalneLix();
            var externalLoadAll = this.ShouldLoadAllExternal();
            if (jalneLixLoadAll || externalLoadAll)
            {
                var relatedEntityStates = await this.mSyncEngineEntityStateService.GetRelatedSyncEntityStates();
                foreach (var entityState in relatedEntityStates)
                {
                    TSyncEntityState updatingEntityState = default(TSyncEntityState);
                    var jalneLixId = this.mSyncEngineEntityStateService.GetJalneLixId(entityState);
                    var externalId = this.mSyncEngineEntityStateService.GetExternalId(entityState);
                    // Example: a JalneLix full reload returned ids A and B, and a stored state has
                    // JalneLix id C that is not already removed, so its clone gets the JalneLix
                    // deleted mark. States with a default JalneLix id are skipped on this side.
                    if (!jalneLixId.IsDefault() && jalneLixLoadAll
                        && !jalneLixUpdatedHeaders.ContainsKey(jalneLixId)
                        && !this.mSyncEngineEntityStateService.GetJalneLixIsRemoved(entityState))
                    {
                        // The clone is marked and staged, so the loaded state itself is not
                        // changed before saving.
                        updatingEntityState = this.mSyncEngineEntityStateService.CloneSyncEntityState(entityState);
                        this.MarkJalneLixDeleted(updatingEntityState);
                    }
                    if (!externalId.IsDefault() && externalLoadAll
                        && !externalUpdatedHeaders.ContainsKey(externalId)
                        && !this.mSyncEngineEntityStateService.GetExternalIsRemoved(entityState))
                    {
                        // Reuse the clone made for the JalneLix side if there is one, so the
                        // external mark does not discard the JalneLix mark.
                        if (updatingEntityState.IsDefault())
                        {
                            updatingEntityState = this.mSyncEngineEntityStateService.CloneSyncEntityState(entityState);
                        }
                        this.MarkExternalDeleted(updatingEntityState);
                    }
                    // Only states that received at least one mark are staged; unchanged states are
                    // not saved again.
                    if (!updatingEntityState.IsDefault())
                    {
                        await this.mSyncEngineEntityStateService.SaveOrUpdateWithoutFlush(updatingEntityState);
                    }
                }
            }
        }

        /// <summary>
        /// A full reload on either side loads every state; otherwise only states matching the
        /// changed ids on each side are loaded.
        /// </summary>
        private async Task LoadEntityStates(
            IDictionary<TJalneLixId, TJalneLixHeader> jalneLixUpdatedHeaders,
            IDictionary<TExternalId, TExternalHeader> externalUpdatedHeaders
        )
        {
            if (this.ShouldLoadAllJalneLix() || this.ShouldLoadAllExternal())
            {
                await this.mSyncEngineEntityStateService.LoadAll();
            }
            else
            {
                await this.mSyncEngineEntityStateService.LoadAll(jalneLixUpdatedHeaders.Keys.ToList(), externalUpdatedHeaders.Keys.ToList());
            }
        }

        /// <summary>
        /// Overridable; loads unpaired states only when at least one header changed on either side.
        /// </summary>
        protected virtual async Task LoadAllUnPaired(
            IDictionary<TJalneLixId, TJalneLixHeader> jalneLixUpdatedHeaders,
            IDictionary<TExternalId, TExternalHeader> externalUpdatedHeaders
        )
        {
            if (jalneLixUpdatedHeaders.Count + externalUpdatedHeaders.Count > 0)
            {
                await this.mSyncEngineEntityStateService.LoadAllUnPaired();
            }
        }

        /// <summary>
        /// Reads the original header info, so changes made to the updating copy during loading do
        /// not affect this run.
        /// </summary>
        private bool ShouldLoadAllJalneLix()
        {
            return this.IsJalneLixLoadAll(this.OriginalJalneLixSyncHeaderInfo);
        }

        /// <summary>
        /// Subclasses return true when this header info requires a full reload of JalneLix records,
        /// which enables deletion marking for that side.
        /// </summary>
        protected virtual bool IsJalneLixLoadAll(TJalneLixSyncHeaderInfo jalneLixSyncHeaderInfo)
        {
            return false;
        }

        private bool ShouldLoadAllExternal()
        {
            return this.IsExternalLoadAll(this.OriginalExternalSyncHeaderInfo);
        }

        /// <summary>
        /// Default false, so external deletions are never marked unless a subclass overrides this.
        /// </summary>
        protected virtual bool IsExternalLoadAll(TExternalSyncHeaderInfo externalSyncHeaderInfo)
        {
            return false;
        }
    }
}
