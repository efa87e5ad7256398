using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectToCategoryHeaderPairDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectToCategoryHeaderPairDao : IObjectDao<WordPressProjectToCategoryHeaderPair>
    {
    }
}
