/*
 * Disposable desktop variant of the InvoiceProduct-namespace service, configured through
 * Initialize with a QuickBooksDesktopConfig.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks.InvoiceProduct
{
    public interface IQuickBooksInvoiceProductEntityServiceDesktop : IQuickBooksInvoiceProductEntityService, IQuickBooksEntityService<QuickBooksInvoiceProduct>, System.IDisposable
    {
        void Initialize(QuickBooksDesktopConfig config);
    }
}
