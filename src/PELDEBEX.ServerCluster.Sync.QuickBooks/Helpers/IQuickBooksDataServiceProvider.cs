/*
 * Asynchronously supplies an Intuit IDataService built for a given QuickBooks sync configuration.
 */
using System.Threading.Tasks;
using Intuit.Ipp.DataService;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks.Helpers
{
    public interface IQuickBooksDataServiceProvider
    {
        Task<IDataService> GetDataService(QuickBooksSyncConfig config);
    }
}
