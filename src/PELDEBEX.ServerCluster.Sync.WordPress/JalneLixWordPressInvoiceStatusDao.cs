/*
 * Gives storage access for JalneLixWordPressInvoiceStatus records, with every operation inherited
 * from the generic ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressInvoiceStatusDao :
        ObjectDao<JalneLixWordPressInvoiceStatus>, IJalneLixWordPressInvoiceStatusDao
    {
       
    }
}
