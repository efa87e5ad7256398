/*
 * Supplies the JalneLix-side headers for Microsoft 365 email sync and always reports none.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365EmailSyncJalneLixHeaderService : DefaultSyncJalneLixHeaderService<Guid, JalneLixEmailHeader, JalneLixEmailSyncHeaderInfo>,
        IMicrosoft365EmailSyncJalneLixHeaderService
    {
        public override async Task<IDictionary<Guid, JalneLixEmailHeader>> LoadAllJalneLixHeaders(
            AccountBase account,
            JalneLixEmailSyncHeaderInfo originalBaseSyncHeaderInfo,
            JalneLixEmailSyncHeaderInfo updatingBaseSyncHeaderInfo)
        {
            await Task.CompletedTask;

            // Neither header info is read or changed, so every run sees an empty JalneLix side
            // regardless of earlier syncs.
            return new Dictionary<Guid, JalneLixEmailHeader>();
        }
    }
}
