using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyToProjectHeaderPairDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyToProjectHeaderPairDao : IObjectDao<WordPressCompanyToProjectHeaderPair>
    {
    }
}
