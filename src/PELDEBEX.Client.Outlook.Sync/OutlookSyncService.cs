/*
 * Runs an Outlook synchronization for one account by walking the entity types the parameter
 * service offers and syncing each in turn. Sync first initializes the config service for the
 * account. For each type with a non-null parameter, SyncEntity builds the config, skips disabled
 * types, runs the parameter's sync service and stores the result with its new timestamps. One type
 * failing is logged and reported without stopping later types, while cancellation of the caller's
 * token ends the whole run.
 */
using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Client.Global;
using PELDEBEX.Utils.Collection;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    using Global = PELDEBEX.Client.Global; // the desktop client's, not the Outlook agent's PELDEBEX.Client.Outlook.Global

    public class OutlookSyncService : IOutlookSyncService
    {
        private readonly ILogger _logger;

        private readonly IOutlookSyncParamService _outlookSyncParamService;
        private readonly IOutlookSyncResultService _outlookSyncResultService;
        private readonly IOutlookSyncConfigService _outlookSyncConfigService;

        public OutlookSyncService(ILoggerFactory loggerFactory,
            IOutlookSyncParamService outlookSyncParamService,
            IOutlookSyncResultService outlookSyncResultService,
            IOutlookSyncConfigService outlookSyncConfigService)
        {
            _logger = loggerFactory.CreateLogger<OutlookSyncService>();

            _outlookSyncParamService = outlookSyncParamService;
            _outlookSyncResultService = outlookSyncResultService;
            _outlookSyncConfigService = outlookSyncConfigService;
        }

        /// <summary>
        /// True only when the logged-in user has Execute right on the Email, Calendar and Note
        /// entities and on the Email and Calendar items, and the MSOutlookSync client feature is
        /// enabled; the &amp;&amp; chain stops at the first check that fails.
        /// </summary>
        public bool HasLicense()
        {
            return Access.Cache.Shared.PermissionDB.IsAuthorized(new OwnerEntity(EntityType.Email, Global.Global.LoginUserId), AccessRight.Execute) &&
                   Access.Cache.Shared.PermissionDB.IsAuthorized(new OwnerEntity(EntityType.Calendar, Global.Global.LoginUserId), AccessRight.Execute) &&
                   Access.Cache.Shared.PermissionDB.IsAuthorized(new OwnerEntity(EntityType.Note, Global.Global.LoginUserId), AccessRight.Execute) &&
                   Access.Cache.Shared.PermissionDB.IsAuthorized(new OwnerItem(ItemType.Email, Global.Global.LoginUserId), AccessRight.Execute) &&
                   Access.Cache.Shared.PermissionDB.IsAuthorized(new OwnerItem(ItemType.Calendar, Global.Global.LoginUserId), AccessRight.Execute) &&
                   Global.Global.IsEnabled(ClientFeatureType.MSOutlookSync);
        }

        public void Sync(OutlookAccount account, IProgress<AsyncRequestProgress> progress = null, System.Threading.CancellationToken token = default)
        {
            // Account initialization happens once, before any entity type is processed.
            _outlookSyncConfigService.Initialize(account);

            if (progress != null)
            {
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 0, 100, "Run Outlook Synchronization"));
            }

            foreach (var syncEntityType in _outlookSyncParamService.EntityTypes)
            {
                var param = _outlookSyncParamService.GetOutlookSyncParam(syncEntityType);
                // A type without a parameter is skipped with no log or progress report.
                if (param is null)
                    continue;

                SyncEntity(account, param, progress, token);
            }

            if (progress != null)
            {
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Complete, 100, 100,
                    "Run Outlook Synchronization"));
            }
        }

        private void SyncEntity(OutlookAccount account, OutlookSyncParam param,
            IProgress<AsyncRequestProgress> progress = null, System.Threading.CancellationToken token = default)
        {
            try
            {
                // Checked at the start of each type, so a cancellation requested while one type
                // runs stops the loop no later than the next type.
                token.ThrowIfCancellationRequested();

                var syncConfigBasic = param.AccountSyncConfigFunc(account);
                _outlookSyncResultService.GetSyncResult(account, param.SyncEntityType, syncConfigBasic);
                var syncConfig = _outlookSyncConfigService.BuildOutlookSyncConfig(account, param, syncConfigBasic);
                // A disabled type returns with no log, progress report or stored result.
                if (!syncConfig.IsEnabled)
                {
                    return;
                }

                _logger.LogInformation("Run synchronize {0} at {1} beginning.", param.SyncEntityType, DateTime.Now);

                if (progress != null)
                {
                    // Each type restarts progress at 1 of 100, and the sync service gets the same
                    // reporter for its own updates.
                    progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 1, 100,
                        string.Format("Synchronizing {0}", param.SyncEntityType)));
                }

                var syncResult = param.SyncService.Sync(syncConfig, progress, token);

                // The returned timestamps are copied onto the config before UpdateSyncResult, so
                // the stored config carries the new last-synced points.
                syncConfig.LastSyncedJalneLixDateTime = syncResult.LastSyncedJalneLixDateTime;
                syncConfig.LastSyncedExternalDateTime = syncResult.LastSyncedExternalDateTime;

                _outlookSyncResultService.UpdateSyncResult(account, param.SyncEntityType, syncConfig, syncResult);
                _logger.LogInformation("Run synchronize {0} at {1} end, info to {2}.", param.SyncEntityType, DateTime.Now, syncResult.Result);
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                // The filter rethrows only cancellations of the caller's token, ending Sync; an
                // OperationCanceledException from another token falls to the general handler.
                throw;
            }
            catch (Exception ex)
            {
                // Error is reported as 100 of 100, then the method returns normally, so Sync goes
                // on to the next type and its progress reports follow the error.
                if (progress != null)
                {
                    progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Error, 100, 100,
                        "Synchronize Failed! Message: " + ex.Message));
                }

                _logger.LogError(ex, "Run synchronize {0} failed!", param.SyncEntityType);
            }
        }
    }
}
