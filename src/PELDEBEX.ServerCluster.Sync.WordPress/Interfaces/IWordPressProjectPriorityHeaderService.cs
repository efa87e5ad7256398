using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Interface;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectPriorityHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectPriorityHeaderService : IWordPressEntitySyncHeaderService<WordPressProjectPrioritySyncHeader>
    {
    }
}
