using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarHeaderPairDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarHeaderPairDao : IObjectDao<WordPressCalendarHeaderPair>
    {
    }
}
