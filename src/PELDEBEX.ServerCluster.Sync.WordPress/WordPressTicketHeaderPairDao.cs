/*
 * Stores WordPressTicketHeaderPair records; every data access operation is inherited from the
 * generic ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Sync.WordPress {
    public class WordPressTicketHeaderPairDao : ObjectDao<WordPressTicketHeaderPair>, IWordPressTicketHeaderPairDao {
    }
}
