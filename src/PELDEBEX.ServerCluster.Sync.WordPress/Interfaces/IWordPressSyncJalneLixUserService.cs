using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Reflection;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixUserService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixUserService : ISyncEntityService<Guid, SystemUser>
    {
        void Initialize(SyncConfig syncConfig);
        SystemUser Get(Guid id);
        SystemUser Save(SystemUser entity);
        SystemUser Update(SystemUser entity);
        void Delete(Guid id);
        IList<string> GetDistinction(SystemUser entity);
    }
}
