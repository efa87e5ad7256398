using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The WordPress Calendar Header Pair Dao
    /// </summary>
    public class WordPressCalendarHeaderPairDao : ObjectDao<WordPressCalendarHeaderPair>, IWordPressCalendarHeaderPairDao
    {
    }
}
