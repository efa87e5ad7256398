/*
 * Payment flavour of the WordPress entity service, adding a SaveOrUpdate that takes no
 * WordPressConfig.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressInvoicePaymentService : IWordPressEntityService<WordPressInvoicePayment>
    {
        WordPressInvoicePayment SaveOrUpdate(WordPressInvoicePayment wordPressEntity);
    }
}
