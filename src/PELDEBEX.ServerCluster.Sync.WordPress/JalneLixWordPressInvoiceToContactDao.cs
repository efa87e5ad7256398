/*
 * Gives JalneLixWordPressInvoiceToContact records persistence by inheriting ObjectDao and adding
 * no members of its own.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressInvoiceToContactDao
        : ObjectDao<JalneLixWordPressInvoiceToContact>,
            IJalneLixWordPressInvoiceToContactDao
    {
    }
}
