using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressProjectToCategoryDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressProjectToCategoryDao : IObjectDao<JalneLixWordPressProjectToCategory>
    {
    }
}
