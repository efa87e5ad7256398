/*
 * Binds WordPressInvoiceHeaderPair to the generic ObjectDao, adding no members of its own.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress {
    public class
        WordPressInvoiceHeaderPairDao : ObjectDao<WordPressInvoiceHeaderPair>, IWordPressInvoiceHeaderPairDao {
    }
}
