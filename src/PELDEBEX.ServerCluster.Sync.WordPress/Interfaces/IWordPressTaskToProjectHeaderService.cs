namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskToProjectHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskToProjectHeaderService : IWordPressEntitySyncHeaderService<WordPressTaskToProjectSyncHeader>
    {
    }
}
