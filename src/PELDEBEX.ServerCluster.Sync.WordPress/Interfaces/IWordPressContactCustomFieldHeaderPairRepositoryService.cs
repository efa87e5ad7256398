namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactCustomFieldHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactCustomFieldHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressContactCustomFieldHeaderPair>
    {
    }
}
