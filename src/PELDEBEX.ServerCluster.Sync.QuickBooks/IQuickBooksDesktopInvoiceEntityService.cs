/*
 * Disposable desktop invoice entity service that receives its QuickBooksDesktopConfig through
 * Initialize.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksDesktopInvoiceEntityService : IQuickBooksInvoiceEntityService, IQuickBooksEntityService<QuickBooksInvoice>, System.IDisposable
    {
        void Initialize(QuickBooksDesktopConfig config);
    }
}
