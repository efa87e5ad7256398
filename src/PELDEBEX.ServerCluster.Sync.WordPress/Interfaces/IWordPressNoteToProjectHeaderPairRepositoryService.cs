
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteToProjectHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteToProjectHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressNoteToProjectHeaderPair>
    {
    }
}
