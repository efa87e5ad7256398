/*
 * Provides the repository for invoice-status header pairs by handing the injected DAO to the
 * generic WordPress header-pair repository, which supplies all of the behaviour.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressInvoiceStatusHeaderPairRepositoryService
        : WordPressEntityHeaderPairRepositoryService<WordPressInvoiceStatusHeaderPair>,
            IWordPressInvoiceStatusHeaderPairRepositoryService
    {
        public WordPressInvoiceStatusHeaderPairRepositoryService(
            IWordPressInvoiceStatusHeaderPairDao wordPressInvoiceStatusHeaderPairDao)
            : base(wordPressInvoiceStatusHeaderPairDao)
        {
        }
    }
}
