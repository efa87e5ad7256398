/*
 * Repository for invoice discount header pairs that adds nothing of its own. The constructor hands
 * the injected pair data-access object to the generic WordPress pair repository base, which does
 * all the work.
 */
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoiceDiscountHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressInvoiceDiscountHeaderPair>, IWordPressInvoiceDiscountHeaderPairRepositoryService
{
    public WordPressInvoiceDiscountHeaderPairRepositoryService(IWordPressInvoiceDiscountHeaderPairDao wordPressInvoiceDiscountHeaderPairDao)
        : base(wordPressInvoiceDiscountHeaderPairDao)
    {
    }
}
