using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaxHeaderPairDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaxHeaderPairDao : IObjectDao<WordPressTaxHeaderPair>
    {
    }
}
