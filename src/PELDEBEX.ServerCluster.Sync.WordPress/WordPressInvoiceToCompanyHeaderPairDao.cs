/*
 * Gives WordPressInvoiceToCompanyHeaderPair records persistence by inheriting ObjectDao unchanged.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressInvoiceToCompanyHeaderPairDao
        : ObjectDao<WordPressInvoiceToCompanyHeaderPair>,
            IWordPressInvoiceToCompanyHeaderPairDao
    {
    }
}
