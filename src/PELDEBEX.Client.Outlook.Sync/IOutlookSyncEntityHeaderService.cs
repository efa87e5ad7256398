/*
 * Declares an Outlook-side header service built on ISyncEntityHeaderService and keyed by
 * OutlookEntryId. It adds header lookup from a raw string entry id or from an OutlookEntryId.
 */
using System;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookSyncEntityHeaderService<TSyncEntityHeader> : ISyncEntityHeaderService<OutlookEntryId, TSyncEntityHeader>
        where TSyncEntityHeader : SyncHeader<OutlookEntryId>
    {
        TSyncEntityHeader GetEntityHeaderFromEntryId(String entryId);

        TSyncEntityHeader GetEntityHeaderFromEntityId(OutlookEntryId outlookEntryId);
    }
}
