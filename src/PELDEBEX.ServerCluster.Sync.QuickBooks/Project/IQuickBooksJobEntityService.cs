/*
 * Job service in the Project namespace that loads QuickBooksJobtHeader lists modified after a
 * given time.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks.Project
{
    public interface IQuickBooksJobEntityService : IQuickBooksEntityService<QuickBooksJob>
    {
        Task<IList<QuickBooksJobtHeader>> LoadAll(System.DateTime modifiedAfter);
    }
}
