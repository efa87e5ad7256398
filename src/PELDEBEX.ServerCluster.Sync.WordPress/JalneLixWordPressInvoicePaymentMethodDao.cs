/*
 * Persistence for these payment-method records; all behaviour comes from the generic object base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class JalneLixWordPressInvoicePaymentMethodDao : ObjectDao<JalneLixWordPressInvoicePaymentMethod>, IJalneLixWordPressInvoicePaymentMethodDao
{
}
