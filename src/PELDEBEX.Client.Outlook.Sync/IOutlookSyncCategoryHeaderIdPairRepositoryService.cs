/*
 * Declares a category header-pair repository that also acts as a store-id checker and adds a
 * per-user load of every pair from the database.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookSyncCategoryHeaderIdPairRepositoryService : IOutlookSyncEntityHeaderIdPairRepositoryService<OutlookSyncCategoryHeaderPair>, IOutlookStoreIdChecker
    {
        IList<OutlookSyncCategoryHeaderPair> LoadAllHeaderPairFromDatabase(Guid userId);
    }
}
