/*
 * Asynchronous get, save, update and delete for one QuickBooks domain type, addressed by a string
 * id.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksEntityService<TDomain>
    {
        Task<TDomain> Get(string id);

        Task<TDomain> Save(TDomain quickBookDomain);

        Task<TDomain> Update(TDomain quickBookDomain);

        Task Delete(string id);
    }
}
