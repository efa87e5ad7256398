using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCategoryConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCategoryConvertService : ISyncEntityConvertService<long, CategoryLong, WordPressCategory>
    {
    }
}
