/*
 * Disposable desktop contact entity service that receives its QuickBooksDesktopConfig through
 * Initialize.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksDesktopContactEntityService : IQuickBooksContactEntityService, IQuickBooksEntityService<QuickBooksCustomer>, System.IDisposable
    {
        void Initialize(QuickBooksDesktopConfig config);
    }
}
