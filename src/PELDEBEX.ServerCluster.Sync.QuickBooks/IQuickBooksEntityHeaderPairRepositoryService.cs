/*
 * Header-pair repository over QuickBooksHeaderPair types that lists pairs per AccountType and
 * translates ids in both directions, from a string external id to a Guid and back.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksEntityHeaderPairRepositoryService<T> : ISyncHeaderIdPairRepositoryService<string, T> where T : QuickBooksHeaderPair
    {
        System.Collections.Generic.IList<T> LoadAllHeaderPairs(AccountType accountType);

        Guid GetJalneLixId(string externalId, AccountType accountType);

        string GetExternalId(Guid jalneLixId, AccountType accountType);
    }
}
