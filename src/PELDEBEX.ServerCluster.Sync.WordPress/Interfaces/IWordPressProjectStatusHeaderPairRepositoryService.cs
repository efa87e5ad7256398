namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectStatusHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectStatusHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressProjectStatusHeaderPair>
    {
    }
}
