using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Data access for the stored pairs between WordPress and JalneLix link ids. All behaviour comes
    /// from ObjectDao.
    /// </summary>
    public class WordPressOpportunityToTaskHeaderPairDao : 
        ObjectDao<WordPressOpportunityToTaskHeaderPair>,
        IWordPressOpportunityToTaskHeaderPairDao
    {
    }
}
