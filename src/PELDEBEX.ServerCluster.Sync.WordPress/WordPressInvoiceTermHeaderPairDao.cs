/*
 * Data access object for WordPressInvoiceTermHeaderPair records, adding nothing to the generic
 * ObjectDao base beyond its entity type.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressInvoiceTermHeaderPairDao : IObjectDao<WordPressInvoiceTermHeaderPair>
    {
    }

    public class WordPressInvoiceTermHeaderPairDao : ObjectDao<WordPressInvoiceTermHeaderPair>, IWordPressInvoiceTermHeaderPairDao
    {
    }
}
