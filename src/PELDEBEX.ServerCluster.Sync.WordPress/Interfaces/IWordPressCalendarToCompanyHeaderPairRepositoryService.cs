
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToCompanyHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToCompanyHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressCalendarToCompanyHeaderPair>
    {
    }
}
