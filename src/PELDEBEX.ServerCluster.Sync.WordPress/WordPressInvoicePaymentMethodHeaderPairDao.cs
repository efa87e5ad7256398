/*
 * Data access for payment-method header pairs, inherited entirely from the generic object base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoicePaymentMethodHeaderPairDao : ObjectDao<WordPressInvoicePaymentMethodHeaderPair>, IWordPressInvoicePaymentMethodHeaderPairDao
{
}
