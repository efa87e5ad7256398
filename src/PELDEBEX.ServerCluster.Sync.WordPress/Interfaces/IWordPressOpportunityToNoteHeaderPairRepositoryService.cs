
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityToNoteHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityToNoteHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressOpportunityToNoteHeaderPair>
    {
    }
}
