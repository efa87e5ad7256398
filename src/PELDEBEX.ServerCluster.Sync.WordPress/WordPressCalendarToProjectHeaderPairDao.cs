/*
 * Data access for WordPressCalendarToProjectHeaderPair records, inherited entirely from ObjectDao
 * with nothing added.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCalendarToProjectHeaderPairDao : ObjectDao<WordPressCalendarToProjectHeaderPair>, IWordPressCalendarToProjectHeaderPairDao
    {
    }
}
