/*
 * Declares two delete handlers, one per side of the sync, that each take the sync config and a
 * list of header pairs and return a tuple of unsuccessful and successful header pairs.
 */
using System.Collections.Generic;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    /// Each header pair links a Guid with an OutlookEntryId. Both handlers put the unsuccessful
    /// list first in the tuple, so a caller that deconstructs the tuple by position must keep that
    /// order.
    /// </summary>
    public interface IOutlookExclusionService
    {
        (List<BaseSyncHeaderPair<System.Guid, OutlookEntryId>> unSuccessHeaderPairs,
         List<BaseSyncHeaderPair<System.Guid, OutlookEntryId>> successHeaderPairs) HandleDeleteFromJalneLix(
            OutlookSyncConfig outlookSyncConfig,
            List<BaseSyncHeaderPair<System.Guid, OutlookEntryId>> deleteFromJalneLixList);

        (List<BaseSyncHeaderPair<System.Guid, OutlookEntryId>> unSuccessHeaderPairs,
         List<BaseSyncHeaderPair<System.Guid, OutlookEntryId>> successHeaderPairs) HandleDeleteFromOutlook(
            OutlookSyncConfig outlookSyncConfig,
            List<BaseSyncHeaderPair<System.Guid, OutlookEntryId>> deleteFromOutlookList);
    }
}
