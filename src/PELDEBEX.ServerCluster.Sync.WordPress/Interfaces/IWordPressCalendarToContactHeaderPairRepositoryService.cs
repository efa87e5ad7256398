
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToContactHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToContactHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressCalendarToContactHeaderPair>
    {
    }
}
