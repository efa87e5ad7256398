/*
 * Disposable desktop invoice payment entity service that takes its QuickBooksDesktopConfig through
 * an Initialize call.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksDesktopInvoicePaymentEntityService : IQuickBooksInvoicePaymentEntityService, IQuickBooksEntityService<QuickBooksInvoicePayment>, System.IDisposable
    {
        void Initialize(QuickBooksDesktopConfig config);
    }
}
