using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixCompanyService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixCompanyService : ISyncEntityService<Guid, CompanyLong>
    {
        IList<string> GetDistinction(CompanyLong entity);
    }
}
