/*
 * Data access object for JalneLixWordPressInvoiceTerm records, with all behaviour coming from the
 * generic ObjectDao base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IJalneLixWordPressInvoiceTermDao : IObjectDao<JalneLixWordPressInvoiceTerm>
    {
    }

    public class JalneLixWordPressInvoiceTermDao : ObjectDao<JalneLixWordPressInvoiceTerm>, IJalneLixWordPressInvoiceTermDao
    {
    }
}
