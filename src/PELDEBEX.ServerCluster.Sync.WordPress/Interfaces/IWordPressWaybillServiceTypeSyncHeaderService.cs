using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillServiceTypeHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillServiceTypeSyncHeaderService : IWordPressEntitySyncHeaderService<WordPressWaybillServiceTypeSyncHeader>
    {
    }
}
