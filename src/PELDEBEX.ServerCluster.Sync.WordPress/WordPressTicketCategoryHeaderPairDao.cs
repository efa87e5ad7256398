/*
 * Data access for WordPressTicketCategoryHeaderPair records. All of its behaviour comes from the
 * generic ObjectDao base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketCategoryHeaderPairDao : ObjectDao<WordPressTicketCategoryHeaderPair>, IWordPressTicketCategoryHeaderPairDao
    {
        public WordPressTicketCategoryHeaderPairDao()
        {
        }
    }
}
