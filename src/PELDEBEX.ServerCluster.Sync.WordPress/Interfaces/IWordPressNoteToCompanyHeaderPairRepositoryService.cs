
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteToCompanyHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteToCompanyHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressNoteToCompanyHeaderPair>
    {
    }
}
