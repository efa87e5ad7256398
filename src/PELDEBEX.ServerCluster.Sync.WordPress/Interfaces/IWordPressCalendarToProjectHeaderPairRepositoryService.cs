using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToProjectHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToProjectHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressCalendarToProjectHeaderPair>
    {
    }
}
