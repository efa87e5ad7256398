/*
 * Gives storage access for WordPressInvoiceStatusHeaderPair records, with every operation
 * inherited from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressInvoiceStatusHeaderPairDao : ObjectDao<WordPressInvoiceStatusHeaderPair>,
        IWordPressInvoiceStatusHeaderPairDao
    {
    }
}
