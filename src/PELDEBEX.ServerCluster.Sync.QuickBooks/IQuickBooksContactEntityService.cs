/*
 * Extends the QuickBooksCustomer entity service with two header loaders: one by modification time
 * and one by a list of contact ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksContactEntityService : IQuickBooksEntityService<QuickBooksCustomer>
    {
        Task<IList<QuickBooksContactHeader>> LoadAllHeaders(System.DateTime modifiedAfter);
        Task<IList<QuickBooksContactHeader>> LoadAllHeaders(IList<string> contactIds);
    }
}
