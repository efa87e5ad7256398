using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixCurrencyHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixCurrencyHeaderService : ISyncEntityHeaderService<Guid, CurrencySyncHeader>
    {
    }
}
