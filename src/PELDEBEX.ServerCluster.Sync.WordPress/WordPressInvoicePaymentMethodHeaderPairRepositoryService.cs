/*
 * Repository for payment-method header pairs. It only passes the injected pair data-access object
 * to the generic WordPress pair repository base, which supplies every operation.
 */
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoicePaymentMethodHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressInvoicePaymentMethodHeaderPair>, IWordPressInvoicePaymentMethodHeaderPairRepositoryService
{
    public WordPressInvoicePaymentMethodHeaderPairRepositoryService(IWordPressInvoicePaymentMethodHeaderPairDao wordPressInvoicePaymentMethodHeaderPairDao)
        : base(wordPressInvoicePaymentMethodHeaderPairDao)
    {
    }
}
