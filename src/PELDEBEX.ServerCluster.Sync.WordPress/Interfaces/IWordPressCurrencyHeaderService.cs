using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCurrencyHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCurrencyHeaderService : IWordPressEntitySyncHeaderService<WordPressCurrencySyncHeader>
    {
    }
}
