using System.Collections.Generic;
using PELDEBEX.ServerCluster.Sync;
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskTypeHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskTypeHeaderService : IWordPressEntitySyncHeaderService<WordPressTaskTypeSyncHeader>
    {
    }
}
