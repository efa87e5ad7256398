/*
 * Data-access class for WordPressNoteToContactHeaderPair records, with all behavior inherited from
 * ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteToContactHeaderPairDao : ObjectDao<WordPressNoteToContactHeaderPair>, IWordPressNoteToContactHeaderPairDao
    {
    }
}
