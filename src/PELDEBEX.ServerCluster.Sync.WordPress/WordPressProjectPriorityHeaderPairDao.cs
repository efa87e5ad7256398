namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using PELDEBEX.ServerCluster.Object;

    /// <summary>
    /// Bi-directional identifier pair between jalneLix and WordPress for ProjectPriority.
    /// </summary>
    public class WordPressProjectPriorityHeaderPairDao : ObjectDao<WordPressProjectPriorityHeaderPair>, IWordPressProjectPriorityHeaderPairDao
    {
    }
}
