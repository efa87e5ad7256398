using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.WordPress.Interface;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyCustomFieldHeaderPairDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyCustomFieldHeaderPairDao : IObjectDao<WordPressCompanyCustomFieldHeaderPair>
    {
    }
}
