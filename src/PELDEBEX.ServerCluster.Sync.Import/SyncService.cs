/*
 * Runs one account's sync as a fixed pipeline: create an engine through the injected factory, load
 * the starting sync info from the subclass, initialize the engine, analyze and sync, then hand the
 * resulting info back to the subclass for storage. Subclasses supply the entity name and how sync
 * info is read and written; the account-info service decides whether the run happens at all. Each
 * stage is wrapped separately, so a failure or cancellation in any stage produces one terminal
 * progress report and stops the later stages.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public abstract class SyncService<TSyncInfo> : ISyncService
    {
        /// <summary>
        /// The logger is created once per instance from the type that declares this initializer, so
        /// its category is this base class rather than the concrete subclass.
        /// </summary>
        private readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly ISyncEngineServiceFactory<TSyncInfo> _syncEngineServiceFactory;
        private readonly ISyncAccountInfoService _syncAccountInfoService;

        protected SyncService(ISyncEngineServiceFactory<TSyncInfo> syncEngineServiceFactory, ISyncAccountInfoService syncAccountInfoService)
        {
            _syncEngineServiceFactory = syncEngineServiceFactory;
            _syncAccountInfoService = syncAccountInfoService;
        }

        /// <summary>
        /// Nothing is reported when either gate is false; the method simply returns. Otherwise
        /// progress goes from a 0/100 Running report to one final 100/100 report (Succeed,
        /// Cancelled or Error), and errors are logged and reported rather than rethrown.
        /// </summary>
        public virtual async Task Sync(AccountBase account, IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
        {
            if (IsSyncEnabled(account) && IsEntitySyncEnabled(account))
            {
                progress.Report(
                    new AsyncRequestProgress(
                        AsyncRequestStatus.Running,
                        0,
                        100,
                        $"Accounts sync preparing. Getting {GetEntityTypeName()} information..."));

                ISyncEngineService<TSyncInfo> syService;

                try
                {
                    // Checked before each awaited stage so a cancellation requested between stages
                    // skips the next stage and lands in that stage's Cancelled branch.
                    token.ThrowIfCancellationRequested();
                    syService = await _syncEngineServiceFactory.Create();
                }
                catch (OperationCanceledException)
                {
                    progress.Report(
                        new AsyncRequestProgress(
                            AsyncRequestStatus.Cancelled,
                            100,
                            100,
                            $"The operation is cancelled. {Environment.NewLine}"));
                    return;
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Creating TSyncService error");

                    progress.Report(
                        new AsyncRequestProgress(
                            AsyncRequestStatus.Error,
                            100,
                            100,
                            $"The operation encounters error: {ex.Message}{Environment.NewLine}"));
                    return;
                }

                TSyncInfo baseSyncInfo;

                try
                {
                    token.ThrowIfCancellationRequested();
                    baseSyncInfo = await GetBaseSyncInfo(account);

                    // Throwing here, inside the try, routes a null result to the general catch
                    // below, which logs it and reports Error with this message.
                    if (baseSyncInfo == null)
                    {
                        throw new ApplicationException("Sync information can not be null when starting");
                    }
                }
                catch (OperationCanceledException)
                {
                    progress.Report(
                        new AsyncRequestProgress(
                            AsyncRequestStatus.Cancelled,
                            100,
                            100,
                            $"The operation is cancelled. {Environment.NewLine}"));
                    return;
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Getting base sync information error");

                    progress.Report(
                        new AsyncRequestProgress(
                            AsyncRequestStatus.Error,
                            100,
                            100,
                            $"The operation encounters error: {ex.Message}{Environment.NewLine}"));
                    return;
                }

                // Unlike the other checks, this one sits outside any try, so a cancellation at
                // this point propagates to the caller as OperationCanceledException instead of
                // being reported as Cancelled.
                token.ThrowIfCancellationRequested();

                try
                {
                    // The engine receives the account, starting info, progress sink and token
                    // here; AnalyzeAndSync depends on this having completed.
                    await syService.Init(account, baseSyncInfo, progress, token);
                }
                catch (OperationCanceledException)
                {
                    progress.Report(
                        new AsyncRequestProgress(
                            AsyncRequestStatus.Cancelled,
                            100,
                            100,
                            $"The operation is cancelled. {Environment.NewLine}"));
                    return;
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "{Type} SyncAndAnalyze error", GetType());

                    progress.Report(
                        new AsyncRequestProgress(
                            AsyncRequestStatus.Error,
                            100,
                            100,
                            $"The operation encounters error: {ex.Message}{Environment.NewLine}"));
                    return;
                }

                try
                {
                    token.ThrowIfCancellationRequested();
                    // The returned flag controls whether the synced info is saved: true skips the
                    // save below, but the run still ends with a Succeed report.
                    bool isSyncing = await syService.AnalyzeAndSync(progress, token);

                    // Checked again after the long-running stage so a cancellation during it
                    // prevents the save, rather than persisting info from a cancelled run.
                    token.ThrowIfCancellationRequested();

                    if (!isSyncing)
                    {
                        // The updated info is read back from the engine and passed to the
                        // subclass, so persistence stays in UpdateSyncInfo and not in the engine.
                        var syncedInfo = await syService.GetSyncedInfo(false);
                        await UpdateSyncInfo(account, syncedInfo);
                    }
                }
                catch (OperationCanceledException)
                {
                    progress.Report(
                        new AsyncRequestProgress(
                            AsyncRequestStatus.Cancelled,
                            100,
                            100,
                            $"The operation is cancelled. {Environment.NewLine}"));
                    return;
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "{Type} SyncAndAnalyze error", GetType());

                    progress.Report(
                        new AsyncRequestProgress(
                            AsyncRequestStatus.Error,
                            100,
                            100,
                            $"The operation encounters error: {ex.Message}{Environment.NewLine}"));
                    return;
                }

                progress.Report(
                    new AsyncRequestProgress(
                        AsyncRequestStatus.Succeed,
                        100,
                        100,
                        $"{GetEntityTypeName()} synchronization is done.{Environment.NewLine}"));
            }
        }

        /// <summary>
        /// Virtual so a subclass can replace the account-level gate; by default it defers to the
        /// injected account-info service.
        /// </summary>
        protected virtual bool IsSyncEnabled(AccountBase account) => _syncAccountInfoService.IsSyncEnabled(account);

        protected virtual bool IsEntitySyncEnabled(AccountBase account) => _syncAccountInfoService.IsEntitySyncEnabled(account);

        /// <summary>
        /// Must return the info the engine starts from; a null result aborts the run with an Error
        /// report.
        /// </summary>
        protected abstract Task<TSyncInfo> GetBaseSyncInfo(AccountBase account);

        protected abstract Task UpdateSyncInfo(AccountBase account, TSyncInfo syncInfo);

        protected abstract string GetEntityTypeName();
    }
}
