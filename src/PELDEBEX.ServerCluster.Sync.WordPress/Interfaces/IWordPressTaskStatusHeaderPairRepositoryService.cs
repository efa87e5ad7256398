using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskStatusHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskStatusHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressTaskStatusHeaderPair>
    {
    }
}
