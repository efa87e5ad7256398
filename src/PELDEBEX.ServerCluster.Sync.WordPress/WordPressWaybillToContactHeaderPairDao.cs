/*
 * Stores WordPressWaybillToContactHeaderPair records through behaviour inherited entirely from
 * ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillToContactHeaderPairDao : ObjectDao<WordPressWaybillToContactHeaderPair>, IWordPressWaybillToContactHeaderPairDao
    {
    }
}
