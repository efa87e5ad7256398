/*
 * Data access object for JalneLixWordPressInvoiceToCompany records; the interface and class add no
 * members to the generic ObjectDao base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IJalneLixWordPressInvoiceToCompanyDao : IObjectDao<JalneLixWordPressInvoiceToCompany>
    {
    }

    public class JalneLixWordPressInvoiceToCompanyDao : ObjectDao<JalneLixWordPressInvoiceToCompany>, IJalneLixWordPressInvoiceToCompanyDao
    {
    }
}
