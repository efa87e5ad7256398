using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Database.Access;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.ServerCluster.Module;
using Spring.Context.Attributes;
using Spring.Stereotype;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectToCategorySyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectToCategorySyncService : ISyncService
    {
    }
}
