/*
 * Data access for WordPressNoteTypeHeaderPair records, with all behaviour inherited from
 * ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteTypeHeaderPairDao :
    ObjectDao<WordPressNoteTypeHeaderPair>,
    IWordPressNoteTypeHeaderPairDao
    {
    }
}
