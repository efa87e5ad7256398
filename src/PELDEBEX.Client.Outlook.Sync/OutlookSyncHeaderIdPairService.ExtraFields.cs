using System;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public partial class OutlookSyncHeaderIdPairService<TJalneLixSyncHeader, TExternalSyncHeader, THeaderIdPair>
    {
        /// <summary>
        /// The pair belongs to the configured user and lies in the Outlook header's folder (none
        /// without an Outlook header).
        /// </summary>
        protected virtual void UpdateIdPairExtraFieldFromHeaderPair(BaseSyncHeaderPair<Guid, OutlookEntryId> syncHeaderPair, THeaderIdPair headerIdPair)
        {
            headerIdPair.OwnerId = m_config.UserId;
            headerIdPair.FolderId = ((syncHeaderPair.ExternalSyncHeader as OutlookEntityHeader<OutlookEntryId>)?.SyncHeader as OutlookSyncEntityHeader)?.FolderId;
        }

        /// <summary>
        /// Copies the owner and folder of the first pair onto the second; true when either changed.
        /// </summary>
        protected virtual bool RefreshExtraEntityHeaderPair(THeaderIdPair source, THeaderIdPair target)
        {
            bool isChanged = target.OwnerId != source.OwnerId || target.FolderId != source.FolderId;
            target.OwnerId = source.OwnerId;
            target.FolderId = source.FolderId;
            return isChanged;
        }
    }
}
