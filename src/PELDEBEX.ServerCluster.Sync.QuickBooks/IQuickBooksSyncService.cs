/*
 * Checks licensing and runs a sync for an account, with optional progress reporting and a
 * cancellation token that defaults to none.
 */
using System;
using System.Threading;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksSyncService
    {
        bool HasLicense();

        void Sync(AccountBase account, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default);
    }
}
