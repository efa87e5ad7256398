using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Stores the pairing between JalneLix and WordPress link ids.
    /// </summary>
    public class WordPressCalendarToContactHeaderPairDao : ObjectDao<WordPressCalendarToContactHeaderPair>, IWordPressCalendarToContactHeaderPairDao
    {
    }
}
