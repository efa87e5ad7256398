/*
 * Syncs the account's email as an account component with index 200, and clears the account's email
 * temp folder after each sync. The sync itself is handed to the email sync service. The
 * constructor registers one pre-sync entry using the account's AutoSync flag and check interval as
 * they are at construction time.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365AccountEmailRefreshService: DefaultAccountAsyncComponentService, IMicrosoft365AccountEmailRefreshService
    {
        private static readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly Module.Microsoft365Account _account;

        private readonly IMicrosoft365EmailSyncService _microsoft365EmailSyncService;

        private readonly IMicrosoft365SyncTempFolderService _microsoft365SyncTempFolderService;

        public Microsoft365AccountEmailRefreshService(Module.Microsoft365Account account, IMicrosoft365EmailSyncService microsoft365EmailSyncService, IMicrosoft365SyncTempFolderService microsoft365SyncTempFolderService) : base(account)
        {
            _account = account;
            _microsoft365EmailSyncService = microsoft365EmailSyncService;
            _microsoft365SyncTempFolderService = microsoft365SyncTempFolderService;

            var autoSync = account.AutoSync;
            // The interval converts from seconds, so a CheckIntervalBySeconds of 300 gives a
            // five-minute interval.
            var timeSpan = TimeSpan.FromSeconds(account.CheckIntervalBySeconds);
            PreSyncComponents = new Dictionary<string, (bool AutoSync, TimeSpan Interval)>
            {
                {
                    "预选自动同步", (autoSync, timeSpan)
                }
            };
        }

        public override int Index => 200;

        public override bool AutoSync => _account.AutoSync;

        protected override Task Sync(IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
        {
            // Passes the base class's Account rather than the _account field.
            return _microsoft365EmailSyncService.Sync(Account, progress, token);
        }

        protected override Task OnSynced(AsyncComponentFinishEventArgs asyncComponentFinishEventArgs)
        {
            try
            {
                // A failed delete is only logged, so OnSynced still completes normally and the
                // sync result is not affected.
                Disk.DeleteAllFiles(_microsoft365SyncTempFolderService.GetEmailTempFolderPath(_account.EmailAddress), true);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "清空同步文件夹Eml文件失败");
            }
            
            return Task.CompletedTask;
        }
    }
}
