using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.SyncImpl;
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixCompanyToProjectHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixCompanyToProjectHeaderService : ISyncEntityHeaderService<Guid, CompanyToProjectSyncHeader>
    {
    }
}
