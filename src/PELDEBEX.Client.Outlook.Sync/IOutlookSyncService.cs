/*
 * Declares a license check and a void-returning sync of one account, with optional progress
 * reporting and a cancellation token that defaults to CancellationToken.None.
 */
using System;
using System.Threading;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookSyncService
    {
        bool HasLicense();

        void Sync(OutlookAccount account, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));
    }
}
