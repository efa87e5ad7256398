
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteToContactHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteToContactHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressNoteToContactHeaderPair>
    {
    }
}
