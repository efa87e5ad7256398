/*
 * Repository service for WordPress invoice header pairs; it only passes its DAO to the generic
 * base class, which supplies all the behavior.
 */
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoiceHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressInvoiceHeaderPair>, IWordPressInvoiceHeaderPairRepositoryService
{
    public WordPressInvoiceHeaderPairRepositoryService(IWordPressInvoiceHeaderPairDao wordPressInvoiceHeaderPairDao) : base(wordPressInvoiceHeaderPairDao)
    {
    }
}
