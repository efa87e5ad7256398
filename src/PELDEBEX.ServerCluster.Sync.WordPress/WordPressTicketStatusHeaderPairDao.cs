/*
 * Data access for WordPressTicketStatusHeaderPair records. All of its behaviour is inherited from
 * the generic ObjectDao base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketStatusHeaderPairDao : ObjectDao<WordPressTicketStatusHeaderPair>, IWordPressTicketStatusHeaderPairDao
    {
        public WordPressTicketStatusHeaderPairDao()
        {
        }
    }
}
