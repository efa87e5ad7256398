/*
 * Gives JalneLixWordPressInvoicePayment records the inherited ObjectDao persistence, adding no
 * members.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressInvoicePaymentDao : ObjectDao<JalneLixWordPressInvoicePayment>, IJalneLixWordPressInvoicePaymentDao
    {
    }
}
