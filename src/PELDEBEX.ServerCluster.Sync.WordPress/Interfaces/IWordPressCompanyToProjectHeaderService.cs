using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.ServerCluster.SyncImpl;
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyToProjectHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyToProjectHeaderService : IWordPressEntitySyncHeaderService<WordPressCompanyToProjectSyncHeader>
    {
    }
}
