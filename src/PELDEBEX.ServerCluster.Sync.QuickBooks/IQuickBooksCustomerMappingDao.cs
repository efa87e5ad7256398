/*
 * Persists and reloads the full list of QuickBooksCustomerMapping entries, with no filtering
 * argument.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksCustomerMappingDao
    {
        void SaveOrUpdate(IList<QuickBooksCustomerMapping> quickBooksCustomerMappings);

        IList<QuickBooksCustomerMapping> Get();
    }
}
