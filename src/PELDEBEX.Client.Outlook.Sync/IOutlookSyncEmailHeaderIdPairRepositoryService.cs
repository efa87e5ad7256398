/*
 * Declares an email header-pair repository that also checks store ids. It has the same
 * save-or-update shape as the contact repository, and adds loads of all successful pairs and of
 * the unsuccessful pairs that carry a JalneLix id.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookSyncEmailHeaderIdPairRepositoryService : IOutlookSyncEntityHeaderIdPairRepositoryService<OutlookSyncEmailHeaderPair>, IOutlookStoreIdChecker
    {
        (IList<OutlookSyncEmailHeaderPair>, IList<Guid>) SaveOrUpdate(
            OutlookSyncEmailHeaderPair updateItem,
            bool isJalneLixRemoved,
            bool isExternalRemoved);

        IList<OutlookSyncEmailHeaderPair> LoadAllSuccessHeaderPairs();
        IList<OutlookSyncEmailHeaderPair> LoadAllUnSuccessWithJalneLixIdHeaderPairs();
    }
}
