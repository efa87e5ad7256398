using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Object;
using Spring.Context.Attributes;
using Spring.Stereotype;
using Spring.Data.Core;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectTypeHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectTypeHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressProjectTypeHeaderPair>
    {
    }
}
