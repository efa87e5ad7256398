/*
 * Invoice flavour of the WordPress entity service, with separate getters for invoices and
 * estimates by long id.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressInvoiceService : IWordPressEntityService<WordPressInvoice>
    {
        WordPressInvoice GetWordPressInvoice(long id);

        WordPressInvoice GetWordPressEstimate(long id);
    }
}
