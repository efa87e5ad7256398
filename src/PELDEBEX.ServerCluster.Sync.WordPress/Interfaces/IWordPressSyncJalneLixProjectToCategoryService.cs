using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;
using Spring.Context.Attributes;
using Spring.Stereotype;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixProjectToCategoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixProjectToCategoryService : ISyncEntityService<Guid, EntityRelation>
    {
        IList<string> GetDistinction(EntityRelation entity);
    }
}
