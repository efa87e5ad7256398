/*
 * Repository of QuickBooksContactHeaderPair links between local Guid ids and QuickBooks string
 * ids. SaveOrUpdate takes removal flags for each side and returns a tuple of pairs and Guids,
 * while MergeContact relinks several local contacts onto one target.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksContactHeaderPairRepositoryService : IQuickBooksEntityHeaderPairRepositoryService<QuickBooksContactHeaderPair>, ISyncHeaderIdPairRepositoryService<string, QuickBooksContactHeaderPair>
    {
        (IList<QuickBooksContactHeaderPair>, IList<Guid>) SaveOrUpdate(QuickBooksContactHeaderPair quickBooksContactHeaderPair, bool isJalneLixRemoved, bool isExternalRemoved);

        /// <summary>
        /// Merges several local contacts into one, moving their pairs to mergeToJalneLixId.
        /// </summary>
        void MergeContact(Guid ownerId, IList<Guid> mergeJalneLixIds, Guid mergeToJalneLixId);
    }
}
