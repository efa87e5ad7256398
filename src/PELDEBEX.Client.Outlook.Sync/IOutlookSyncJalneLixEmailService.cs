/*
 * Declares a Guid-keyed entity service for OutlookSyncJalneLixEmail that also uploads email files
 * to the JalneLix server.
 */
using System;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookSyncJalneLixEmailService : ISyncEntityService<Guid, OutlookSyncJalneLixEmail>
    {
        void UploadEmailFilesToJalneLixServer();
    }
}
