using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Sync;
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixCategoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixCategoryService : ISyncEntityService<Guid, CategoryLong>
    {
        IList<string> GetDistinction(CategoryLong entity);
    }
}
