namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyCustomFieldHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyCustomFieldHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressCompanyCustomFieldHeaderPair>
    {
    }
}
