/*
 * Resolves a SyncConfig and runs a sync for an account from an IConfigProvider and a
 * QuickBooksSyncParam; Sync also takes optional progress reporting and a cancellation token that
 * defaults to none.
 */
using System;
using System.Threading;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksEntitySyncService
    {
        SyncConfig GetSyncConfig(AccountBase account, IConfigProvider configProvider, QuickBooksSyncParam syncParam);

        void Sync(AccountBase account, IConfigProvider configProvider, QuickBooksSyncParam syncParam, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default);
    }
}
