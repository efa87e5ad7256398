
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressNoteHeaderPair>
    {
    }
}
