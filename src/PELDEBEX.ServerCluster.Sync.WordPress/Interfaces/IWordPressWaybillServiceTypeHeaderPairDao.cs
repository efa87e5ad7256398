using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillServiceTypeHeaderPairDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillServiceTypeHeaderPairDao : IObjectDao<WordPressWaybillServiceTypeHeaderPair>
    {
    }
}
