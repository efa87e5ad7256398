using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Represents a data access object for the WordPressTicketToContactHeaderPair class.
    /// </summary>
    public class WordPressTicketToContactHeaderPairDao : ObjectDao<WordPressTicketToContactHeaderPair>, IWordPressTicketToContactHeaderPairDao
    {
    }
}
