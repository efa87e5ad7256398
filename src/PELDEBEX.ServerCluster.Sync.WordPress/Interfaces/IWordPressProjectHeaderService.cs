using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectHeaderService : IWordPressEntitySyncHeaderService<WordPressProjectSyncHeader>
    {
    }
}
