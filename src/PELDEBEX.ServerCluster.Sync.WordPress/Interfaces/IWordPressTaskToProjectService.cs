namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskToProjectService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskToProjectService : IWordPressEntityService<WordPressTaskToProject>
    {
    }
}
