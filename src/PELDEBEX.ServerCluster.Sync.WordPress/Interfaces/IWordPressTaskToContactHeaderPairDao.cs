using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskToContactHeaderPairDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskToContactHeaderPairDao : IObjectDao<WordPressTaskToContactHeaderPair>
    {
    }
}
