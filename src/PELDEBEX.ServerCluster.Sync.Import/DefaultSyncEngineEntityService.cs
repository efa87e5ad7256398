/*
 * Drives the synchronization of one entity between the JalneLix side and an external source. Sync
 * picks a path from the operation type. Each path checks an account switch, loads the entities it
 * needs, converts, then saves or deletes, and finally writes an updated sync state. Any step that
 * returns null or throws has already logged, reported progress and marked the state SyncFailed, so
 * the calling path only has to return. Every status write goes through MarkSyncEntityState, which
 * persists only when status or stability differ. Init must run before Sync so the converter is set
 * up with the account. Subclasses supply the external source name and display names, and may
 * override external load, update, delete and header building.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Import;

/// <summary>
/// 默认的Sync引擎实体服务
/// </summary>
public abstract class DefaultSyncEngineEntityService<TJalneLixId, TJalneLixHeader, TJalneLixEntity, TExternalId, TExternalHeader, TExternalEntity, TSyncEntityState, TSyncInfo>
    : SyncEngineEntityService<TSyncEntityState, TSyncInfo>
    where TJalneLixEntity : class where TExternalEntity : class
    where TJalneLixHeader : class, IEntityHeaderBase<TJalneLixId>
    where TExternalHeader : class, IEntityHeaderBase<TExternalId>
    where TSyncEntityState : DefaultSyncEntityState<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader>

{
    /// <summary>
    /// Answers, per account, whether adding, updating or deleting is switched on in each direction;
    /// every sync path except the two skip cases checks it before touching any entity.
    /// </summary>
    private readonly ISyncAccountInfoService m_accountInfoService;
    /// <summary>
    /// Logger created once in the constructor and shared by every failure branch below.
    /// </summary>
    private readonly ILogger m_logger;

    /// <summary>
    /// Converts entities in both directions; Init initializes it with the account, so it must not
    /// be used before Init has run.
    /// </summary>
    private readonly ISyncEngineConvertService<TJalneLixEntity, TExternalEntity> m_syncEngineConvertService;

    /// <summary>
    /// Reads ids, timestamps and removal flags out of a sync state, clones states and persists
    /// them; it is the only place state is read from or saved to.
    /// </summary>
    protected readonly IDefaultSyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo>
        m_syncEngineEntityStateService;

    /// <summary>
    /// Gets, saves, updates and deletes external entities, and also gives their ids and builds
    /// their headers.
    /// </summary>
    private readonly ISyncExternalEntityService<TExternalId, TExternalHeader, TExternalEntity>
        m_syncExternalEntityService;

    /// <summary>
    /// Same role for the JalneLix side: get, save, update, delete, id lookup and header building.
    /// </summary>
    private readonly ISyncJalneLixEntityService<TJalneLixId, TJalneLixHeader, TJalneLixEntity> m_syncJalneLixEntityService;

    /// <summary>
    /// 构造
    /// </summary>
    protected DefaultSyncEngineEntityService(ISyncAccountInfoService accountInfoService,
        ISyncJalneLixEntityService<TJalneLixId, TJalneLixHeader, TJalneLixEntity> syncJalneLixEntityService,
        ISyncExternalEntityService<TExternalId, TExternalHeader, TExternalEntity> syncExternalEntityService,
        ISyncEngineConvertService<TJalneLixEntity, TExternalEntity> syncEngineConvertService,
        IDefaultSyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo>
            syncEngineEntityStateService)
    {
        // Inside a constructor GetCurrentMethod returns that constructor, so the logger category
        // is this base class and not the derived subclass; the null-conditional passes null if no
        // method info is available.
        m_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        // Dependencies are stored exactly as given, with no null checks, so a missing service only
        // fails when it is first used.
        m_accountInfoService = accountInfoService;
        m_syncJalneLixEntityService = syncJalneLixEntityService;
        m_syncEngineConvertService = syncEngineConvertService;
        m_syncExternalEntityService = syncExternalEntityService;
        m_syncEngineEntityStateService = syncEngineEntityStateService;
    }

    /// <summary>
    /// 外部数据源名称
    /// </summary>
    protected abstract string ExternalSourceName { get; }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="syncInfo">同步配置信息，每次同步可能会不同</param>
    public override async Task Init(AccountBase account, TSyncInfo syncInfo)
    {
        // 初始化转换服务
        await m_syncEngineConvertService.Init(account);

        // The converter is initialized before base.Init, so it is ready with this account before
        // the base does its own setup with account and syncInfo.
        await base.Init(account, syncInfo);
    }

    /// <summary>
    /// 处理实体状态进行同步
    /// </summary>
    /// <param name="syncOperationType">同步操作类型</param>
    /// <param name="syncEntityState">实体同步状态</param>
    /// <param name="cancellationToken">取消令牌</param>
    public override async Task Sync(SyncOperationType syncOperationType, TSyncEntityState syncEntityState,
        IExtendProgress<AsyncRequestProgress> progress, CancellationToken cancellationToken)
    {
        // Checked once on entry; each path and helper checks the token again before its own work.
        cancellationToken.ThrowIfCancellationRequested();

        // An operation type not listed in this switch falls through with no state write and no
        // progress report.
        switch (syncOperationType)
        {
            case SyncOperationType.Skipped:
                progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                    "实体状态无变化，同步已跳过。"));
                // A skipped operation counts as a success. MarkSyncEntityState writes only if the
                // stored status is not already SyncSuccess and stable.
                await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncSuccess, true);
                break;
            case SyncOperationType.SkippedOnAutoAddFromJalneLixDisabled:
                progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                    "配置不允许从金蝶自动添加实体，同步操作已跳过。"));
                // Also recorded as SyncSuccess and stable, unlike the paths below whose switch is
                // off, which record SyncSkipped.
                await SkipSyncOnAutoAddFromJalneLixDisabled(syncEntityState);
                break;
            case SyncOperationType.SyncFromJalneLixToExternal:
                await ProcessJalneLix(syncEntityState, progress, cancellationToken);
                break;
            case SyncOperationType.UpdateExternal:
                await UpdateToExternal(syncEntityState, progress, cancellationToken);
                break;
            // Removes the JalneLix-side entity through the overridable DeleteFromJalneLix.
            case SyncOperationType.DeleteJalneLix:
                await DeleteFromJalneLix(syncEntityState, progress, cancellationToken);
                break;
            case SyncOperationType.SyncFromExternalToJalneLix:
                await ProcessExternal(syncEntityState, progress, cancellationToken);
                break;
            case SyncOperationType.UpdateJalneLix:
                await UpdateToJalneLix(syncEntityState, progress, cancellationToken);
                break;
            // Removes the external entity through ProcessExternalDelete.
            case SyncOperationType.DeleteExternal:
                await ProcessExternalDelete(syncEntityState, progress, cancellationToken);
                break;
        }
    }

    /// <summary>
    /// Adds a JalneLix entity to the external source. It loads the entity, converts it with no
    /// existing external target, saves the result, and records both headers with only the external
    /// side marked changed. The saved entity is passed on, so the id it received on save reaches
    /// the new external header.
    /// </summary>
    private async Task ProcessJalneLix(TSyncEntityState syncEntityState, IExtendProgress<AsyncRequestProgress> progress,
        CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // 检查互相同步开关
        if (!m_accountInfoService.IsEntityAddFromJalneLixEnabled(Account))
        {
            // 跳过同步，并更新状态
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncSkipped, true);

            // 跳过
            return;
        }

        // 加载信息流实体
        var jalneLixEntity = await LoadJalneLixEntity(syncEntityState, progress, token);

        // Null means LoadJalneLixEntity has already logged, reported and marked the state
        // SyncFailed, so returning is enough.
        if (jalneLixEntity == null)
        {
            // 跳过
            return;
        }

        // 实体显示名称
        var displayName = GetDisplayNameSafe(jalneLixEntity);

        // The named progress line is sent only when a name was obtained; GetDisplayNameSafe
        // returns an empty string when the subclass throws.
        if (!string.IsNullOrWhiteSpace(displayName))
            progress.ReportWithSameRate(
                new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                    $"正在将金蝶实体“{displayName}”添加到{ExternalSourceName}中。"));

        // 转换为外部实体
        var externalEntity =
            await ConvertToExternalEntity(syncEntityState, displayName, jalneLixEntity, null, progress, token);

        // Null means conversion failed and the state is already marked SyncFailed.
        if (externalEntity == null)
        {
            // 跳过
            return;
        }

        // 保存到外部
        var newExternalEntity =
            await SaveExternalEntity(syncEntityState, displayName, externalEntity, progress, token);

        // Null means saving failed and the state is already marked SyncFailed.
        if (newExternalEntity == null)
        {
            //跳过
            return;
        }

        // 更新实体状态信息
        await UpdateSyncEntityStateSyncInfo(syncEntityState, jalneLixEntity, false, newExternalEntity, true, false);
    }

    /// <summary>
    /// Mirror of ProcessJalneLix in the other direction. It converts the external entity into a
    /// fresh JalneLix entity, saves it, and marks only the JalneLix side changed. The saved entity,
    /// not the converted one, is passed on so its assigned id reaches the header.
    /// </summary>
    private async Task ProcessExternal(TSyncEntityState syncEntityState,
        IExtendProgress<AsyncRequestProgress> progress,
        CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // 检查互相同步开关
        if (!m_accountInfoService.IsEntityAddFromExternalEnabled(Account))
        {
            // 跳过同步，并更新状态
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncSkipped, true);

            // 跳过
            return;
        }

        // 加载外部实体
        var externalEntity = await LoadExternalEntity(syncEntityState, progress, token);

        // Null means LoadExternalEntity already marked the state SyncFailed.
        if (externalEntity == null)
        {
            // 跳过
            return;
        }

        // 实体显示名称
        var displayName = GetDisplayNameSafe(externalEntity);

        // Here the display name comes from the external entity.
        if (!string.IsNullOrWhiteSpace(displayName))
            progress.ReportWithSameRate(
                new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                    $"正在将「{displayName}」添加到金蝶中。"));

        // 转换为信息流实体
        var jalneLixEntity =
            await ConvertToJalneLixEntity(syncEntityState, displayName, externalEntity, null, progress, token);

        // Conversion failure is already recorded in the state.
        if (jalneLixEntity == null)
        {
            // 跳过
            return;
        }

        // 保存到信息流
        var newJalneLixEntity = await SaveJalneLixEntity(syncEntityState, displayName, jalneLixEntity, progress, token);

        // Save failure is already recorded in the state.
        if (newJalneLixEntity == null)
        {
            //跳过
            return;
        }

        // 更新实体状态信息
        await UpdateSyncEntityStateSyncInfo(syncEntityState, newJalneLixEntity, true, externalEntity, false, false);
    }

    /// <summary>
    /// Pushes JalneLix changes onto an existing external entity. Both sides must load, and a
    /// missing one has already failed the state. The loaded external entity is handed to the
    /// converter as the target. If the converted result carries a non-default id,
    /// SaveExternalEntity updates; otherwise it creates.
    /// </summary>
    private async Task UpdateToExternal(TSyncEntityState syncEntityState,
        IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // 检查互相同步开关
        if (!m_accountInfoService.IsEntityUpdateFromJalneLixEnabled(Account))
        {
            // 跳过同步，并更新状态
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncSkipped, true);

            // 跳过
            return;
        }

        // 加载信息流实体
        var jalneLixEntity = await LoadJalneLixEntity(syncEntityState, progress, token);

        // Missing JalneLix entity; the state is already failed.
        if (jalneLixEntity == null)
        {
            // 跳过
            return;
        }

        // 加载外部实体
        var externalEntity = await LoadExternalEntity(syncEntityState, progress, token);

        // Missing external entity; the state is already failed.
        if (externalEntity == null)
        {
            // 跳过
            return;
        }

        // 实体显示名称
        var displayName = GetDisplayNameSafe(jalneLixEntity);

        // The name shown is the JalneLix entity's, since it is the source of the update.
        if (!string.IsNullOrWhiteSpace(displayName))
            progress.ReportWithSameRate(
                new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                    $"正在将「{displayName}」更新到{ExternalSourceName}中。"));

        // 转换为外部实体
        var convertedExternalEntity =
            await ConvertToExternalEntity(syncEntityState, displayName, jalneLixEntity, externalEntity, progress, token);

        // Conversion failure is already recorded.
        if (convertedExternalEntity == null)
        {
            // 跳过
            return;
        }

        // 保存到外部
        var newExternalEntity =
            await SaveExternalEntity(syncEntityState, displayName, convertedExternalEntity, progress, token);

        // Save failure is already recorded.
        if (newExternalEntity == null)
        {
            // 跳过
            return;
        }

        // 更新实体状态信息
        await UpdateSyncEntityStateSyncInfo(syncEntityState, jalneLixEntity, false, newExternalEntity, true, false);
    }

    /// <summary>
    /// Deletes the external entity, gated by IsEntityDeleteFromJalneLixEnabled. The final update
    /// passes default for the JalneLix entity with isJalneLixChanged false. As a result the stored
    /// JalneLix header is kept, and only the external header is rebuilt with isDeleteOperation
    /// true.
    /// </summary>
    private async Task ProcessExternalDelete(TSyncEntityState syncEntityState,
        IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // 检查互相同步开关
        if (!m_accountInfoService.IsEntityDeleteFromJalneLixEnabled(Account))
        {
            // 跳过同步，并更新状态
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncSkipped, true);

            // 跳过
            return;
        }

        // 加载外部实体
        var externalEntity = await LoadExternalEntity(syncEntityState, progress, token);

        // The entity is loaded first to confirm it exists and to build the post-delete header from
        // it.
        if (externalEntity == null)
        {
            // 跳过
            return;
        }

        // 实体显示名称
        var displayName = GetDisplayNameSafe(externalEntity);

        // The message names both the entity and the external source.
        if (!string.IsNullOrWhiteSpace(displayName))
            progress.ReportWithSameRate(
                new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                    $"正在删除实体「{displayName}」（{ExternalSourceName}）。"));

        // 删除外部实体
        if (!await DeleteExternalEntity(syncEntityState, displayName, externalEntity, progress, token))
            return;

        // 更新实体状态信息
        await UpdateSyncEntityStateSyncInfo(
            syncEntityState, default, false, externalEntity, true, true);
    }

    #region impl DefaultSyncEntityService<TJalneLixId, TJalneLixHeader, TJalneLixEntity, TExternalId, TExternalHeader, TExternalEntity>

    /// <summary>
    /// 更新到金蝶
    /// </summary>
    protected virtual async Task UpdateToJalneLix(TSyncEntityState syncEntityState,
        IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
    {
        // Overridable handler for UpdateJalneLix. It loads the external entity first, then the
        // JalneLix entity, converts the external data onto the loaded JalneLix entity, saves, and
        // records only the JalneLix side as changed.
        token.ThrowIfCancellationRequested();

        // 检查互相同步开关
        if (!m_accountInfoService.IsEntityUpdateFromExternalEnabled(Account))
        {
            // 跳过同步，并更新状态
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncSkipped, true);

            // 跳过
            return;
        }

        // 加载外部实体
        var externalEntity = await LoadExternalEntity(syncEntityState, progress, token);

        // Missing external entity; the state is already failed.
        if (externalEntity == null)
        {
            // 跳过
            return;
        }

        // 加载信息流实体
        var jalneLixEntity = await LoadJalneLixEntity(syncEntityState, progress, token);

        // Missing JalneLix entity; the state is already failed.
        if (jalneLixEntity == null)
        {
            // 跳过
            return;
        }

        // 实体显示名称
        var displayName = GetDisplayNameSafe(externalEntity);

        // The name comes from the external entity, which is the source of this update.
        if (!string.IsNullOrWhiteSpace(displayName))
            progress.ReportWithSameRate(
                new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                    $"正在将「{displayName}」更新到金蝶中。"));

        // 转换为信息流实体
        var convertedJalneLixEntity =
            await ConvertToJalneLixEntity(syncEntityState, displayName, externalEntity, jalneLixEntity, progress, token);

        // Conversion failure is already recorded.
        if (convertedJalneLixEntity == null)
        {
            // 跳过
            return;
        }

        // 保存到信息流
        var newJalneLixEntity =
            await SaveJalneLixEntity(syncEntityState, displayName, convertedJalneLixEntity, progress, token);

        // Save failure is already recorded.
        if (newJalneLixEntity == null)
        {
            // 跳过
            return;
        }

        // 更新实体状态信息
        await UpdateSyncEntityStateSyncInfo(syncEntityState, newJalneLixEntity, true, externalEntity, false, false);
    }

    /// <summary>
    /// 从金蝶删除
    /// </summary>
    protected virtual async Task DeleteFromJalneLix(TSyncEntityState syncEntityState,
        IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
    {
        // Overridable handler for DeleteJalneLix, gated by IsEntityDeleteFromExternalEnabled. The
        // entity is loaded before deletion to confirm it exists and to give its id and header data
        // afterwards.
        token.ThrowIfCancellationRequested();

        // 检查互相同步开关
        if (!m_accountInfoService.IsEntityDeleteFromExternalEnabled(Account))
        {
            // 跳过同步，并更新状态
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncSkipped, true);

            // 跳过
            return;
        }

        // 加载信息流实体
        var jalneLixEntity = await LoadJalneLixEntity(syncEntityState, progress, token);

        // Missing entity; the state is already failed.
        if (jalneLixEntity == null)
        {
            // 跳过
            return;
        }

        // 实体显示名称
        var displayName = GetDisplayNameSafe(jalneLixEntity);

        // Progress is reported only when a display name is available.
        if (!string.IsNullOrWhiteSpace(displayName))
            progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                $"正在删除金蝶的实体“{displayName}”。"));

        // 删除信息流实体
        if (!await DeleteJalneLixEntity(syncEntityState, displayName, jalneLixEntity, progress, token))
            return;

        // 更新实体状态信息
        await UpdateSyncEntityStateSyncInfo(syncEntityState, jalneLixEntity, true, default, false, true);
    }

    /// <summary>
    /// Loads the JalneLix entity whose id the state holds. A missing entity and a thrown exception
    /// are handled the same way: log, report progress, mark a clone SyncFailed and unstable, and
    /// return default. For this class type default is null, which is all callers test for.
    /// </summary>
    private async Task<TJalneLixEntity> LoadJalneLixEntity(TSyncEntityState syncEntityState,
        IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // Read before the try so both failure messages can include the id.
        var jalneLixId = GetJalneLixId(syncEntityState);

        try
        {
            var jalneLixEntity = await m_syncJalneLixEntityService.Get(Account, jalneLixId);

            if (jalneLixEntity == null)
            {
                m_logger.LogError("检索同步实体状态的信息流实体不存在。{Type} {JalneLixId}",
                    GetType().Name, jalneLixId);

                progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                    $"算繁管理侧实体“{jalneLixId}”不存在。"));

                // SyncFailed
                await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

                // Returning null here stops the calling path without throwing.
                return default;
            }

            return jalneLixEntity;
        }
        catch (Exception ex)
        {
            // The exception is logged in full; the progress text carries only its message.
            m_logger.LogError(ex, "加载同步实体状态的信息流实体时异常。");

            progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                $"""
                 加载算繁管理实体状态失败。
                 实体状态Id：{jalneLixId}
                 异常信息：{ex.Message}
                 """));

            // SyncFailed
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

            // Same null contract as the not-found branch.
            return default;
        }
    }

    /// <summary>
    /// 加载外部源实体
    /// </summary>
    protected virtual async Task<TExternalEntity> LoadExternalEntity(TSyncEntityState syncEntityState,
        IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
    {
        // Wraps the overridable one-argument overload with the same not-found and exception
        // handling as LoadJalneLixEntity.
        token.ThrowIfCancellationRequested();

        // Read here only for the messages; the inner overload reads the id again itself.
        var externalId = GetExternalId(syncEntityState);

        try
        {
            // Overload resolution picks the one-argument version, so a subclass override of it is
            // used by every path.
            var externalEntity = await LoadExternalEntity(syncEntityState);

            if (externalEntity == null)
            {
                m_logger.LogError("检索同步实体状态的外部实体不存在。{Type} {ExternalId}",
                    GetType().Name, externalId);

                progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                    $"算繁管理侧实体“{externalId}”不存在。"));

                // SyncFailed
                await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

                // Null stops the caller; the state has been marked SyncFailed and unstable.
                return default;
            }

            return externalEntity;
        }
        catch (Exception ex)
        {
            m_logger.LogError(ex, "加载同步实体状态的外部实体时异常。");

            progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                $"""
                 加载外部实体失败。
                 实体Id：{externalId}
                 异常信息：{ex.Message}
                 """));

            // SyncFailed
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

            // Any exception from the override ends up here rather than escaping Sync.
            return default;
        }
    }

    /// <summary>
    /// 加载外部源实体
    /// </summary>
    protected virtual async Task<TExternalEntity> LoadExternalEntity(TSyncEntityState syncEntityState)
    {
        // Plain fetch with no error handling; exceptions propagate to the wrapper's catch.
        var externalId = GetExternalId(syncEntityState);
        var externalEntity = await m_syncExternalEntityService.Get(Account, externalId);
        return externalEntity;
    }

    /// <summary>
    /// Converts external data to a JalneLix entity. A null jalneLixEntity means a new one is built;
    /// a loaded one is given as the target to update. A null result and an exception both end in
    /// SyncFailed and a null return.
    /// </summary>
    private async Task<TJalneLixEntity> ConvertToJalneLixEntity(TSyncEntityState syncEntityState,
        string entityDisplayName, TExternalEntity externalEntity, TJalneLixEntity jalneLixEntity,
        IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // The external id from the state is used only in the log and progress messages.
        var externalId = GetExternalId(syncEntityState);

        try
        {
            var newJalneLixEntity =
                await m_syncEngineConvertService.ConvertExternalToJalneLix(externalEntity, jalneLixEntity);

            if (newJalneLixEntity == null)
            {
                m_logger.LogError("转换系统间数据实体失败。{EntityDisplayName} {Type} {ExternalId}",
                    entityDisplayName, GetType().Name, externalId);

                progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                    $"“{entityDisplayName}”（Id：{externalId}）转换失败。"));

                // SyncFailed
                await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

                // Null tells the calling path to stop.
                return null;
            }

            return newJalneLixEntity;
        }
        catch (Exception ex)
        {
            m_logger.LogError(ex, "保存系统间数据实体失败。");

            progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                $"""
                 保存“{entityDisplayName}”（Id：{externalId}）失败。
                 异常信息：{ex.Message}
                 """));

            // SyncFailed
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

            // This catch marks the state SyncFailed and then returns null, so the flow stops
            // here. The external-direction converter does the same, and its flow simply stops.
            return null;
        }
    }

    /// <summary>
    /// Counterpart for the other direction. It takes an optional existing external entity as the
    /// target and uses the JalneLix id from the state in messages.
    /// </summary>
    private async Task<TExternalEntity> ConvertToExternalEntity(TSyncEntityState syncEntityState,
        string entityDisplayName, TJalneLixEntity jalneLixEntity, TExternalEntity externalEntity,
        IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var jalneLixId = GetJalneLixId(syncEntityState);

        try
        {
            var newExternalEntity =
                await m_syncEngineConvertService.ConvertJalneLixToExternal(jalneLixEntity, externalEntity);

            if (newExternalEntity == null)
            {
                m_logger.LogError("转换系统间数据实体失败。{EntityDisplayName} {Type} {JalneLixId}",
                    entityDisplayName, GetType().Name, jalneLixId);

                progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                    $"“{entityDisplayName}”（金蝶Id：{jalneLixId}）转换失败。"));

                // SyncFailed
                await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

                // Null tells the calling path to stop.
                return null;
            }

            return newExternalEntity;
        }
        catch (Exception ex)
        {
            m_logger.LogError(ex, "保存系统间数据实体失败。");

            progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                $"""
                 保存“{entityDisplayName}”（金蝶Id：{jalneLixId}）失败。
                 异常信息：{ex.Message}
                 """));

            // SyncFailed
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

            // The state is already failed; the caller only needs to return.
            return null;
        }
    }

    /// <summary>
    /// Chooses between create and update by the id of the entity being saved. An id that IsDefault
    /// accepts goes to Save; any other id goes to the overridable UpdateExternalEntity. For
    /// example, a converted entity with no id yet is created, while one carrying an existing
    /// external id is updated.
    /// </summary>
    private async Task<TExternalEntity> SaveExternalEntity(TSyncEntityState syncEntityState, string entityDisplayName,
        TExternalEntity externalEntity, IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var jalneLixId = GetJalneLixId(syncEntityState);
        // Taken from the converted entity, not from the state, so whatever id the converter sets
        // decides the branch.
        var externalId = GetId(externalEntity);

        try
        {
            var newExternalEntity = externalId.IsDefault()
                ? await m_syncExternalEntityService.Save(Account, externalEntity)
                : await UpdateExternalEntity(syncEntityState, externalEntity);

            // A null from either Save or Update is treated as a failed save.
            if (newExternalEntity == null)
            {
                m_logger.LogError("保存系统间数据实体失败。{EntityDisplayName} {Type} {JalneLixId}",
                    entityDisplayName, GetType().Name, jalneLixId);

                progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                    $"保存“{entityDisplayName}”（金蝶Id：{jalneLixId}，{ExternalSourceName}Id：{externalId}）失败。"));

                // SyncFailed
                await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

                return null;
            }

            return newExternalEntity;
        }
        catch (Exception ex)
        {
            m_logger.LogError(ex, "保存系统间数据实体时异常。{JalneLixId}", syncEntityState.CurrentJalneLixHeader.Id);

            progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                $"""
                 保存“{entityDisplayName}”（{ExternalSourceName}Id：{externalId}，金蝶Id：{jalneLixId}）失败。
                 异常信息：{ex.Message}
                 """));

            // SyncFailed
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

            // Null stops the calling path; the state is already failed.
            return null;
        }
    }

    /// <summary>
    /// Same create-or-update choice for the JalneLix side, except that update calls the JalneLix
    /// service directly with no overridable hook.
    /// </summary>
    private async Task<TJalneLixEntity> SaveJalneLixEntity(TSyncEntityState syncEntityState, string entityDisplayName,
        TJalneLixEntity jalneLixEntity, IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var externalId = GetExternalId(syncEntityState);
        // The id of the converted entity picks Save for a default id and Update otherwise.
        var jalneLixId = GetId(jalneLixEntity);

        try
        {
            var newJalneLixEntity = jalneLixId.IsDefault()
                ? await m_syncJalneLixEntityService.Save(Account, jalneLixEntity)
                : await m_syncJalneLixEntityService.Update(Account, jalneLixEntity);

            if (newJalneLixEntity == null)
            {
                m_logger.LogError("保存系统间数据实体失败。{EntityDisplayName} {Type} {ExternalId}",
                    entityDisplayName, GetType().Name, externalId);

                progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                    $"保存“{entityDisplayName}”（{ExternalSourceName}Id：{externalId}，金蝶Id：{jalneLixId}）失败。"));

                // SyncFailed
                await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

                // Null stops the caller after the failure has been recorded.
                return null;
            }

            return newJalneLixEntity;
        }
        catch (Exception ex)
        {
            m_logger.LogError(ex, "保存系统间数据实体时异常。");

            progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                $"""
                 保存“{entityDisplayName}”（{ExternalSourceName}Id：{externalId}，金蝶Id：{jalneLixId}）失败。
                 异常信息：{ex.Message}
                 """));

            // SyncFailed
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

            // Exceptions are absorbed here; the caller sees only null.
            return null;
        }
    }

    /// <summary>
    /// 保存到外部源
    /// </summary>
    protected virtual async Task<TExternalEntity> UpdateExternalEntity(TSyncEntityState syncEntityState,
        TExternalEntity externalEntity)
    {
        // Default update ignores the state argument and sends the entity to the external service.
        var newExternalEntity = await m_syncExternalEntityService.Update(Account, externalEntity);
        return newExternalEntity;
    }

    /// <summary>
    /// 删除信息流实体
    /// </summary>
    private async Task<bool> DeleteJalneLixEntity(TSyncEntityState syncEntityState, string entityDisplayName,
        TJalneLixEntity jalneLixEntity, IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
    {
        // Deletes by the id of the loaded entity. Returns true on success. On an exception it
        // returns false after marking the state SyncFailed; any value returned by Delete is
        // discarded.
        token.ThrowIfCancellationRequested();

        var jalneLixId = GetId(jalneLixEntity);

        try
        {
            await m_syncJalneLixEntityService.Delete(Account, jalneLixId);

            return true;
        }
        catch (Exception ex)
        {
            m_logger.LogError(ex, "删除算繁管理删数据实体失败。");

            progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                $"""
                 删除“{entityDisplayName}”（金蝶Id：{jalneLixId}）算繁管理实体失败。
                 异常信息：{ex.Message}
                 """));

            // SyncFailed
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

            // False makes DeleteFromJalneLix return without touching headers.
            return false;
        }
    }

    /// <summary>
    /// 删除外部源实体
    /// </summary>
    private async Task<bool> DeleteExternalEntity(TSyncEntityState syncEntityState, string entityDisplayName,
        TExternalEntity externalEntity, IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
    {
        // External counterpart that deletes through the overridable DeleteExternalEntity(state,
        // id), so a subclass can change how removal is done.
        token.ThrowIfCancellationRequested();

        var externalId = GetId(externalEntity);

        try
        {
            // Overload resolution picks the two-argument virtual method by its TExternalId
            // parameter.
            await DeleteExternalEntity(syncEntityState, externalId);

            return true;
        }
        catch (Exception ex)
        {
            m_logger.LogError(ex, "删除外部数据实体失败。");

            progress.ReportWithSameRate(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 0,
                $"""
                 删除“{entityDisplayName}”（{ExternalSourceName}Id：{externalId}）失败。
                 异常信息：{ex.Message}
                 """));

            // SyncFailed
            await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncFailed, false);

            // False makes ProcessExternalDelete return without updating headers.
            return false;
        }
    }

    /// <summary>
    /// 从外部源删除
    /// </summary>
    protected virtual async Task DeleteExternalEntity(TSyncEntityState syncEntityState, TExternalId externalId)
    {
        // Default removal by id; exceptions propagate to the bool-returning wrapper.
        await m_syncExternalEntityService.Delete(Account, externalId);
    }

    /// <summary>
    /// 更新实体状态信息
    /// </summary>
    protected virtual async Task UpdateSyncEntityStateSyncInfo(TSyncEntityState syncEntityState,
        TJalneLixEntity jalneLixEntity, bool isJalneLixChanged,
        TExternalEntity externalEntity, bool isExternalChanged, bool isDeleteOperation)
    {
        // 克隆
        var newSyncEntityState = m_syncEngineEntityStateService.CloneSyncEntityState(syncEntityState);

        // ApplySyncInfo changes only the clone, so the caller's state object keeps its previous
        // values.
        var (isJalneLixIdChanged, isExternalIdChanged) = ApplySyncInfo(newSyncEntityState, jalneLixEntity,
            isJalneLixChanged, externalEntity, isExternalChanged, isDeleteOperation);

        // No clone is needed because this state is already a clone. Each caller in this class
        // passes one changed flag as true, so ApplySyncInfo sets IsStable false. Comparing that
        // with isStable true then always differs, which means the new headers are always saved and
        // the state is set stable again.
        await MarkSyncEntityState(newSyncEntityState, false, SyncEntityState.SyncSuccess, true,
            isJalneLixIdChanged, isExternalIdChanged);
    }

    /// <summary>
    /// Writes the result into the cloned state. It marks the pair as paired and synced, replaces
    /// the header only on a changed side, and records the last-sync removal flags and timestamps.
    /// It returns the id-change flags for SaveOrUpdate.
    /// </summary>
    private (bool isJalneLixIdChanged, bool isExternalIdChanged) ApplySyncInfo(TSyncEntityState newSyncEntityState,
        TJalneLixEntity jalneLixEntity, bool isJalneLixChanged,
        TExternalEntity externalEntity, bool isExternalChanged, bool isDeleteOperation)
    {
        // 是否配对（暂时不根据Id判断）
        newSyncEntityState.IsPaired = true;

        // 信息流实体头
        var (newJalneLixHeader, isJalneLixIdChanged) =
            GetJalneLixHeader(newSyncEntityState, jalneLixEntity, isJalneLixChanged, isDeleteOperation);

        // Assigned before the external header is built, so an overridden GetExternalHeader sees
        // the new JalneLix header.
        newSyncEntityState.CurrentJalneLixHeader = newJalneLixHeader;

        // 外部实体头
        var (newExternalHeader, isExternalIdChanged) =
            GetExternalHeader(newSyncEntityState, externalEntity, isExternalChanged, isDeleteOperation);

        // Both headers are in place before the removal flags and timestamps below are read through
        // the state service.
        newSyncEntityState.CurrentExternalHeader = newExternalHeader;

        // 两个变动
        if (isJalneLixChanged
            || isExternalChanged)
        {
            // 不完全稳定
            newSyncEntityState.IsStable = false;
        }

        // Set on every successful path, including deletes.
        newSyncEntityState.IsSynced = true;

        // 上次同步信息流删除状态，最后一次同步来源删除状态
        newSyncEntityState.LastSyncJalneLixIsRemoved = GetJalneLixIsRemoved(newSyncEntityState);
        // Read back from the updated clone, so it reflects the header just assigned whenever the
        // state service takes it from there.
        newSyncEntityState.LastSyncJalneLixTimestamp = GetJalneLixDateTime(newSyncEntityState);

        // 信息流和外部平台，一个删除
        newSyncEntityState.LastSyncExternalIsRemoved = GetExternalIsRemoved(newSyncEntityState);
        // Same for the external side; a delete on either side is captured here.
        newSyncEntityState.LastSyncExternalTimestamp = GetExternalDateTime(newSyncEntityState);

        // These flags tell SaveOrUpdate whether a stored id has moved.
        return (isJalneLixIdChanged, isExternalIdChanged);
    }

    /// <summary>
    /// 保存实体的同步状态（仅当发生变化时）
    /// </summary>
    /// <param name="syncEntityState">实体的同步状态</param>
    /// <param name="isNeedClone">是否需要先克隆状态</param>
    /// <param name="state">实体同步状态</param>
    /// <param name="isStable">最近同步记录不存在差异</param>
    /// <param name="isJalneLixIdChanged">信息流Id已更新</param>
    /// <param name="isExternalIdChanged">外部Id已更新</param>
    protected async Task MarkSyncEntityState(TSyncEntityState syncEntityState, bool isNeedClone,
        SyncEntityState state, bool isStable, bool isJalneLixIdChanged = false, bool isExternalIdChanged = false)
    {
        // 如果不相同再处理
        if (!Equals(syncEntityState.LastCircleEntityState, state)
            || !Equals(syncEntityState.IsStable, isStable))
        {
            // Reached only when status or stability differs; marking an already SyncFailed,
            // unstable state as SyncFailed, unstable again saves nothing. With isNeedClone set,
            // the caller's instance keeps its old status; without it, the passed state is changed
            // in place.
            var newSyncEntityState =
                isNeedClone ? m_syncEngineEntityStateService.CloneSyncEntityState(syncEntityState) : syncEntityState;

            // Status and stability are the only fields this method changes.
            newSyncEntityState.LastCircleEntityState = state;
            newSyncEntityState.IsStable = isStable;

            // The id-change flags default to false, so status-only writes never report an id move.
            await m_syncEngineEntityStateService.SaveOrUpdate(newSyncEntityState, isJalneLixIdChanged,
                isExternalIdChanged);
        }
    }

    /// <summary>
    /// 跳过从金蝶添加（<see cref="ISyncAccountInfoService.IsEntityAddFromJalneLixEnabled"/> 未启用）
    /// </summary>
    /// <param name="syncEntityState">实体的同步状态</param>
    private async Task SkipSyncOnAutoAddFromJalneLixDisabled(TSyncEntityState syncEntityState)
    {
        // 跳过同步，并更新状态
        await MarkSyncEntityState(syncEntityState, true, SyncEntityState.SyncSuccess, true);
    }

    #endregion

    #region (JalneLix)header

    /// <summary>
    /// Builds the JalneLix header for the clone. An unchanged side keeps its current header and
    /// reports no id change. A changed side gets a header built by the service, and an id change is
    /// reported only when the state already held a non-default id that differs from the entity's.
    /// For example, a default stored id (first pairing) gives false, while stored id A against
    /// entity id B gives true.
    /// </summary>
    private (TJalneLixHeader newJalneLixHeader, bool isIdChanged) GetJalneLixHeader(TSyncEntityState syncEntityState,
        TJalneLixEntity jalneLixEntity,
        bool isJalneLixChanged, bool isDeleteOperation)
    {
        if (isJalneLixChanged)
        {
            // For deletes the header is built with isDeleteOperation true from the entity loaded
            // before removal.
            var jalneLixHeader = m_syncJalneLixEntityService.GetEntityHeader(Account, jalneLixEntity, isDeleteOperation);

            // ApplySyncInfo assigns the new header only after this returns, so the state still
            // holds its previous values here.
            var oldJalneLixId = GetJalneLixId(syncEntityState);
            // IsDefault guards the first pairing so that a newly created entity is not reported as
            // an id change.
            var isIdChanged = !oldJalneLixId.IsDefault() && !oldJalneLixId.Equals(GetId(jalneLixEntity));

            return (jalneLixHeader, isIdChanged);
        }

        // Unchanged side: the existing header object is reused as is.
        return (syncEntityState.CurrentJalneLixHeader, false);
    }

    #endregion

    #region (External)header

    /// <summary>
    /// 取得外部实体的头
    /// </summary>
    protected virtual (TExternalHeader newExternalHeader, bool isIdChanged) GetExternalHeader(
        TSyncEntityState syncEntityState,
        TExternalEntity externalEntity, bool isExternalChanged, bool isDeleteOperation)
    {
        // Overridable external counterpart of GetJalneLixHeader, with the same rules for the
        // header and the id-change flag.
        if (isExternalChanged)
        {
            var externalHeader =
                m_syncExternalEntityService.GetEntityHeader(Account, externalEntity, isDeleteOperation);

            var oldExternalId = GetExternalId(syncEntityState);
            // A default stored id, such as after a first create, never counts as a change; only a
            // real replacement of one id by another does.
            var isIdChanged = !oldExternalId.IsDefault() && !oldExternalId.Equals(GetId(externalEntity));

            return (externalHeader, isIdChanged);
        }

        // Unchanged side keeps the current header and reports no id change.
        return (syncEntityState.CurrentExternalHeader, false);
    }

    #endregion

    #region Get/Set Field

    /// <summary>
    /// Entity ids always come from the side's entity service, never from the entity type itself.
    /// </summary>
    private TJalneLixId GetId(TJalneLixEntity jalneLixEntity)
    {
        return m_syncJalneLixEntityService.GetId(jalneLixEntity);
    }

    /// <summary>
    /// Same for external entities; SaveExternalEntity relies on this to choose between create and
    /// update.
    /// </summary>
    private TExternalId GetId(TExternalEntity externalEntity)
    {
        return m_syncExternalEntityService.GetId(externalEntity);
    }

    /// <summary>
    /// State-based accessors delegate to the state service, which decides where in the state each
    /// value is kept.
    /// </summary>
    private TJalneLixId GetJalneLixId(TSyncEntityState syncEntityState)
    {
        return m_syncEngineEntityStateService.GetJalneLixId(syncEntityState);
    }

    private TExternalId GetExternalId(TSyncEntityState syncEntityState)
    {
        return m_syncEngineEntityStateService.GetExternalId(syncEntityState);
    }

    /// <summary>
    /// Used only by ApplySyncInfo, after the new headers are set.
    /// </summary>
    private DateTime GetJalneLixDateTime(TSyncEntityState syncEntityState)
    {
        return m_syncEngineEntityStateService.GetJalneLixDateTime(syncEntityState);
    }

    private DateTime GetExternalDateTime(TSyncEntityState syncEntityState)
    {
        return m_syncEngineEntityStateService.GetExternalDateTime(syncEntityState);
    }

    /// <summary>
    /// Also used only by ApplySyncInfo for the last-sync removal flags.
    /// </summary>
    private bool GetJalneLixIsRemoved(TSyncEntityState syncEntityState)
    {
        return m_syncEngineEntityStateService.GetJalneLixIsRemoved(syncEntityState);
    }

    private bool GetExternalIsRemoved(TSyncEntityState syncEntityState)
    {
        return m_syncEngineEntityStateService.GetExternalIsRemoved(syncEntityState);
    }

    /// <summary>
    /// Never lets an exception from the subclass's GetDisplayName escape. It logs and returns an
    /// empty string, which suppresses the named progress line; later messages that embed the name
    /// show it blank, and the sync continues.
    /// </summary>
    private string GetDisplayNameSafe(TJalneLixEntity jalneLixEntity)
    {
        try
        {
            return GetDisplayName(jalneLixEntity);
        }
        catch (Exception ex)
        {
            m_logger.LogError(ex, "获取实体显示名称异常。");
            return string.Empty;
        }
    }

    /// <summary>
    /// Same protection for external entities; the empty-string result does not stop the sync.
    /// </summary>
    private string GetDisplayNameSafe(TExternalEntity externalEntity)
    {
        try
        {
            return GetDisplayName(externalEntity);
        }
        catch (Exception ex)
        {
            m_logger.LogError(ex, "获取实体显示名称异常。");
            return string.Empty;
        }
    }

    /// <summary>
    /// 获取算繁管理实体显示名称
    /// </summary>
    protected abstract string GetDisplayName(TJalneLixEntity jalneLixEntity);

    /// <summary>
    /// 获取外部实体显示名称
    /// </summary>
    protected abstract string GetDisplayName(TExternalEntity externalEntity);

    #endregion
}
