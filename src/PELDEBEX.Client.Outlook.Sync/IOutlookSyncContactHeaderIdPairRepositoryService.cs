/*
 * Declares a contact header-pair repository that also checks store ids. Its save-or-update takes
 * one pair plus a removal flag for each side, and it returns a list of pairs together with a list
 * of Guids.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookSyncContactHeaderIdPairRepositoryService : IOutlookSyncEntityHeaderIdPairRepositoryService<OutlookSyncContactHeaderPair>, IOutlookStoreIdChecker
    {
        (IList<OutlookSyncContactHeaderPair>, IList<Guid>) SaveOrUpdate(
            OutlookSyncContactHeaderPair updateItem, 
            bool isJalneLixRemoved,
            bool isExternalRemoved);
    }
}
