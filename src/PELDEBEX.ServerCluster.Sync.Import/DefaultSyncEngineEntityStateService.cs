/*
 * Keeps the pairing state between a JalneLix entity and an external entity, with each side's
 * current header and its last-sync values. Load requests become filter expressions that go to the
 * base class's CommonLoad. Between calls to Init, the filters used so far are merged into one
 * accumulated clause, so each later filtered load asks only for records the earlier filters did
 * not cover. The getters read the current headers, and the Clear methods reset one side of a pair.
 * Refresh copies stored values from an old state onto a new one and reports whether any of them
 * differed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    /// <summary>
    /// Both header types need a parameterless constructor because placeholder headers are built
    /// here. The state type must derive from DefaultSyncEntityState so its headers, flags and
    /// timestamps can be read and written directly.
    /// </summary>
    public abstract class DefaultSyncEngineEntityStateService<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader, TSyncEntityState, TJalneLixSyncHeaderInfo, TExternalSyncHeaderInfo, TSyncInfo> : SyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo>, IDefaultSyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo>
        where TJalneLixHeader : IEntityHeaderBase<TJalneLixId>, new()
        where TExternalHeader : IEntityHeaderBase<TExternalId>, new()
        where TSyncEntityState : DefaultSyncEntityState<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader>, new()
        where TSyncInfo : DefaultSyncInfo<TJalneLixSyncHeaderInfo, TExternalSyncHeaderInfo>
    {
        // ?静态处理的Where条件 因为LoadAll批量处理 需要处理的来源可能是随机的 可能导致状态服务没有对象
        Expression<Func<TSyncEntityState, bool>> staticWhereClause;

        protected DefaultSyncEngineEntityStateService(ISyncEntityStateService<TSyncEntityState> syncEntityStateService) : base(syncEntityStateService) { }

        public override async Task Init(AccountBase account, TSyncInfo syncInfo)
        {
            await base.Init(account, syncInfo);
            // The accumulated clause is cleared after the base Init, so the first filtered load
            // after Init starts a fresh accumulation and is not narrowed by filters from an
            // earlier run.
            staticWhereClause = null;
        }

        public override async Task LoadAll(IList<TJalneLixId> jalneLixIds, IList<TExternalId> externalIds)
        {
            // Both lists must be non-null, since Count is read on each. An empty list causes no
            // load for that side.
            if (jalneLixIds.Count > 0)
            {
                // A list of up to 200 ids becomes a Contains filter, and a longer list falls back
                // to loading everything. For example, 150 JalneLix ids give one filtered load,
                // while 300 external ids give one full load.
                if (jalneLixIds.Count <= 200)
                {
                    await LoadAll(o => jalneLixIds.Contains(o.CurrentJalneLixHeader.Id));
                }
                else
                {
                    await LoadAll((Expression<Func<TSyncEntityState, bool>>)null);
                }
            }
            // Each side is checked on its own, so one call can trigger two loads. The second load
            // passes through the accumulated clause as well.
            if (externalIds.Count > 0)
            {
                if (externalIds.Count <= 200)
                {
                    await LoadAll(o => externalIds.Contains(o.CurrentExternalHeader.Id));
                }
                else
                {
                    await LoadAll((Expression<Func<TSyncEntityState, bool>>)null);
                }
            }
        }

        // ?加载未配对
        public override async Task LoadAllUnPaired()
        {
            // The lambda is built by hand as a tree because the property is read from the generic
            // parameter type. nameof ties the property name to the base class at compile time,
            // while Expression.Property looks the name up on TSyncEntityState when the code runs.
            ParameterExpression parameter = Expression.Parameter(typeof(TSyncEntityState), "o"); // x => !x.IsPaired
            Expression expr = Expression.Not(Expression.Property(parameter, nameof(DefaultSyncEntityState<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader>.IsPaired)));
            await LoadAll(Expression.Lambda<Func<TSyncEntityState, bool>>(expr, parameter));
        }

        // ?加载全部
        public override async Task LoadAll()
        {
            // A null clause means a full load, and it leaves the accumulated clause unchanged.
            await LoadAll((Expression<Func<TSyncEntityState, bool>>)null);
        }

        // ?加载全部不稳定
        public override async Task LoadAllUnstable()
        {
            ParameterExpression parameter = Expression.Parameter(typeof(TSyncEntityState), "o"); // x => !x.IsStable
            Expression expr = Expression.Not(Expression.Property(parameter, nameof(DefaultSyncEntityState<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader>.IsStable)));
            await LoadAll(Expression.Lambda<Func<TSyncEntityState, bool>>(expr, parameter));
        }

        /// <summary>
        /// SyncEntityState是否变化
        /// </summary>
        /// <param name="syncEntityState"></param>
        /// <returns></returns>
        public override bool IsSyncEntityStateChanged(TSyncEntityState syncEntityState)
        {
            // States are found by RealId. A state whose RealId is not in the dictionary is
            // reported as unchanged.
            Guid id = syncEntityState.RealId;
            if (!SyncEntityStateByIdDictionary.TryGetValue(id, out var item))
            {
                return false;
            }
            TJalneLixId oldJalneLixId = item.Id1;
            TExternalId oldExternalId = item.Id2;
            // Only the ids are compared, not timestamps or flags. For example, a stored Id1 of 5
            // and a current JalneLix header Id of 7 return true.
            return !GetJalneLixId(syncEntityState).IsObjectEqual(oldJalneLixId) || !GetExternalId(syncEntityState).IsObjectEqual(oldExternalId);
        }

        #region 获取状态子对象值

        public override TJalneLixId GetJalneLixId(TSyncEntityState syncEntityState)
        {
            // The getters that read headers assume both headers are non-null. Creation and the
            // Clear methods keep this by storing removed placeholder headers instead of null.
            return syncEntityState.CurrentJalneLixHeader.Id;
        }

        public override TExternalId GetExternalId(TSyncEntityState syncEntityState)
        {
            return syncEntityState.CurrentExternalHeader.Id;
        }

        public override bool GetJalneLixIsRemoved(TSyncEntityState syncEntityState)
        {
            return syncEntityState.CurrentJalneLixHeader.IsRemoved;
        }

        public override bool GetExternalIsRemoved(TSyncEntityState syncEntityState)
        {
            return syncEntityState.CurrentExternalHeader.IsRemoved;
        }

        public override DateTime GetJalneLixDateTime(TSyncEntityState syncEntityState)
        {
            return syncEntityState.CurrentJalneLixHeader.Timestamp;
        }

        public override DateTime GetExternalDateTime(TSyncEntityState syncEntityState)
        {
            return syncEntityState.CurrentExternalHeader.Timestamp;
        }

        public override DateTime GetJalneLixLastSyncDateTime(TSyncEntityState syncEntityState)
        {
            return syncEntityState.LastSyncJalneLixTimestamp;
        }

        public override DateTime GetExternalLastSyncDateTime(TSyncEntityState syncEntityState)
        {
            return syncEntityState.LastSyncExternalTimestamp;
        }

        protected override SyncEntityState GetLastCircleEntityState(TSyncEntityState syncEntityState)
        {
            return syncEntityState.LastCircleEntityState;
        }

        protected override bool GetIsStable(TSyncEntityState syncEntityState)
        {
            return syncEntityState.IsStable;
        }

        public override TSyncEntityState CreateNewSyncEntityState()
        {
            // A fresh state gets a new RealId, and both sides are marked as removed, meaning
            // neither entity is known yet.
            TSyncEntityState syncEntityState = new TSyncEntityState { RealId = Guid.NewGuid(), CurrentJalneLixHeader = new TJalneLixHeader { IsRemoved = true }, CurrentExternalHeader = new TExternalHeader { IsRemoved = true } };
            return syncEntityState;
        }

        public override TSyncEntityState CloneSyncEntityState(TSyncEntityState syncEntityState)
        {
            // The state type must implement ICloneable, or this cast throws InvalidCastException.
            // How deep the copy goes depends on that Clone implementation.
            return (TSyncEntityState)((ICloneable)syncEntityState).Clone();
        }

        #endregion

        #region 加载

        /// <summary>
        /// The load-all decision comes straight from the account-changed flag of the sync info.
        /// </summary>
        protected override bool IsLoadAll()
        {
            // ?加载全部判断
            return SyncInfo.IsAccountChanged;
        }

        // 条件：批量，静态
        protected virtual async Task LoadAll(Expression<Func<TSyncEntityState, bool>> whereClause)
        {
            // 如果条件为空 则加载全部
            if (null == whereClause)
            {
                // A full load does not touch the accumulated clause.
                await CommonLoad(null);
            }
            else
            {
                // 如果循环条件种子为空 则将当前循环条件种子设置为新条件
                if (this.staticWhereClause == null)
                {
                    // The first filter seeds the accumulated clause and is loaded as it is.
                    this.staticWhereClause = whereClause;

                    await CommonLoad(whereClause);
                }
                else
                {
                    // 将当前条件与原循环条件的否定组合 获取新增条件
                    Expression<Func<TSyncEntityState, bool>> tempWhereClause = PredicateBuilder.And(whereClause, PredicateBuilder.Not(this.staticWhereClause));

                    // 将当前循环条件与原循环条件组合获取全部循环条件
                    this.staticWhereClause = PredicateBuilder.Or(this.staticWhereClause, whereClause);

                    // The load covers only what the new filter adds. For example, if ids {1,2}
                    // were filtered first and {2,3} now, the load is "in {2,3} and not in {1,2}",
                    // which is just id 3. The accumulated clause becomes "in {1,2} or in {2,3}".
                    await CommonLoad(tempWhereClause);
                }
            }
        }

        #endregion

        #region 创建

        protected override TSyncEntityState CreateNew()
        {
            // CreateNew and Clone call the public creators, so overriding CreateNewSyncEntityState
            // or CloneSyncEntityState also changes what the base hooks produce.
            return CreateNewSyncEntityState();
        }

        #endregion

        #region 克隆

        protected override TSyncEntityState Clone(TSyncEntityState syncEntityState)
        {
            return CloneSyncEntityState(syncEntityState);
        }

        #endregion

        #region ClearJalneLixInfo

        protected override void ClearJalneLixInfo(TSyncEntityState syncEntityState)
        {
            // Clearing one side breaks the pair, so the shared state resets too: the last circle
            // state goes back to UnSync and the stable, paired and synced flags go false. Only
            // this side's last-sync values are reset, and the external header is kept.
            syncEntityState.LastCircleEntityState = SyncEntityState.UnSync;
            syncEntityState.IsStable = false;
            syncEntityState.IsPaired = false;
            syncEntityState.IsSynced = false;
            syncEntityState.LastSyncJalneLixTimestamp = default;
            syncEntityState.LastSyncJalneLixIsRemoved = false;
            // A removed placeholder header is used instead of null, so getters such as
            // GetJalneLixId can still read an Id.
            syncEntityState.CurrentJalneLixHeader = new TJalneLixHeader { IsRemoved = true };
        }

        #endregion

        #region ClearExternalInfo

        protected override void ClearExternalInfo(TSyncEntityState syncEntityState)
        {
            // This mirrors ClearJalneLixInfo for the external side. The shared flags reset, and
            // the JalneLix header and its last-sync values are kept.
            syncEntityState.LastCircleEntityState = SyncEntityState.UnSync;
            syncEntityState.IsStable = false;
            syncEntityState.IsPaired = false;
            syncEntityState.IsSynced = false;
            syncEntityState.LastSyncExternalTimestamp = default;
            syncEntityState.LastSyncExternalIsRemoved = false;
            // This uses the same removed placeholder that CreateNewSyncEntityState uses, so
            // GetExternalId and related getters still have a header to read.
            syncEntityState.CurrentExternalHeader = new TExternalHeader { IsRemoved = true };
        }

        #endregion

        #region Refresh

        protected override bool Refresh(TSyncEntityState oldSyncEntityState, TSyncEntityState newSyncEntityState)
        {
            // Values flow from old to new. Each field that differs is overwritten on the new
            // state, and the flag records that at least one copy happened. RealId is not compared
            // or copied.
            bool isChanged = false;
            if (oldSyncEntityState.LastCircleEntityState != newSyncEntityState.LastCircleEntityState)
            {
                newSyncEntityState.LastCircleEntityState = oldSyncEntityState.LastCircleEntityState;
                isChanged = true;
            }
            if (oldSyncEntityState.IsStable != newSyncEntityState.IsStable)
            {
                newSyncEntityState.IsStable = oldSyncEntityState.IsStable;
                isChanged = true;
            }
            if (oldSyncEntityState.IsPaired != newSyncEntityState.IsPaired)
            {
                newSyncEntityState.IsPaired = oldSyncEntityState.IsPaired;
                isChanged = true;
            }
            if (oldSyncEntityState.IsSynced != newSyncEntityState.IsSynced)
            {
                newSyncEntityState.IsSynced = oldSyncEntityState.IsSynced;
                isChanged = true;
            }
            if (oldSyncEntityState.LastSyncJalneLixTimestamp != newSyncEntityState.LastSyncJalneLixTimestamp)
            {
                newSyncEntityState.LastSyncJalneLixTimestamp = oldSyncEntityState.LastSyncJalneLixTimestamp;
                isChanged = true;
            }
            if (oldSyncEntityState.LastSyncJalneLixIsRemoved != newSyncEntityState.LastSyncJalneLixIsRemoved)
            {
                newSyncEntityState.LastSyncJalneLixIsRemoved = oldSyncEntityState.LastSyncJalneLixIsRemoved;
                isChanged = true;
            }
            if (oldSyncEntityState.LastSyncExternalTimestamp != newSyncEntityState.LastSyncExternalTimestamp)
            {
                newSyncEntityState.LastSyncExternalTimestamp = oldSyncEntityState.LastSyncExternalTimestamp;
                isChanged = true;
            }
            if (oldSyncEntityState.LastSyncExternalIsRemoved != newSyncEntityState.LastSyncExternalIsRemoved)
            {
                newSyncEntityState.LastSyncExternalIsRemoved = oldSyncEntityState.LastSyncExternalIsRemoved;
                isChanged = true;
            }
            // The comparison handles nulls. If the old header is null and the new one is not, that
            // counts as a change and null is copied over. If both are null, nothing changes.
            // Otherwise the header type's Equals decides.
            if (oldSyncEntityState.CurrentJalneLixHeader != null ? !oldSyncEntityState.CurrentJalneLixHeader.Equals(newSyncEntityState.CurrentJalneLixHeader) : newSyncEntityState.CurrentJalneLixHeader != null)
            {
                newSyncEntityState.CurrentJalneLixHeader = oldSyncEntityState.CurrentJalneLixHeader;
                isChanged = true;
            }
            if (oldSyncEntityState.CurrentExternalHeader != null ? !oldSyncEntityState.CurrentExternalHeader.Equals(newSyncEntityState.CurrentExternalHeader) : newSyncEntityState.CurrentExternalHeader != null)
            {
                newSyncEntityState.CurrentExternalHeader = oldSyncEntityState.CurrentExternalHeader;
                isChanged = true;
            }
            // The result is true if any of the ten compared fields differed and was copied.
            return isChanged;
        }

        #endregion
    }
}
